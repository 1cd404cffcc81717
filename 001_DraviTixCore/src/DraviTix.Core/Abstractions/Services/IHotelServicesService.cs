/*
 * Asynchronously returns services, each a title with an image URL, for the given Link string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface IHotelServicesService
    {
        Task<IEnumerable<IService>> GetServicesAsync(string Link);
    }
}
