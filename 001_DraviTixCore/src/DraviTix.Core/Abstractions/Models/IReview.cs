/*
 * Read-only review with an image URL, reviewer name, title, an integer StarCount and body text.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface IReview
    {
        string ImageUrl { get; }
        string ReviewerName { get; }
        string Title { get; }
        int StarCount { get; }
        string Body { get; }
    }
}
