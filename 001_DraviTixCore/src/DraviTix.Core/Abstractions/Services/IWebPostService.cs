/*
 * Declares an asynchronous lookup of an IWebPost by link; leaving out the type argument selects
 * TypeOfPost.normal.
 */
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Services;
using System.Threading.Tasks;

namespace DraviTix.Core.Abstractions.Services
{
    public interface IWebPostService
    {
        Task<IWebPost> GetPostAsync(string Link, TypeOfPost type = TypeOfPost.normal);
    }
}
