/*
 * Extends IFilter without adding members; IGroupedSelectableFilter groups values of this type.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface ISelectableFilter : IFilter
    {
    }
}
