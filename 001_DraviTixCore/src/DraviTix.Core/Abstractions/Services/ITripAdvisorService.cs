/*
 * Declares asynchronous lookups, keyed by a link string, of an ITripAdvisor and a sequence of
 * reviews.
 */
using DraviTix.Core.Abstractions.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraviTix.Core.Abstractions.Services
{
    public interface ITripAdvisorService
    {
        Task<ITripAdvisor> GetTripAdvisorAsync(string Link);
        Task<IEnumerable<IReview>> GetNextTenReviews(string Link);
    }
}
