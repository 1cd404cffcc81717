/*
 * Search results for news, events and catalog, each split into hits matched by title and hits
 * matched by content; either array may be null when absent.
 */
namespace DraviTix.Core.Services.DTO
{
    public class SearchDTO
    {
        public SearchData Data { get; set; }

        public class SearchData
        {
            public SearchGroup<SearchNews> News { get; set; }
            public SearchGroup<SearchEvents> Events { get; set; }
            public SearchGroup<SearchCatalog> Catalog { get; set; }
        }

        public class SearchGroup<T>
        {
            public T[] ByTitle { get; set; }
            public T[] ByContent { get; set; }
        }
    }
}
