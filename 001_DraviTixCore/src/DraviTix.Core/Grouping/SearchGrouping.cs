/*
 * Holds an in-memory snapshot of catalog facilities, news and events, and searches them by title.
 * A single shared instance is reached through Instance. LoadData fills the three lists from
 * services resolved from MPDCContainer, and it must finish before GetSearchedCollections gives
 * useful results. Before that, every group comes back with an empty title and category and a null
 * item list. Each search returns one group per source. A group is labelled from the
 * SearchAttribute on an interface of its first item's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Timers;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Attributes;
using MPDC.Container;

namespace DraviTix.Core.Grouping
{
    public class SearchGrouping
    {
        List<IFacility> CatalogCollection;
        List<INews> NewsCollection;
        List<IEvent> EventsCollection;
        static SearchGrouping instance = null;
        static object SyncRoot = new Object();

        public static SearchGrouping Instance
        {
            get
            {
                // The first check skips the lock once the instance exists. The second check,
                // inside the lock, makes sure two threads that both pass the first check still
                // create only one instance.
                if (instance == null)
                {
                    lock (SyncRoot)
                    {
                        if (instance == null)
                            instance = new SearchGrouping();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        SearchGrouping()
        {
            
        }

        public async Task LoadData()
        {


            var CachedCatalogService = MPDCContainer.Instance
                                            .Get<ICachedCatalogService>();

            var CachedNewsService = MPDCContainer.Instance
                                          .Get<ICachedNewsService>();

            var EventService = MPDCContainer.Instance
                                          .Get<IEventService>();

            // All three requests start before any is awaited, so they run at the same time.
            var CatalogTask = CachedCatalogService.GetFacilityCollectionAsync();
            // The cached news service is called through INewsService, and the cast throws if the
            // resolved object does not implement it.
            var NewsTask = ((INewsService)CachedNewsService).GetNewsAsync();
            var EventTask = EventService.GetEventsAsync();

            // If any request fails, the exception surfaces here before any field is assigned, so
            // earlier loaded lists stay in place.
            await Task.WhenAll(CatalogTask, NewsTask, EventTask);

            CatalogCollection = (await CatalogTask).ToList();

            NewsCollection = (await NewsTask).ToList();

            EventsCollection = (await EventTask).ToList();
        }

        /// <summary>
        /// Has no await, so it finishes synchronously and returns a completed task.
        /// </summary>
        public async Task<List<SearchedCollection>> GetSearchedCollections(string Key)
        {

                // Groups are added in a fixed order: catalog, news, events. A match is a
                // case-insensitive substring of Title, so "ope" matches "Opera". Items with a null
                // Title never match. An empty Key matches every titled item, and a null Key makes
                // IndexOf throw.
                List<SearchedCollection> collection = new List<SearchedCollection>();

                // CATALOG   
                collection.Add(new SearchedCollection
                {
                    Title = CatalogCollection?.FirstOrDefault()?.GetType().GetInterfaces().Select(i => i.GetCustomAttribute(typeof(SearchAttribute))).FirstOrDefault(i => i != null) is SearchAttribute x1 ? x1.Name : "",
                    Category = CatalogCollection?.FirstOrDefault()?.GetType().GetInterfaces().Select(i => i.GetCustomAttribute(typeof(SearchAttribute))).FirstOrDefault(i => i != null) is SearchAttribute x2 ? x2.NameEN : "",
                    CategoryCollection = CatalogCollection?.Where(x => x.Title?.IndexOf(Key, StringComparison.OrdinalIgnoreCase) >= 0).ToList(),
                });


                // NEWS   
                collection.Add(new SearchedCollection
                {
                    Title = NewsCollection?.FirstOrDefault()?.GetType().GetInterfaces().Select(i => i.GetCustomAttribute(typeof(SearchAttribute))).FirstOrDefault(i => i != null) is SearchAttribute x3 ? x3.Name : "",
                    Category = NewsCollection?.FirstOrDefault()?.GetType().GetInterfaces().Select(i => i.GetCustomAttribute(typeof(SearchAttribute))).FirstOrDefault(i => i != null) is SearchAttribute x4 ? x4.NameEN : "",
                    CategoryCollection = NewsCollection?.Where(x => x.Title?.IndexOf(Key, StringComparison.OrdinalIgnoreCase) >= 0).ToList(),
                });

                // EVENTS 
                collection.Add(new SearchedCollection
                {
                    Title = EventsCollection?.FirstOrDefault()?.GetType().GetInterfaces().Select(i => i.GetCustomAttribute(typeof(SearchAttribute))).FirstOrDefault(i => i != null) is SearchAttribute x5 ? x5.Name : "",
                    Category = EventsCollection?.FirstOrDefault()?.GetType().GetInterfaces().Select(i => i.GetCustomAttribute(typeof(SearchAttribute))).FirstOrDefault(i => i != null) is SearchAttribute x6 ? x6.NameEN : "",
                    CategoryCollection = EventsCollection?.Where(x => x.Title?.IndexOf(Key, StringComparison.OrdinalIgnoreCase) >= 0).ToList(),
                });

            return collection;

        }
    }
}
