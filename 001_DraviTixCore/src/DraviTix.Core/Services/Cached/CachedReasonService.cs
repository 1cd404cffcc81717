/*
 * Provides reasons with the same remote, SQLite and bundled-data fallback as the news service. A
 * Cached flag is cleared by connectivity events and by a change of current language; while it is
 * true, the stored list is returned without any loading.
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
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraviTix.Core.Services.Cached
{
    [Lifetime(Lifetime.Singleton)]
    class CachedReasonService : ICachedReasonService, IReasonService
    {
        private IEnumerable<IReason> reasons;

        public bool Cached { get; set; }

        Language language = WordsOptions.Instance.CurrentLanguage;

        public CachedReasonService()
        {
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;
        }

        /// <summary>
        /// Going online forces a refetch; going offline keeps the cache only if reasons were loaded
        /// before.
        /// </summary>
        void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            if (e.IsConnected)
            {
                Cached = false;
                return;
            }

            Cached = reasons != null;
        }

        public async Task<IEnumerable<IReason>> GetReasonsAsync()
        {
            var remoteService = MPDCContainer.Instance.Get<IReasonService>();
            var dbClient = SQLiteClient.Instance;

            if (language != WordsOptions.Instance.CurrentLanguage)
            {
                Cached = false;
                language = WordsOptions.Instance.CurrentLanguage;
            }

            // On a remote exception the database copy is used, and bundled reasons replace it when
            // empty. The result is saved to the database and marked cached, even when it came from
            // the fallback.
            if (!Cached && CrossConnectivity.Current.IsConnected)
            {
                try
                {
                    reasons = await remoteService.GetReasonsAsync();
                }
                catch
                {
                    reasons = await dbClient.GetReasonsAsync();

                    if (reasons == null || reasons.Count() == 0)
                    {
                        reasons = GetStaticReasons();
                    }
                }

                await dbClient.SaveReasonsAsync(reasons);

                Cached = true;

                return reasons;
            }
            else if (Cached)
                return reasons;
            else
                reasons = await dbClient.GetReasonsAsync();
            // Offline and not cached: an empty database result falls back to bundled data, and
            // Cached is set so later offline calls skip the database.
            if (reasons.Count() == 0)
            {
                reasons = GetStaticReasons();
            }

            Cached = true;
            return reasons;
        }

        private IEnumerable<IReason> GetStaticReasons()
        {
            var result = Words.ReasonsJson.JsonAs<ReasonsDTO>();
            // Bundled entries with Active equal to 1 are kept, sorted by their Order value, and
            // their Summary becomes Content.
            return result.Data.Where(x => x.Active == 1)
                                 .OrderBy(x => x.Order)
                                 .Select(x => new Reason
                                 {
                                     Id = x.Id,
                                     Title = x.Title,
                                     Content = x.Summary,
                                     ImageUrl = x.Image
                                 })
                                 .ToList();
        }
    }
}
