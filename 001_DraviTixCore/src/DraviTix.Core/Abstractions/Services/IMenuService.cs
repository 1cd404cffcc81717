using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface IMenuService
    {
        Task<IEnumerable<IMenuItem>> GetMenuItemsAsync();
    }
}
