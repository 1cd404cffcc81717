/*
 * Asynchronously returns a facility collection; the method takes no arguments.
 */
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface ICatalogService
    {
        Task<IFacilityCollection> GetFacilityCollectionAsync();
    }
}
