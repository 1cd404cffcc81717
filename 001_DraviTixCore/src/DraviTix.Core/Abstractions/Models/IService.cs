/*
 * Read-only pair of a title and an image URL.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface IService
    {
        string Title { get; }
        string ImageUrl { get; }
    }
}
