/*
 * Read-only post with a title, an image URL and a body string.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface IWebPost
    {
        string Title { get; }
        string ImageUrl { get; }
        string Body { get; }
    }
}
