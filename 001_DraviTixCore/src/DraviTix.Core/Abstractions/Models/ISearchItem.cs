/*
 * Marker interface with no members, used as the element type of ISearchCollection.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface ISearchItem
    {
    }
}
