/*
 * Marks a selectable filter as a region; it adds no members.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface ISelectableFilterRegion : ISelectableFilter
    {
    }
}
