/*
 * Read view of a news item, tagged with a Search attribute that holds three titles; SQLiteClient
 * stores PageIds as ToJson text.
 */
using DraviTix.Core.Attributes;

namespace DraviTix.Core.Abstractions.Models
{
    [Search("News", "სიახლეები", "Новости")]
    public interface INews
    {
        int Id { get; }
        string Title { get; }
        string URL { get; }
        string ImageUrl { get; }
        string Summary { get; }
        string Content { get; }
        int[] PageIds { get; }
    }
}
