/*
 * A news search hit with title, link, text, summary, image and an InTitle flag; the news Active
 * value sits in News as a string.
 */
namespace DraviTix.Core.Services.DTO
{
    public class SearchNews
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Text { get; set; }
        public string Image { get; set; }
        public bool InTitle { get; set; }
        public string Summary { get; set; }
        public NewsState News { get; set; }

        public class NewsState
        {
            public string Active { get; set; }
        }
    }
}
