/*
 * Read-only entry with a title plus image and details URIs held as strings.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface ITopFact
    {
        string Title { get; }
        string ImageUri { get; }
        string DetailsUri { get; }
    }
}
