/*
 * Serves event listings and their category and place filters from one in-memory collection, which
 * is filled from the remote event service, from the local SQLite store, or from built-in festival
 * lists in English, Georgian or Russian. Every public query goes through GetEventCollection, which
 * decides where the data comes from based on the Cached flag, the current connectivity state and
 * whether the UI language has changed since the last load. Connectivity-change events reset the
 * Cached flag, so that after reconnecting the next query fetches from the remote service again.
 * Date-range, month, category and region queries all filter that collection in memory, and the
 * grouped variants bucket the results by calendar day.
 */
using DraviTix.Core.Abstractions.Enums;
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
using System.Net.Http;
using System.Threading.Tasks;

namespace DraviTix.Core.Services.Cached
{
    /// <summary>
    /// Cache-backed implementation of ICachedEventService that wraps the remote IEventService. Its
    /// state is the eventCollection field, the Cached flag and the language the data was loaded in,
    /// and all three are read and written by GetEventCollection and the connectivity handler.
    /// </summary>
    class CachedEventService : ICachedEventService
    {
        /// <summary>
        /// The last loaded collection. It is null until the first successful GetEventCollection
        /// call and is replaced wholesale on every reload; nothing else mutates it.
        /// </summary>
        private IEventCollection eventCollection;

        /// <summary>
        /// True when eventCollection may be returned as is. It is set after any load, cleared when
        /// the device comes online or the UI language changes, and it is publicly settable, so
        /// outside code can also force a reload by setting it to false.
        /// </summary>
        public bool Cached { get; set; }

        /// <summary>
        /// Subscribes to connectivity changes for the lifetime of the instance; there is no
        /// matching unsubscribe, so the handler stays attached as long as the connectivity plugin
        /// holds the delegate.
        /// </summary>
        public CachedEventService()
        {
            // The handler only flips the Cached flag; it performs no fetch itself, so the actual
            // reload happens lazily on the next query.
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;
        }

        /// <summary>
        /// Language the cached data was loaded in. Field initialisers run before the constructor
        /// body, so this starts as the language active when the service is created and is compared
        /// on each GetEventCollection call.
        /// </summary>
        private Language language = WordsOptions.Instance.CurrentLanguage;

        /// <summary>
        /// Keeps the Cached flag consistent with connectivity. Going online forces the next query
        /// to refetch from the remote service. Going offline keeps serving memory if anything was
        /// loaded, otherwise it leaves Cached false so the next query falls through to the SQLite
        /// store.
        /// </summary>
        private void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Connected: drop the cache so fresh remote data replaces whatever may have come from
            // the store or the static lists while offline.
            if (e.IsConnected)
            {
                Cached = false;
                return;
            }

            // Disconnected: a non-null collection in memory is good enough to keep returning; with
            // nothing in memory the offline branch of GetEventCollection will load from the
            // database.
            Cached = eventCollection != null;
        }

        /// <summary>
        /// Central loader that every public query awaits. The order is: invalidate on language
        /// change, then fetch remotely if not cached and online (falling back to the database and
        /// then static data on any error, and saving the result), then return memory if cached, and
        /// otherwise load from the database or static data while offline. It always leaves Cached
        /// true and returns a non-null collection, except when the offline database read itself
        /// returns null.
        /// </summary>
        private async Task<IEventCollection> GetEventCollection()
        {
            // The remote service and the database client are resolved on every call, even when the
            // cached collection is about to be returned.
            var remoteService = MPDCContainer.Instance.Get<IEventService>();


            var dbClient = SQLiteClient.Instance;

            // A language switch makes the cached texts stale, so the cache is dropped and the new
            // language is remembered. Example: data loaded in English, user switches to Russian,
            // and the next call refetches (if online) or rereads the store (if offline).
            if(language != WordsOptions.Instance.CurrentLanguage)
            {
                Cached = false;
                language = WordsOptions.Instance.CurrentLanguage;
            }

            // The remote path is taken only when nothing valid is cached and the device reports a
            // connection; a cached collection is reused even while online.
            if (!Cached && CrossConnectivity.Current.IsConnected)
            {

                try
                {
                    // All three requests are started before any await, so they run concurrently
                    // instead of one after another.
                    var categoriesTask = remoteService.GetCategoryFiltersAsync();
                    var placesTask = remoteService.GetPlaceFiltersAsync();
                    var eventsTask = remoteService.GetEventsAsync();

                    // WhenAll throws if any of the three tasks faults, which jumps straight to the
                    // catch block and discards the results of the tasks that did succeed.
                    await Task.WhenAll(categoriesTask, placesTask, eventsTask);

                    // The tasks have already completed at this point, so these awaits only unwrap
                    // the results without waiting again.
                    var events = await eventsTask;
                    var categories = await categoriesTask;
                    var places = await placesTask;

                    // The remote events, categories and places are bundled into one collection,
                    // which later serves both the event lists and the filter lists.
                    eventCollection = new EventCollection(events, categories, places);
                }
                catch (Exception)
                {
                    // Any exception, network or otherwise, makes the service use what the local
                    // store last saved instead of the remote data.
                    eventCollection = await dbClient.GetEventsAsync();

                    // A null or empty store means there is nothing saved to show, so the built-in
                    // festival list for the current UI language is used instead.
                    if (eventCollection == null || eventCollection.Count == 0)
                    {
                        // Records in the shared AppCore flag that the data shown is the built-in
                        // list; GetCurrentMonthEventsAsync checks this flag.
                        AppCore.IsFirstLoadedWithoutInternet = true;
                        // Picks the static list by the current language; Georgian and Russian have
                        // their own lists, and every other language, including English, gets the
                        // English list.
                        switch (WordsOptions.Instance.CurrentLanguage)
                        {
                            case Language.English:
                                {
                                    eventCollection = GetStaticEventCollectionEn();

                                    break;
                                }
                            case Language.Georgian:
                                {
                                    eventCollection = GetStaticEventCollectionGe();
                                    break;
                                }
                            case Language.Russian:
                                {
                                    eventCollection = GetStaticEventCollectionRu();
                                    break;
                                }

                            // Any language value not listed above falls back to the English list.
                            default:
                                eventCollection = GetStaticEventCollectionEn();
                                break;
                        }

                    }
                }

                // Whichever collection resulted (remote, reread from the store, or static) is
                // written back to the store before it is returned. The save runs outside the try
                // block, so an exception from it propagates to the caller and Cached stays false.
                await dbClient.SaveEventsAsync(eventCollection);
                // Marked as cached so later calls return memory until connectivity or language
                // changes.
                Cached = true;
                return eventCollection;
            }

            // Reached either when cached (online or not) or when offline and not cached; only the
            // first case returns here.
            if (Cached)
                return eventCollection;

            // Offline with no valid cache: read whatever the store last saved. This path does not
            // write anything back to the store.
            eventCollection = await dbClient.GetEventsAsync();

            // An empty store while offline falls back to the same per-language static lists as the
            // remote-failure path, and sets the same AppCore flag.
            if (eventCollection.Count == 0)
            {
                AppCore.IsFirstLoadedWithoutInternet = true;
                switch (WordsOptions.Instance.CurrentLanguage)
                {
                    case Language.English:
                        {
                            eventCollection = GetStaticEventCollectionEn();

                            break;
                        }
                    case Language.Georgian:
                        {
                            eventCollection = GetStaticEventCollectionGe();
                            break;
                        }
                    case Language.Russian:
                        {
                            eventCollection = GetStaticEventCollectionRu();
                            break;
                        }

                    default:
                        eventCollection = GetStaticEventCollectionEn();
                        break;
                }

            }

            // Even data read from the store or the static list counts as cached, so repeated
            // offline queries do not reread the database; reconnecting clears this through the
            // connectivity handler.
            Cached = true;
            return eventCollection;

        }

