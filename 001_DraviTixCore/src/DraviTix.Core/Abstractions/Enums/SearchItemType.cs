/*
 * Values for Event.Type; an unset Type reads as ByTitle.
 */
namespace DraviTix.Core.Abstractions.Enums
{
    public enum SearchItemType
    {
        ByTitle,
        ByContent
    }
}
