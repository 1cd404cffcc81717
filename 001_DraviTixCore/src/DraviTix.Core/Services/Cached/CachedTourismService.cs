/*
 * Supplies tour categories from the container's ITourismService, the SQLite copy, or tour cards
 * scraped from bundled HTML. Unlike the news and reason services, saving and setting Cached happen
 * only after a non-empty remote result. A fallback result is returned but not cached, so the next
 * online call retries the remote service.
 */
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.DB;
using DraviTix.Core.Models;
using DraviTix.Core.Translations;
using HtmlAgilityPack;
using MPDC.Container;
using Plugin.Connectivity;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraviTix.Core.Services.Cached
{
    [Lifetime(Lifetime.Singleton)]
    class CachedTourismService : ICachedTourismService, ITourismService
    {
        private IEnumerable<ITour> tours;

        public bool Cached { get; set; }

        Language language = WordsOptions.Instance.CurrentLanguage;

        public CachedTourismService()
        {
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;
        }

        void Current_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            if (e.IsConnected)
            {
                Cached = false;
                return;
            }

            Cached = tours != null;
        }

        public async Task<IEnumerable<ITour>> GetTourCategoriesAsync()
        {
            var remoteService = MPDCContainer.Instance.Get<ITourismService>();
            var dbClient = SQLiteClient.Instance;

            if (language != WordsOptions.Instance.CurrentLanguage)
            {
                Cached = false;
                language = WordsOptions.Instance.CurrentLanguage;
            }

            if (!Cached && CrossConnectivity.Current.IsConnected)
            {
                try
                {
                    tours = await remoteService.GetTourCategoriesAsync();

                    // Throwing sends a null or empty remote result into the same fallback as a
                    // network error, so an empty list is never saved.
                    if (tours == null || tours.Count() == 0)
                    {
                        throw new System.Exception();
                    }

                    await dbClient.SaveToursAsync(tours);

                    Cached = true;
                }
                catch
                {
                    // Cached stays false here, so a later online call tries the remote service
                    // again.
                    tours = await dbClient.GetToursAsync();

                    if (tours == null || tours.Count() == 0)
                    {
                        tours = GetStaticTourCategories();
                    }
                }

                return tours;
            }
            else if (Cached)
                return tours;
            else
                tours = await dbClient.GetToursAsync();
            // Offline and not cached: an empty database copy is replaced by scraped data, and the
            // flag is set.
            if (tours.Count() == 0)
            {
                tours = GetStaticTourCategories();
            }

            Cached = true;
            return tours;
        }

        private IEnumerable<ITour> GetStaticTourCategories()
        {
            HtmlDocument doc = new HtmlDocument();
            List<ITour> tours = new List<ITour>();
            doc.LoadHtml(Words.TourismHtml);
            // Only the first node whose class attribute contains that text is used as the
            // container.
            var tourCategories = doc.DocumentNode.SelectNodes("//*[contains(@class,'row-7-5')]");
            HtmlNode mainTableDiv = tourCategories[0];
            // Odd indexes 1, 3, 5 are visited at both levels. HtmlAgilityPack keeps whitespace
            // between tags as text nodes, which occupy the even positions in formatted markup.
            for (int i = 1; i < mainTableDiv.ChildNodes.Count; i = i + 2)
            {
                for (int j = 1; j < mainTableDiv.ChildNodes[i].ChildNodes.Count; j = j + 2)
                {
                    // Each card is read by fixed positions: the element's first attribute gives
                    // DetailsUrl, child 1's second attribute the image, child 3's child 1 the
                    // title text and child 5 the body markup.
                    HtmlNode currentNode = mainTableDiv.ChildNodes[i].ChildNodes[j].ChildNodes[1];
                    tours.Add(new Tour
                    {
                        DetailsUrl = currentNode.Attributes[0].Value,
                        ImageUrl = currentNode.ChildNodes[1].Attributes[1].Value,
                        Title = currentNode.ChildNodes[3].ChildNodes[1].InnerText,
                        Body = currentNode.ChildNodes[5].InnerHtml
                    });
                }
            }
            return tours;
        }
    }
}
