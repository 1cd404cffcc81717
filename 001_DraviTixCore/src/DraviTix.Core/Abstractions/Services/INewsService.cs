/*
 * Asynchronous news queries: all news, the world-about-us and latest lists that LoadingActivity
 * stores, and news grouped under titles.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface INewsService
    {
        Task<IEnumerable<INews>> GetNewsAsync();
        Task<IEnumerable<INews>> GetWorldAboutUs();
        Task<IEnumerable<INews>> GetLatestNews();
        Task<IEnumerable<IGroupedNews>> GetGroupedNews();
    }
}