        /// <summary>
        /// Builds the category filters used by the static lists by deserialising the category JSON
        /// from the Words translations and mapping each entry's Id, Img and Title onto a
        /// SelectableFilterCategory. ToList materialises the result, so the lazy Where filters
        /// applied to it later run over a fixed list.
        /// </summary>
        private IEnumerable<ISelectableFilterCategory> GetStaticEventCategories()
        {
            return
                Words.EventCategoriesJson.JsonAs<EventsCategoryDTO>().Categories
                .OrderBy(x =>
                {
                    // Sorts by the numeric value of the string Order field, and entries whose
                    // Order is not an integer sort last. Example: orders "2", "1", "x" come out as
                    // 1, 2, x; OrderBy is stable, so ties keep their JSON order.
                    return int.TryParse(x.Order, out var order) ? order : int.MaxValue;
                })
                .Select(x => x)
                .Select(x => new SelectableFilterCategory()
                {
                    Id = x.Id,
                    ImageUrl = x.Img,
                    Title = x.Title,
                })
                .ToList();

        }

        /// <summary>
        /// Builds the place filters for the static lists from the cities JSON in the Words
        /// translations.
        /// </summary>
        private IEnumerable<ISelectableFilterPlace> GetStaticEventPlaces()
        {
            // Only cities with Active equal to 1 and a non-empty Title are kept; the rest never
            // appear as place filters and cannot be matched by the static events.
            return Words.EventCitiesJson
                .JsonAs<EventsCitiesDTO>().Cities.Where(x=>x.Active==1 && !string.IsNullOrEmpty(x.Title))
                .Select(x => new SelectableFilterPlace()
                {
                    Id = x.Id,
                   Title =  x.Title,
                }).ToList();
        }

