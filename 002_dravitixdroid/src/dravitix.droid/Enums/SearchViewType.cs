/*
 * Separates header items from result items in a search view.
 */
namespace DraviTix.Droid.Enums
{
    enum SearchViewType
    {
        Header,
        Result
    }
}
