/*
 * Smallest shape of a filter: an integer Id and a title.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface IFilter
    {
        int Id { get; }
        string Title { get; }
    }
}
