/*
 * Asynchronously returns a sequence of image strings for the given Link string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraviTix.Core.Abstractions.Services
{
    public interface ICatalogImagesService
    {
        Task<IEnumerable<string>> GetImagesAsync(string Link);
    }
}