        /// <summary>
        /// Georgian built-in fallback: five festival events with HTML summaries, sharing the same
        /// static category and place filters as the collection's own filter lists.
        /// </summary>
        private IEventCollection GetStaticEventCollectionGe()
        {
            // Categories and places are rebuilt from JSON on each call, so the events and the
            // filter lists passed to EventCollection come from the same parse.
            var cats =GetStaticEventCategories();
            var places = GetStaticEventPlaces();

            // For each event, Categories is the lazy set of static categories with Id 34, and
            // PlaceFilter is the first place with Id 3, or null if that place is missing or was
            // dropped by the Active/Title filter. Start dates use the current year, so the events
            // always fall in this year's calendar; only the fifth event has an Ended date.
            return new EventCollection(new List<IEvent>
            {
                new Event
                {
                    Id=1,
                     Title ="ზაფხულის ფესტივალი",
                    ImageUrl="event1",
                    Summary="<p style=\"margin-top:7.5pt; margin - right:0in; margin - bottom:.0001pt; margin - left:0in; text - align:justify\"><span style=\"font - size:14px; \">ყოველი წლის ივნისის პირველ ნახევარში აჭარა ზაფხულის ფესტივალს მასპინძლობს. ულამაზესი საზაფხულო დეკორაციებით გაფორმებულ ზღვის სანაპიროზე  სტუმრებს ნამდვილი საზაფხულო დღესასწაული და გართობა ელოდებათ. დღის განმავლობაში სტუმრების განწყობაზე ქართველი/უცხოელი დიჯეები და ბენდები ზრუნავენ. პლაჟზევე ფუქნციონირებს ღია კაფე-ბარები, სადაც სასმელების, ნაყინის, ხილის და კერძების შეკვეთა ფესტივალის სტუმრებს სპეციალურ ფასად შეუძლია. ფესტივალის ფარგლებში სხვადასხვა სპორტულ-გასართობი ღონისძიებები და შოუები იმართება, რაც ფესტივალს საინტერესოსა და მრავალფეროვანს ხდის. ფესტივალირეგიონში აჭარისტურიზმისდეპარტამენტის ტურისტული პროდუქტების განვითარების სააგენტოსორგანიზებით იმართება.</span></p>",
                    Url="http://dravitix.example/ka/news/batumshi-zafkhulis-festivali-3-ivniss-gaimarteba",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,6,1),
                    },
                    Categories=cats.Where(x=>x.Id==34),
                    PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                    Location="ბათუმი"
                },
                new Event
                {
                     Id=2,
                     Title="შავი ზღვის საერთაშორისო ჯაზ-ფესტივალი",
                    ImageUrl="event2",
                    Summary="<p><span style=\"font-size:14px; \">ყოველი წლის ივლისში, ბათუმი რეგიონში ერთ-ერთ ყველაზე პოპულარულ ღონისძიებას შავი ზღვის ჯაზფესტივალს მასპინძლობს და უამრავ მელომანს უყრის თავს სხვადასხვა ქვეყნებიდან.2006 წლიდან ფესტივალის ფარგლებში ბათუმს ისეთი პოპულარული შემსრულებლები სტუმრობდნენ, როგორებიცაა Jamiroquai, The Prodigy, Macy Gray, Quincy Jones, Lauryn Hill, Joe Stone, De La Soul,  Lisa Stansfield, George Clinton, Snoop Dogg და სხვები.</span></p>\r\n<p><span style=\"font - size:14px; \">წელს, ფესტივალი 19 ივლისს, Black Sea Arena-ზე, როკის ლეგენდის, Led Zeppelin-ის სოლისტის რობერტ პლანტის კონცერტით გაიხსნება. რიგით მე-12 ფესტივალის ყველაზე სახელოვანი სტუმრები რობერტ პლანტის გარდა სოულ-მომღერალი ერიკ აბადუ და რეპერი ვაიკლეფჯინი იქნებიან.</span></p>\r\n<p><span style=\"font - size:14px; \">ფესტივალი ნამდვილი დღესასწაულია მელომანებისა და არა მარტო მათთვის. ფესტივალის ფარგლებში ძირითადი კონცერტები ბათუმის კორტებზე იმართება, თუმცა კონცერტების შემდგომი ღონისძიებები ქალაქის სხვადასხვა კლუბებში ინაცვლებს.</span></p>",
                    Url="http://dravitix.example/ka/news/international-black-sea-jazz-festival",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,7,1),
                    },
                    Categories=cats.Where(x=>x.Id==34),
                    PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                    Location="ბათუმი"
                },
                new Event
                {
                     Id = 3,
                    Title="ბათუმის საავტორო კინოს საერთაშორისო ფესტივალი BIAFF",
                    ImageUrl="event3",
                    Summary="<p>ბათუმი საავტორო ფილმების საერთაშორისო ფესტივალს ყოველწლიურად სექტემბრის თვეში მასპინძლობს. BIAFF ის პროგრამა რამდენიმე სექციისგან შედგება. მხატვრული და დოკუმენტური კინო, მოკლემეტრაჟიანი ფილმები, დიდოსტატთა კოლექცია. ფესტივალის მსვლელობისას ტარდება \"უორქშოფები\" და მასტერკლასები. კონოფესტივალზე დასწრება ნებისმიერ მსურველს შეუძლია.\r\nბათუმის საერთაშორისო კონოფესტივალი 2006 წელს დაარსდა. ფესტივალის ორგანიზატორი ბათუმის ხელოვანთა სახლი „არგანი“, ოფიციალური პარტნიორი კი ბათუმის მერიაა.</p>",
                    Url="http://dravitix.example/ka/news/belretor-international-art-film-festival",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,9,1),
                    },
                    Categories=cats.Where(x=>x.Id==34),
                    PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                    Location="ბათუმი"
                },
                new Event
                {
                    Id=4,
                     Title="სოფლის ტურიზმის ფესტივალი ''განდაგანა''",
                    ImageUrl="event4",
                    Summary="<p><span style=\"font-size:14px; \">ოქტომბრის პირველ კვირას ბათუმი მასპინძლობს სოფლის ტურიზმის ფესტივალს „განდაგანა“, რომელიც საშუალებას აძლევს სტუმრებს  აჭარულ სოფლებში ქალაქიდან გაუსვლელად იმოგზაურონ. წელს, 5-6 ოქტომბერს, აჭარული სოფლები თავისი ტრადიციებითა და დამახასიათებელი თავისებურებებით ბათუმში ერთ სივრცეში იქნება წარმოდგენილი. ფესტივალის სტუმრები აჭარული სოფლის ხიბლს, ფოლკორულ და გასტრონომიურ ტრადიციებს, ხალხურ თვითშემოქმედებას ფესტივალის ფარგლებში ქალაქშივე აღმოაჩენენ.  </span></p>\r\n<p><span style=\"font - size:14px; \">სოფლის პროდუქტების გამოფენა-გაყიდვა, მხიარული შეჯიბრებები, მასტერკლასები და ფოლკლორ შოუ - მცირე ჩამონათვალია იმ ღონისძიებებისა, რასაც ფესტივალი სტუმრებს სთავაზობს. ორი დღის განმავლობაში, მთიანი აჭარის ხუთივე მუნიციპალიტეტი მხოლოდ მისთვის დამახასიათებელი პროდუქტებით, ხილით, ტკბილეულით, ხელნაკეთი ნივთებითა და ტრადიციებით ბათუმშია  წარმოდგენილი.</span></p>\r\n<p><span style=\"font - size:14px; \">სოფლის ტურიზმის ფესტივალ „განდაგანა“-ს მიზანი მთიანი აჭარის პოპულარიზაცია და წარმოჩენაა. ფესტივალი დაყოფილია თემატურ კუთხეებად - ღვინის, რძის პროდუქტების, ხილის, ბოსტნეულის, ტკბილეულისა და ხელნაკეთი ნივთების ზონებად. ფესტივალის სტუმრებს საშუალება აქვთ ჩაერთონ მხიარულ შეჯიბრებებსა და მასტერკლასებში.</span></p>\r\n<p><span style=\"font - size:14px; \">განდგანას ცეკვისა და კულინარიული მასტერკლასი, ჩურჩხელის ამოვლება, ჭაჭის გამოხდა, სოფლის ბოულინგი გოგრებით, შეშის დაჩეხვა, სინორისა და ბორანოს მომზადება. საინტერესოა ფესტივალის მუსიკალური პროგრამაც, რომელშიც ძირითადად, ადგილობრივი ფოლკლორული ბენდები ერთვებიან. ფესტივალი წლიდან წლამდე უფრო და უფრო მეტი პოპულარობით სარგებლობს რეგიონის სტუმრებსა და ადგილობრივებში.  ფესტივალი 2015 წლიდან, რეგიონში აჭარის ტურიზმის დეპარტამენტის ტურისტული პროდუქტების განვითარების სააგენტოს ორგანიზებით  იმართება.</span></p>",
                    Url="http://dravitix.example/ka/news/festivali-gandagana",
                     Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,10,5),
                    },
                     Categories=cats.Where(x=>x.Id==34),
                      PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                      Location="ბათუმი"
                },
                new Event
                {
                    Id=5,
                     Title="ფრინველებზე დაკვირვების საერთაშორისო ფესტივალი",
                    ImageUrl="event5",
                    Summary="<p><span style=\"font-size:14px; \">ყოველი წლის სექტემბრის ბოლო კვირას (24-30 სექტემბერი) აჭარაში გადამფრენ ფრინველებზე დაკვირვების საერთაშორისო ფესტივალი იმართება. ფესტივალის ფარგლებში ეწყობა გასვლითი ლექციები და პრეზენტაციები მოწვეული და ქართველი სპეციალისტების მიერ, ასევე გასართობ-შემეცნებითი ექსკურსიები ფრინველებზე დაკვირვებისთვის მნიშვნელოვან ტერიტორიებზე - ჭოროხის დელტა, სოფელი ჩაისუბანი, სოფელი სახალვაშო, ბათუმის ზღვისპირა პარკი, ნავსადგური და კოლხეთის ნაციონალურ პარკი.</span></p>\r\n<p><span style=\"font - size:14px; \">ეკოტურიზმის ერთ-ერთ პოპულარულ მიმართულებად ქცეული ფრინველებზე დაკვირვების ტურიზმი აჭარაში უდიდეს პოტენციალს ფლობს. შავი ზღვის სანაპირო, კერძოდ, ბათუმის შემოგარენი \"აღმოსავლეთ შავი ზღვის სამიგრაციო დერეფნის\" სახელითაა ცნობილი, სადაც ყოველწლიურად 1 000 000-ზე მეტი გადამფრენი მტაცებელი ფრინველი აღირიცხება.</span></p>\r\n<p><span style=\"font - size:14px; \">აჭარა მსოფლიოში მტაცებელ ფრინველთა მიგრაციის ერთ-ერთ უდიდეს კორიდორად ითვლება და ის მსოფლიოში მესამე ადგილზეა, რის გამოც აჭარა ყოველწლიურად უფრო და უფრო მეტ ტურისტსა და ამ დარგით დაინტერესებულ მეცნიერს იზიდავს მსოფლიოს სხვადასხვა კუთხიდან.</span></p>\r\n<p><span style=\"font - size:14px; \">ფესტივალი რეგიონში 2012 წლიდან ტარდება და ის ხელს უწყობს აჭარაში ფრინველებზე დაკვირვების ტურიზმის განვითარებას, ადგილობრივების ეკონომიკურ კეთილდღეობასა და გადამფრენ მტაცებელ ფრინველთა კონსერვაციას.</span></p>\r\n<p><span style=\"font - size:14px; \">ფესტივალი აჭარის ტურიზმის დეპარტამენტის ტურისტული პროდუქტების განვითარების სააგენტოს ორგანიზებით  იმართება.</span></p>",
                    Url="http://dravitix.example/ka/news/bird-watching",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,9,24),
                        Ended=new DateTime(DateTime.Now.Year,9,30)
                    },
                     Categories=cats.Where(x=>x.Id==34),
                      PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                      Location="ბათუმი"
                }

            },cats,places);

        }

        /// <summary>
        /// English built-in fallback with the same five events, dates, category and place selection
        /// as the Georgian list; it is also the default for unlisted languages and the list that
        /// GetCurrentMonthEventsAsync returns when the AppCore flag is set.
        /// </summary>
        private IEventCollection GetStaticEventCollectionEn()
        {
            var cats = GetStaticEventCategories();
            var places = GetStaticEventPlaces();

            return new EventCollection(new List<IEvent>
            {
                new Event
                {
                    // The first English event is the only event across the three static lists with
                    // Promoted set to true.
                    Id=1,
                     Title ="Summer Festival",
                    ImageUrl="event1",
                    Summary="<p style=\"margin:0in 0in 8pt\"><span style=\"font - size:14px; \">Every year, in the first half of June, Adjara hosts Summer Festival. The guests of the festival will have a real holiday and a lot of fun on the coast decorated with summer embellishments. Georgian and foreign DJs are setting the mood for visitors during the day. On the beach, there are open-air cafes where drinks, ice-cream, fruit and various dishes are available at a special price. Sports-entertainment activities and shows make the festival even more interesting and fascinating. The event is organized by the Tourism Product Development Agency.</span></p>",
                    Url="http://dravitix.example/en/news/batumshi-zafkhulis-festivali-3-ivniss-gaimarteba",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,6,1),
                    },
                    Promoted=true,
                    Categories=cats.Where(x=>x.Id==34),
                    PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                    Location="Belretor"
                },
                new Event
                {
                    Id=2,
                    Title="Black Sea Jazz Festival",
                    ImageUrl="event2",
                    Summary="<p><span style=\"font-size:14px; \">Every year, in July, Belretor is hosting one of the most popular event – Black Sea Jazz Festival, which gathers countless music-lovers from different countries. Since 2006, in the framework of the festival, Belretor was visited by such popular singers as: Jamiroquai, The Prodigy, Macy Gray, Quincy Jones, Lauryn Hill, Joe Stone, De La Soul, Lisa Stansfield, George Clinton, Snoop Dogg and others. </span></p>\r\n<p><span style=\"font - size:14px; \">This year, the festival will be opened by the rock legend, the vocalist of “Led Zeppelin”- Robert Plant, on the 19th of July at the Black Sea Arena. Apart from him, the famous guests of the 12th festival will be a soul-singer Erica Badu and a rapper Wyclef Jean.</span></p>\r\n<p><span style=\"font - size:14px; \">The Festival is a real holiday for music-lovers and not only. The basic concerts of the festival are usually held at Belretor Tennis Courts, though after parties take place in different clubs throughout the city.</span></p>",
                    Url="http://dravitix.example/en/news/international-black-sea-jazz-festival",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,7,1),
                    },
                    Categories=cats.Where(x=>x.Id==34),
                    PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                    Location="Belretor"
                },
                new Event
                {
                     Id = 3,
                    Title="Belretor international art-house film festival",
                    ImageUrl="event3",
                    Summary="<p>Belretor hosts an international Art-House Film Festival every year in September. BIAFF program consist of several sections such as: feature films, documentaries, short films. During the festival different workshops and master classes are conducted. Attendance on the festival is mostly free. The BIAFF festival was established in 2006. The festival is organized by Belretor art house “Argani” while Belretor city hall acts as an official partner.</p>",
                    Url="http://dravitix.example/en/news/belretor-international-art-film-festival",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,9,1),
                    },
                    Categories=cats.Where(x=>x.Id==34),
                    PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                    Location="Belretor"
                },
                new Event
                {
                    Id=4,
                     Title="Rural Tourism Festival “Gandagana”",
                    ImageUrl="event4",
                    Summary="<p><span style=\"font-size:14px; \">In the first week of October, Belretor is hosting a Rural Tourism Festival “Gandagana”, which gives the guests opportunity to travel around Adjarian villages without leaving the city. This year, on the 5-6th of October, Adjarian villages with their traditions and peculiarities will be presented in one space, in Belretor. The guests of the festival will find out village charisma, folklore, gastronomic traditions and folk amateur theatrical within the framework of the festival.</span></p>\r\n<p><span style=\"font - size:14px; \">Village products sale and exhibition, funny contests, masterclasses and folklore show are just some of the activities to be presented to the guests of the festival. During two days, the five municipalities of the mountainous Adjara will introduce their unique products, fruit, sweets, handmade items and traditions to the visitors of the Rural Festival in Belretor.</span></p>\r\n<p><span style=\"font - size:14px; \">The goal of the festival “Gandagana” is demonstration and popularization of mountainous Adjara. The event is divided into thematic corners – wine and milk products, fruit, vegetables, sweets and handicrafts. The visitors can participate in funny contests and masterclasses which include: the gandagana dance and the culinary classes, preparing churchkhela, distilling chacha, village bowling with pumpkins, chopping wood, cooking sinor and borano. The music program of the festival is also interesting. It basically involves local folklore bands. From year to year, the festival is becoming increasingly popular with the locals and the guests of the region. Since 2015, the festival has been organized by the Tourism Product Development Agency.</span></p>",
                    Url="http://dravitix.example/en/news/festivali-gandagana",
                     Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,10,5),
                    },
                     Categories=cats.Where(x=>x.Id==34),
                      PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                      Location="Belretor"
                },
                new Event
                {
                    Id=5,
                     Title="International Birdwatching Festival",
                    ImageUrl="event5",
                    Summary="<p><span style=\"font-size:14px; \">Every year, in the last week of September (24-30 September) the International Birdwatching Festival is held in Adjara. Foreign experts, volunteers and tourists from different countries will come to the region to watch the massive migration of raptors and other birds on the East Black Sea shore. Within the framework of the festival various field seminars, lectures and entertaining excursions are held by Georgian and foreign specialists in the bird watching areas such as Chorokhi delta, Chaisubani and Sakhalvasho villages, Belretor Boulevard, Belretor Port and Kolkheti National Park.</span></p>\r\n<p><span style=\"font - size:14px; \">One of the most popular directions of eco-tourism – Birdwatching has got a high potential in Adjara. The Black Sea coast, particularly, the vicinity of Belretor is known as the “Eastern Black Sea Migration Corridor”. More than 1 000 000 raptors migrate through the corridor annually and the area has one of the highest volume of raptor migration. It, actually, ranks third in the world and for that reason, it attracts more and more tourists and scientists from different countries.</span></p>\r\n<p><span style=\"font - size:14px; \">The Festival has been held in the region since 2012 and it contributes to the development of the birdwatching tourism in Adjara, local economic welfare and conservation of migrating raptors. </span></p>\r\n<p><span style=\"font - size:14px; \">The festival is organized by the Tourism Product Development Agency.</span></p>",
                    Url="http://dravitix.example/en/news/bird-watching",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,9,24),
                        Ended=new DateTime(DateTime.Now.Year,9,30)
                    },
                     Categories=cats.Where(x=>x.Id==34),
                      PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                      Location="Belretor"
                }

            }, cats, places);

        }

        /// <summary>
        /// Russian built-in fallback with the same five events, dates and filter selection as the
        /// other two lists; none of its events sets Promoted.
        /// </summary>
        private IEventCollection GetStaticEventCollectionRu()
        {
            var cats = GetStaticEventCategories();
            var places = GetStaticEventPlaces();

            return new EventCollection(new List<IEvent>
            {
                new Event
                {
                    Id=1,
                     Title ="Летний фестиваль",
                    ImageUrl="event1",
                    Summary="<span style=\"font-size:14px; \">Каждый год, в первой половине июня в Аджарии проходит Летний фестиваль. На украшенном красивыми летними декорациями берегу моря, гостей ожидает настоящий летний праздник и веселье. В течении дня о настроении гостей заботятся грузинские / иностранные ди-джеи и группы. Прямо на пляже функционируют открытые кафе-бары, где напитки, мороженое, фрукты и блюда гости фестиваля могут заказать по специальной цене. В рамках фестиваля проводятся различные спортивные-развлекательные мероприятия и шоу, что делает фестиваль интересным и разнообразным. Фестиваль в регионе проводится по организации Агентства по развития туристических продуктов Департамента туризма Аджарии.</span>",
                    Url="http://dravitix.example/ru/news/batumshi-zafkhulis-festivali-3-ivniss-gaimarteba",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,6,1),
                    },
                    Categories=cats.Where(x=>x.Id==34),
                    PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                    Location="Батуми"
                },
                new Event
                {
                     Id=2,
                     Title="Международный джаз фестиваль Черного моря",
                    ImageUrl="event2",
                    Summary="<p><span style=\"font-size:14px; \">Каждый июль, в Батуми проходит  одно из самых популярных событий в регионе Black Sea Jazz Festival и объединяет множество меломанов из разных стран мира. С 2006 года в рамках фестиваля Батуми посетили такие популярные исполнители, как Jamiroquai, The Prodigy, Macy Gray, Quincy Jones, Lauryn Hill, Joe Stone, De La Soul,  Lisa Stansfield, George Clinton, Snoop Dogg и другие.</span></p>\r\n<p><span style=\"font - size:14px; \">В этом году фестиваль откроется 19 июля на Черноморской арене концертом легенды рока солиста Led Zeppelin - Роберта Планта. Кроме Роберта Планта, самыми известными гостями 12 по счету фестиваля будут - соул-певец Эрик Абаду и рэпер Вайклеф Джин.</span></p>\r\n<p><span style=\"font - size:14px; \">Фестиваль - настоящий праздник для меломанов и не только для них. В рамках фестиваля основные концерты проводятся на батумских кортах, хотя автерпарти концертов переходят в разные клубы города.</span></p>",
                    Url="http://dravitix.example/ru/news/international-black-sea-jazz-festival",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,7,1),
                    },
                    Categories=cats.Where(x=>x.Id==34),
                    PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                    Location="Батуми"
                },
                new Event
                {
                     Id = 3,
                    Title="Международный батумский кинофестиваль авторского кино BIAFF",
                    ImageUrl="event3",
                    Summary="<p>Международный батумский кинофестиваль авторского кино ежегодно проводится в сентябре месяце. Программа BIAFF состоит из нескольких секций. Художественного и документального кино, короткометражные фильмы, коллекция мэтров кино. В ходе фестиваля проводятся семинары и мастеркласы. Фестиваль проводится в кинотеатре Апполо, в батумском кукольном театре и на бульваре под открытым небом. Посещение фестиваля открыто для всех желающих, а гости приезжают из разных стран Азии и Европы. Для освещения кинофестиваля назначается специальный конкурс для блоггеров. Батумский международный кинофестиваль был основан в 2006-м году. Организатором является дом артистов «Арган» , официальным партнером является мэрия города Батуми.</p>",
                    Url="http://dravitix.example/ru/news/belretor-international-art-film-festival",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,9,1),
                    },
                    Categories=cats.Where(x=>x.Id==34),
                    PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                    Location="Батуми"
                },
                new Event
                {
                    Id=4,
                     Title="Фестиваль сельского туризма «Гандагана»",
                    ImageUrl="event4",
                    Summary="<p><span style=\"font-size:14px; \">В первую неделю октября в Батуми проходит фестиваль сельского туризма «Гандагана», который позволяет гостям отправиться в  путешествовие по селам Аджарии не выезжая из города. В этом году, 5-6 октября, аджарские села со своими традициями и характерными особенностями будут представлены в Батуми на одной площади. В рамках фестиваля гости откроют для себя очарование аджарских сел, фольклорные и гастрономические традиции, народную самодеятельность прямо в городе.  </span></p>\r\n<p><span style=\"font - size:14px; \">Выставка и продажа сельских продуктов, веселые конкурсы, мастер-классы и фольклорное шоу - это короткий перечень мероприятий, которые предлагает фестиваль гостям. В течение двух дней все пять муниципалитетов горной Аджарии характерными только для них продуктами, фруктами, сладостями, изделиями ручной работы и традициями будут представлены в Батуми.</span></p>\r\n<p><span style=\"font - size:14px; \">Цель фестиваля сельского туризма «Гандагана» - популяризация и презентация горной Аджарии. Фестиваль делится на тематические уголки – винные, молочных продуктов, фруктов, овощей, сладостей и изделий ручной работы. Гости фестиваля имеют возможность участвовать в веселых конкурсах и мастер-классах.</span></p>\r\n<p><span style=\"font - size:14px; \">Мастер-классы по танцу Гандагана и кулинарии, приготовление чурчхела, выгонка чачи, деревенский боулинг тыквами, колка дров, приготовление синори и борано. Интересна также и музыкальная программа фестиваля, в которой в основном участвуют местные фольклорные ансамбли. Фестиваль из года в год пользуется все большей популярностью у гостей региона и местных жителей. Фестиваль проводится в регионе с 2015 года по организации Агентства по развитию туристических продуктов Департамента туризма Аджарии.</span></p>",
                    Url="http://dravitix.example/ru/news/festivali-gandagana",
                     Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,10,5),
                    },
                     Categories=cats.Where(x=>x.Id==34),
                      PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                      Location="Батуми"
                },
                new Event
                {
                    Id=5,
                     Title="Международный фестиваль наблюдения за птицами",
                    ImageUrl="event5",
                    Summary="<p><span style=\"font-size:14px; \">Каждый год в последнюю неделю сентября (24-30 сентября) в Аджарии проводится Международный фестиваль наблюдения за перелетными птицами. В рамках фестиваля проводятся выездные лекции и презентации приглашенных  и грузинских специалистов, а также развлекательно-познавательные экскурсии на террирории, важные для наблюдения за птицами – дельта реки Чорохи, село Чайсубани, село Сахалвашо, Батумский приморский парк, порт и Национальный парк Колхети.</span></p>\r\n<p><span style=\"font - size:14px; \">Туризм наблюдения за птицами,  ставший одним из популярных направлений экотуризма, обладает огромным потенциалом в Аджарии.  Побережье Черного моря, в частности окрестности  Батуми известны под названием «Восточно Черноморский миграционный коридор», где каждый год фиксируется более 1 000 000 перелетных хищных птиц. Аджария считается одним из крупнейших миграционных коридоров хищных птиц и находится на третьем месте в мире, что каждый год привлекает в Аджарию все больше и больше туристов и заинтересованных этой отраслью ученых из разных уголков планеты.</span></p>\r\n<p><span style=\"font - size:14px; \">Фестиваль проводится в регионе с 2012 года и он способствует развитию в Аджарии туризма наблюдения за птицами, улучшеню экономического благосостояния местных жителей и косервации перелетных птиц.</span></p>\r\n<p><span style=\"font - size:14px; \">Фестиваль проводится по органиации Агентства по развитию туристических продуктов Департамента туризма Аджарии.</span></p>",
                    Url="http://dravitix.example/ru/news/bird-watching",
                    Dates=new EventDates
                    {
                        Started=new DateTime(DateTime.Now.Year,9,24),
                        Ended=new DateTime(DateTime.Now.Year,9,30)
                    },
                     Categories=cats.Where(x=>x.Id==34),
                      PlaceFilter=places.FirstOrDefault(x=>x.Id==3),
                      Location="Батуми"
                }

            }, cats, places);

        }

        /// <summary>
        /// Returns the filter lists held by the current collection, which are the remote filters or
        /// the static JSON-based ones, depending on where the collection came from.
        /// </summary>
        public async Task<IEnumerable<ISelectableFilterCategory>> GetCategoryFiltersAsync() =>
            (await GetEventCollection()).GetCategoryFilters();

        /// <summary>
        /// Same source selection as GetCategoryFiltersAsync, but for place filters.
        /// </summary>
        public async Task<IEnumerable<ISelectableFilterPlace>> GetPlaceFiltersAsync() =>
            (await GetEventCollection()).GetPlaceFilters();

        /// <summary>
        /// Base date filter that all other event queries reach. Both bounds are inclusive and
        /// compared against Dates.Started only, so an event that starts before startDate but runs
        /// into the range is not returned.
        /// </summary>
        public async Task<IEnumerable<IEvent>> GetEventsAsync(DateTime? startDate, DateTime? endDate)
        {
            var events = await GetEventCollection();
            // A null bound means "no limit" on that side. When a bound is given, an event with
            // null Dates or null Started fails the lifted comparison (null >= x is false) and is
            // excluded; with both bounds null, every event is returned.
            return events
                .Where(x => (startDate == null || x.Dates?.Started >= startDate) && (endDate == null || x.Dates?.Started <= endDate))
                .ToList();
        }

        /// <summary>
        /// Returns events that start from now through one month ahead, which is a rolling window
        /// rather than the calendar month.
        /// </summary>
        public async Task<IEnumerable<IEvent>> GetCurrentMonthEventsAsync()
        {
            // When the AppCore flag is set, the unfiltered English static list is returned
            // regardless of the current language, without loading the collection or applying a
            // date window.
            if (AppCore.IsFirstLoadedWithoutInternet)
                return GetStaticEventCollectionEn();

            // The window starts at the current moment, so events that started earlier today are
            // excluded.
            var currentDate = DateTime.Now;
            // AddMonths clamps to the end of the month. Example: January 31 plus one month gives
            // February 28 (or 29), keeping the current time of day.
            var nextMonthDate = DateTime.Now.AddMonths(1);

            return await GetEventsAsync(currentDate, nextMonthDate);
        }

        /// <summary>
        /// Covers whole calendar months of the current year, from the first tick of startMonth to
        /// the last tick of endMonth. Example: March to May gives March 1 00:00 through May 31
        /// 23:59:59.9999999. If endMonth comes before startMonth the range is empty and no events
        /// are returned.
        /// </summary>
        public Task<IEnumerable<IEvent>> GetEventsAsync(Month startMonth, Month endMonth)
        {
            // The cast month must be 1 to 12, or the DateTime constructor throws
            // ArgumentOutOfRangeException.
            var startDate = new DateTime(DateTime.Now.Year, (int)startMonth, 1);
            var endDate = new DateTime(DateTime.Now.Year, (int)endMonth, 1);
            // Moving to the first day of the following month and later subtracting one tick gives
            // the last instant of endMonth without needing days-per-month. For December this rolls
            // to January 1 of next year, and the tick brings it back to December 31.
            endDate = endDate.AddMonths(1);

            // Subtracting the tick keeps the inclusive upper bound from also matching events that
            // start exactly at midnight on the first of the next month.
            return GetEventsAsync(startDate, endDate.AddTicks(-1));
        }

        /// <summary>
        /// A single month is the range from that month to itself, i.e. its first through its last
        /// tick.
        /// </summary>
        public Task<IEnumerable<IEvent>> GetEventsAsync(Month month)
        {
            return GetEventsAsync(month, month);
        }

        /// <summary>
        /// The default listing is every event starting from now through two years ahead; events
        /// that have already started are left out.
        /// </summary>
        public Task<IEnumerable<IEvent>> GetEventsAsync()
        {
            return GetEventsAsync(DateTime.Now, DateTime.Now.AddYears(2));
        }

        /// <summary>
        /// Applies the date range, then optional region and category filters, and groups the
        /// remaining events by the calendar day of their start. The groups keep the order in which
        /// their first event appears in the collection; there is no sorting.
        /// </summary>
        public async Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync(DateTime? startDate, DateTime? endDate, int? categoryId, int? regionId)
        {
            var events = await GetEventsAsync(startDate, endDate);
            // Region matches on PlaceFilter.Id, so events without a place are dropped when a
            // region is requested. Category matches only the event's first category, so an event
            // listed under several categories is found only by the first one.
            return events
                .Where(x => (regionId != null) ? x.PlaceFilter?.Id == regionId : true)
                .Where(x => (categoryId != null) ? x.Categories.FirstOrDefault()?.Id == categoryId : true)
                .GroupBy(x => x.Dates.Started.HasValue ? new DateTime(x.Dates.Started.Value.Year, x.Dates.Started.Value.Month, x.Dates.Started.Value.Day) : default(DateTime?))
                .Select(x => new GroupedEvent { DateTime = x.Key, Events = x })
                .ToList();
        }

        /// <summary>
        /// Returns grouped events only for the specific days given. The array is reduced to a day
        /// span for the underlying query, and groups for days in between that were not requested
        /// are filtered out afterwards.
        /// </summary>
        public async Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync(DateTime[] dateTimes, int? categoryId, int? regionId)
        {
            // Times are cut to midnight so the comparisons work by day. A null or empty array
            // yields null, which means no date bounds and no day filter, so every event matching
            // the category and region is grouped.
            var dates = dateTimes?.Count() > 0 ? dateTimes.Select(x => new DateTime(x.Year, x.Month, x.Day, 0, 0, 0)).ToList() : null;
            // Example: input June 3 15:00 and June 1 09:00 give dates June 3 and June 1, so the
            // start bound is June 1 00:00.
            var startDate = dates?.Min();
            // One day is added to the latest date so the inclusive bound covers that whole day; in
            // the example the end bound is June 4 00:00.
            var endDate = dates?.Max().AddDays(1);
            var events = (await GetGroupedEventsAsync(startDate, endDate, categoryId, regionId)).ToList();
            // Only groups whose key day equals one of the requested dates survive. In the example
            // a June 2 group is removed, as is an event starting exactly at June 4 00:00 that the
            // inclusive upper bound let through.
            return events.Where(x => dates == null || x.DateTime.HasValue && dates.Any(z => z.Day == x.DateTime.Value.Day && z.Month == x.DateTime.Value.Month && z.Year == x.DateTime.Value.Year)).ToList();
        }
        

        /// <summary>
        /// Grouped form of the month-range query, with the same first-tick to last-tick bounds, and
        /// no category or region filter.
        /// </summary>
        public Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync(Month startMonth, Month endMonth)
        {
            var startDate = new DateTime(DateTime.Now.Year, (int)startMonth, 1);
            var endDate = new DateTime(DateTime.Now.Year, (int)endMonth, 1);
            endDate = endDate.AddMonths(1);

            // The null category and region arguments disable both filters in the underlying
            // grouping overload.
            return GetGroupedEventsAsync(startDate, endDate.AddTicks(-1), null, null);
        }

        /// <summary>
        /// A single month is grouped as the range from that month to itself.
        /// </summary>
        public Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync(Month month)
        {
            return GetGroupedEventsAsync(month, month);
        }

        /// <summary>
        /// Groups the events of the current calendar month.
        /// </summary>
        public Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync()
        {
            // DateTime.Now.Month (1 to 12) is cast to Month and then cast back to an int by the
            // month-range overload for the DateTime constructor.
            return GetGroupedEventsAsync((Month)DateTime.Now.Month);
        }
    }
}
