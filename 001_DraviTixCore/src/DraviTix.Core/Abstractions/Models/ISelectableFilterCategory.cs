/*
 * Marks a selectable filter as a category; it adds no members.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface ISelectableFilterCategory : ISelectableFilter
    {
    }
}
