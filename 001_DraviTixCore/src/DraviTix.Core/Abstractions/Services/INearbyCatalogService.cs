/*
 * Asynchronously returns facilities for a given facility and, through CheckIfHotel, gives an
 * integer for a facility.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface INearbyCatalogService
    {
        Task<IEnumerable<IFacility>> GetNearbyFacilitiesAsync(IFacility Facility);
        int CheckIfHotel(IFacility Facility);
    }
}
