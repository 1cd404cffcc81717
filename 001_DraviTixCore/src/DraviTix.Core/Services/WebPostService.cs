/*
 * Downloads a post page and builds a WebPost from it, or a WebPostSlider when a normal post has
 * slider images. Any failure while fetching or parsing gives null, as does a page with no h1, so
 * callers must handle null.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Models;
using HtmlAgilityPack;

namespace DraviTix.Core.Services
{
    // Reads a post page: <h1> title, img.post-image, optional .post-slider images (normal posts), .post-body.
    public class WebPostService : IWebPostService
    {
        public async Task<IWebPost> GetPostAsync(string Link, TypeOfPost type = TypeOfPost.normal)
        {
            try
            {
                HtmlDocument doc = new HtmlDocument();
                // A fresh client is made for each call and disposed once the page text is read.
                using (HttpClient client = new HttpClient())
                {
                    doc.LoadHtml(await client.GetStringAsync(Link));
                }

                HtmlNode title = doc.DocumentNode.SelectSingleNode("//h1");
                if (title == null)
                {
                    return null;
                }

                // SelectNodes gives null when nothing matches, so a page without slider images, or
                // any type other than normal, yields a plain WebPost.
                HtmlNodeCollection slider = type == TypeOfPost.normal
                    ? doc.DocumentNode.SelectNodes("//*[contains(@class,'post-slider')]//img")
                    : null;

                // Images without src are dropped: three slider images with one lacking src give
                // ImageUrls of two.
                WebPost post = slider == null
                    ? new WebPost()
                    : new WebPostSlider { ImageUrls = slider.Select(x => x.GetAttributeValue("src", null)).Where(x => x != null).ToList() };

                // Entities are decoded, so "A &amp; B" becomes "A & B".
                post.Title = HtmlEntity.DeEntitize(title.InnerText).Trim();
                post.ImageUrl = doc.DocumentNode.SelectSingleNode("//img[contains(@class,'post-image')]")?.GetAttributeValue("src", null);
                post.Body = doc.DocumentNode.SelectSingleNode("//*[contains(@class,'post-body')]")?.InnerHtml.Trim();

                return post;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
