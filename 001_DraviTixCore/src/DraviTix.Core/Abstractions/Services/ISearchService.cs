/*
 * Asynchronously builds a search collection for the given content string.
 */
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface ISearchService
    {
        Task<ISearchCollection> GetSearchCollectionAsync(string content);
    }
}
