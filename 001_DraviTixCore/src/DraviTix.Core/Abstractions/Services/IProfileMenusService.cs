/*
 * Returns the profile menu entries synchronously as a list of IProfileModel.
 */
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface IProfileMenusService
    {
        List<IProfileModel> GetProfileMenus();
    }
}
