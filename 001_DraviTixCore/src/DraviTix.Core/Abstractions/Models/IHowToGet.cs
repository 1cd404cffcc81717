/*
 * Read-only shape of an entry with a title, an image URL and a detail URL.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface IHowToGet
    {
        string Title { get; }
        string ImageUrl { get; }
        string DetailUrl { get; }
    }
}
