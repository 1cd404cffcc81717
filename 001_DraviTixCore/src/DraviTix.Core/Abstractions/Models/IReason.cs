/*
 * Read-only entry with an Id, a title, body content and an image URL.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface IReason
    {
        int Id { get; }
        string Title { get; }
        string Content { get; }
        string ImageUrl { get; }
    }
}
