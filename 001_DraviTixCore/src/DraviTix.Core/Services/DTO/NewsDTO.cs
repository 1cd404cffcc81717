/*
 * News records with title, slug, image, summary, text and an int Active flag; Pages lists the
 * pages each item is attached to, one PageId per entry.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Services.DTO
{
    public class NewsDTO
    {
        public List<NewsItem> Data { get; set; }

        public class NewsItem
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public string Slug { get; set; }
            public string Img { get; set; }
            public string Summary { get; set; }
            public string Text { get; set; }
            public int Active { get; set; }
            public List<NewsPage> Pages { get; set; }
        }

        public class NewsPage
        {
            public int PageId { get; set; }
        }
    }
}
