/*
 * Marks a selectable filter as a place; it adds no members.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface ISelectableFilterPlace : ISelectableFilter
    {
    }
}
