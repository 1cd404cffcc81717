/*
 * Scrapes the city guide's type-of-tourism page in the current language and builds a Tour for each
 * card, with its details link, image and title. It then fetches every card's details post
 * concurrently and copies each post's images and body into the matching tour. Any exception makes
 * the whole call return null rather than a partial list.
 */
using DraviTix.Core.Models;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using System.Net.Http;
using DraviTix.Core.Translations;
using MPDC.Container;
using DraviTix.Core.Extensions;

namespace DraviTix.Core.Services
{
    public class TourismService : ITourismService
    {
        public async Task<IEnumerable<ITour>> GetTourCategoriesAsync()
        {
            try
            {
                string.Format("http://city-guide.example/{0}/type-of-tourism", WordsOptions.Instance.CurrentLanguage.GetLanguageCode());

                HttpClient client = new HttpClient();

                HtmlDocument htmlDoc = new HtmlDocument();
                List<ITour> tourList = new List<ITour>();

                string str = await client.GetStringAsync(string.Format("http://city-guide.example/{0}/type-of-tourism", WordsOptions.Instance.CurrentLanguage.GetLanguageCode()));
                htmlDoc.LoadHtml(str);
                // Rows are the odd-index children of the first row-7-5 element, and cards are the
                // odd-index children of each row.
                HtmlNode mainSite = htmlDoc.DocumentNode.SelectNodes("//*[contains(@class,'row-7-5')]")[0];

                for (int i = 1; i < mainSite.ChildNodes.Count; i = i + 2)
                {
                    for (int j = 1; j < mainSite.ChildNodes[i].ChildNodes.Count; j = j + 2)
                    {
                        // Child 1 of the card holds the details link in its first attribute. Its
                        // child 1 carries the image in its second attribute, and its child 3 wraps
                        // the title.
                        HtmlNode imgHtmlNode = mainSite.ChildNodes[i].ChildNodes[j].ChildNodes[1];

                        tourList.Add(new Tour
                        {
                            DetailsUrl = imgHtmlNode.Attributes[0].Value,
                            ImageUrl = imgHtmlNode.ChildNodes[1].Attributes[1].Value,
                            Title = imgHtmlNode.ChildNodes[3].ChildNodes[1].InnerText
                        });
                    }
                }

                List<Task<IWebPost>> taskIWebPost = new List<Task<IWebPost>>();
                // One GetPostAsync call is made per tour, and all of them run at once.
                taskIWebPost.AddRange(tourList.Select(X =>MPDCContainer.Instance.Get<IWebPostService>().GetPostAsync(X.DetailsUrl, TypeOfPost.normal)));
                // WhenAll returns results in input order, so webPosts[i] belongs to tourList[i]. A
                // single failed fetch faults the await and the call returns null.
                var webPosts = await Task.WhenAll(taskIWebPost.ToArray());

                for (int i = 0; i < webPosts.Length; i++)
                {
                    // Slider posts supply an image list; otherwise the post's single image
                    // replaces the one taken from the listing.
                    if (webPosts[i] is IWebPostSlider)
                    {
                        tourList[i].ImageUrls = (webPosts[i] as IWebPostSlider).ImageUrls;
                    }
                    else
                        tourList[i].ImageUrl = webPosts[i].ImageUrl;
                    tourList[i].Body = webPosts[i].Body;
                }

                return tourList;
                
            }
            catch (Exception)
            {
                // Callers must handle null here, not an empty list.
                return null;
            }


        }
    }
}
