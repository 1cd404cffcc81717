/*
 * Asynchronously returns tour categories; LoadingActivity stores them in the shared TypesOfTourism
 * list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface ICachedTourismService
    {
        Task<IEnumerable<ITour>> GetTourCategoriesAsync();
    }
}
