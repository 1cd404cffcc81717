/*
 * Serves news items through a three-level fallback: first the INewsService resolved from the
 * container, then the SQLite copy, then entries parsed from bundled translation data. The loaded
 * list is kept in the news field and reused while Cached is true. A connectivity change or a
 * switch of current language clears that flag, so the next call reloads. The page and group
 * methods all filter the parameterless GetNewsAsync, so they share one cache and one load path.
 */
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.DB;
using DraviTix.Core.Extensions;
using DraviTix.Core.Models;
using DraviTix.Core.Services.DTO;
using DraviTix.Core.Translations;
using MPDC.Container;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraviTix.Core.Services.Cached
{
    [Lifetime(Lifetime.Singleton)]
    class CachedNewsService : ICachedNewsService, INewsService
    {
        private IEnumerable<INews> news;

        public bool Cached { get; set; }

        /// <summary>
        /// Language the cached list was loaded in; each call compares it to detect a language
        /// switch.
        /// </summary>
        Language language = WordsOptions.Instance.CurrentLanguage;

        public CachedNewsService()
        {
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;
        }

        /// <summary>
        /// Going online forces a refetch on the next call; going offline keeps the cache only if a
        /// list was ever loaded.
        /// </summary>
        void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            if (e.IsConnected)
            {
                Cached = false;
                return;
            }

            Cached = news != null;
        }

        public async Task<IEnumerable<INews>> GetNewsAsync()
        {
            var remoteService = MPDCContainer.Instance.Get<INewsService>();
            var dbClient = SQLiteClient.Instance;

            if (language != WordsOptions.Instance.CurrentLanguage)
            {
                Cached = false;
                language = WordsOptions.Instance.CurrentLanguage;
            }

            // Online and not cached: any exception from the remote call falls back to the
            // database, then to bundled data. Whichever list results is saved back to the
            // database.
            if (!Cached && CrossConnectivity.Current.IsConnected)
            {
                try
                {
                    news = await remoteService.GetNewsAsync();
                }
                catch
                {
                    news = await dbClient.GetNewsAsync();

                    if (news == null || news.Count() == 0)
                    {
                        news = GetStaticNews();
                    }
                }

                await dbClient.SaveNewsAsync(news);

                Cached = true;

                return news;
            }
            else if (Cached)
                return news;
            else
                news = await dbClient.GetNewsAsync();
            // Offline without cache: an empty database copy is replaced by bundled data. The flag
            // is set either way, so later offline calls skip the database.
            if (news.Count() == 0)
            {
                news = GetStaticNews();
            }

            Cached = true;
            return news;
        }

        private IEnumerable<INews> GetStaticNews()
        {
            // Bundled data is parsed on every call. Only entries whose Active converts to true are
            // kept, and each URL is built from the current language code plus the slug.
            NewsDTO result = Words.tmpnewsjson.JsonAs<NewsDTO>();
            string lang = WordsOptions.Instance.CurrentLanguage.GetLanguageCode();

            return result.Data.Where(x => Convert.ToBoolean(x.Active))
                .Select(x => new News
                {
                    Id = x.Id,
                    Title = x.Title,
                    URL = "http://dravitix.example/" + lang + "/news/" + x.Slug,
                    ImageUrl = x.Img,
                    Summary = x.Summary,
                    Content = x.Text,
                    PageIds = x.Pages.Select(z => z.PageId).ToArray()
                }).ToList();
        }

        public async Task<IEnumerable<INews>> GetNewsAsync(int pageId)
        {
            // An item with PageIds {3, 7} matches page 3 and page 7 only.
            return (from x in await GetNewsAsync()
                    where x.PageIds.Contains(pageId)
                    select x).ToList();
        }

        public async Task<IEnumerable<INews>> GetWorldAboutUs() => await GetNewsAsync(NewsService.WORLD_ABOUT_US_PAGE_ID);

        /// <summary>
        /// This is the complement of GetWorldAboutUs: every item not tagged with that page id.
        /// </summary>
        public async Task<IEnumerable<INews>> GetLatestNews() => (from x in await GetNewsAsync()
                                                                  where !x.PageIds.Contains(NewsService.WORLD_ABOUT_US_PAGE_ID)
                                                                  select x).ToList();

        /// <summary>
        /// The second group's call normally reuses the cache filled by the first.
        /// </summary>
        public async Task<IEnumerable<IGroupedNews>> GetGroupedNews()
        {
            var grouped = new List<IGroupedNews>();

            grouped.Add(new GroupedNews
            {
                Title = "World About US",
                News = await GetWorldAboutUs()
            });

            grouped.Add(new GroupedNews
            {
                Title = "Latest News",
                News = await GetLatestNews()
            });

            return grouped;
        }
    }
}
