// The translations, as Xamarin's ResX code generator gives them: one property per string of Words.resx
// (Words.ka.resx and Words.ru.resx hold the Georgian and Russian values).
namespace DraviTix.Core.Translations {
    using System.Globalization;
    using System.Resources;

    public class Words {

        /// <summary>
        /// Created on the first read of ResourceManager and reused by every property after that.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Null until Culture is set; GetString with a null culture uses the thread's
        /// CurrentUICulture, so the device language decides until then.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// Every member is static, so no instance is needed; the internal constructor keeps outside
        /// assemblies from making one.
        /// </summary>
        internal Words() {
        }

        /// <summary>
        /// The base name must match the embedded resource name in the assembly that holds Words; if
        /// it doesn't, lookups throw MissingManifestResourceException.
        /// </summary>
        public static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("DraviTix.Core.Translations.Words", typeof(Words).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Setting this, for example to the ka culture, changes the language of every property read
        /// afterwards; values already read keep their old language.
        /// </summary>
        public static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property looks up the key written as its string literal with the current Culture at
        /// the moment of the read; nothing is cached here beyond what ResourceManager keeps. The
        /// property name and the key are separate, so renaming one without the other makes the
        /// lookup miss, and a key missing in every culture gives null.
        /// </summary>
        public static string AboutAdjara => ResourceManager.GetString("AboutAdjara", resourceCulture);
        /// <summary>
        /// The three numbered texts are separate keys; each is looked up and falls back on its own.
        /// </summary>
        public static string AboutBelretorText1 => ResourceManager.GetString("AboutBelretorText1", resourceCulture);
        public static string AboutBelretorText2 => ResourceManager.GetString("AboutBelretorText2", resourceCulture);
        public static string AboutBelretorText3 => ResourceManager.GetString("AboutBelretorText3", resourceCulture);
        public static string AboutBelretorTitle => ResourceManager.GetString("AboutBelretorTitle", resourceCulture);
        public static string AllCategories => ResourceManager.GetString("AllCategories", resourceCulture);
        public static string AllPlaces => ResourceManager.GetString("AllPlaces", resourceCulture);
        public static string AllRegions => ResourceManager.GetString("AllRegions", resourceCulture);
        /// <summary>
        /// Average, Excellent, Poor, Terrible and VeryGood are separate keys; their order as a
        /// scale is not kept anywhere in this class.
        /// </summary>
        public static string Average => ResourceManager.GetString("Average", resourceCulture);
        public static string Belretor => ResourceManager.GetString("Belretor", resourceCulture);
        public static string BelretorDiscountCard => ResourceManager.GetString("BelretorDiscountCard", resourceCulture);
        public static string Blog => ResourceManager.GetString("Blog", resourceCulture);
        /// <summary>
        /// Lookup is case-sensitive by default, so this key must stay lowercase to match.
        /// </summary>
        public static string catalog => ResourceManager.GetString("catalog", resourceCulture);
        /// <summary>
        /// The Json-named values come back as plain strings; any parsing is up to the caller.
        /// </summary>
        public static string CatalogCategoriesJson => ResourceManager.GetString("CatalogCategoriesJson", resourceCulture);
        public static string CatalogFoodPlacesJson => ResourceManager.GetString("CatalogFoodPlacesJson", resourceCulture);
        public static string CatalogJson => ResourceManager.GetString("CatalogJson", resourceCulture);
        public static string CatalogPlacesRegionsJson => ResourceManager.GetString("CatalogPlacesRegionsJson", resourceCulture);
        public static string CatalogToStayJson => ResourceManager.GetString("CatalogToStayJson", resourceCulture);
        public static string Categories => ResourceManager.GetString("Categories", resourceCulture);
        /// <summary>
        /// CategoryFiltersGroup, PlaceFiltersGroup and RegionFiltersGroup are three separate keys,
        /// each resolved on its own.
        /// </summary>
        public static string CategoryFiltersGroup => ResourceManager.GetString("CategoryFiltersGroup", resourceCulture);
        /// <summary>
        /// ChangeNumber and ChangePassword are independent of ChangePasswordMessage; each key falls
        /// back separately.
        /// </summary>
        public static string ChangeNumber => ResourceManager.GetString("ChangeNumber", resourceCulture);
        public static string ChangePassword => ResourceManager.GetString("ChangePassword", resourceCulture);
        public static string ChangePasswordMessage => ResourceManager.GetString("ChangePasswordMessage", resourceCulture);
        public static string CommunicationAndMoney => ResourceManager.GetString("CommunicationAndMoney", resourceCulture);
        public static string Contact => ResourceManager.GetString("Contact", resourceCulture);
        public static string DiscoverAdjara => ResourceManager.GetString("DiscoverAdjara", resourceCulture);
        public static string EventCategoriesJson => ResourceManager.GetString("EventCategoriesJson", resourceCulture);
        public static string EventCitiesJson => ResourceManager.GetString("EventCitiesJson", resourceCulture);
        public static string Events => ResourceManager.GetString("Events", resourceCulture);
        public static string EventsFilter => ResourceManager.GetString("EventsFilter", resourceCulture);
        public static string Excellent => ResourceManager.GetString("Excellent", resourceCulture);
        public static string Favorites => ResourceManager.GetString("Favorites", resourceCulture);
        public static string Filter => ResourceManager.GetString("Filter", resourceCulture);
        public static string FilterError => ResourceManager.GetString("FilterError", resourceCulture);
        public static string FoodsFilter => ResourceManager.GetString("FoodsFilter", resourceCulture);
        public static string FreeMapsAndBrochures => ResourceManager.GetString("FreeMapsAndBrochures", resourceCulture);
        /// <summary>
        /// GenericException and NoInternetException are ordinary strings; reading them raises
        /// nothing.
        /// </summary>
        public static string GenericException => ResourceManager.GetString("GenericException", resourceCulture);
        public static string GettingAround => ResourceManager.GetString("GettingAround", resourceCulture);
        public static string HotelInformation => ResourceManager.GetString("HotelInformation", resourceCulture);
        public static string HowToGet => ResourceManager.GetString("HowToGet", resourceCulture);
        public static string Insurance => ResourceManager.GetString("Insurance", resourceCulture);
        public static string Map => ResourceManager.GetString("Map", resourceCulture);
        public static string MenuItemsJson => ResourceManager.GetString("MenuItemsJson", resourceCulture);
        /// <summary>
        /// MenuItemsJson, MenuItemsJsonKa and MenuItemsJsonRu are distinct keys, all read with the
        /// same Culture; picking among them by language is left to callers, and each can still fall
        /// back to its neutral value when a culture lacks it.
        /// </summary>
        public static string MenuItemsJsonKa => ResourceManager.GetString("MenuItemsJsonKa", resourceCulture);
        public static string MenuItemsJsonRu => ResourceManager.GetString("MenuItemsJsonRu", resourceCulture);
        public static string MobileApplications => ResourceManager.GetString("MobileApplications", resourceCulture);
        public static string MountainAdjara => ResourceManager.GetString("MountainAdjara", resourceCulture);
        public static string NearbyFoodPlaces => ResourceManager.GetString("NearbyFoodPlaces", resourceCulture);
        public static string NearToMe => ResourceManager.GetString("NearToMe", resourceCulture);
        public static string NoEventsFound => ResourceManager.GetString("NoEventsFound", resourceCulture);
        public static string NoInternetException => ResourceManager.GetString("NoInternetException", resourceCulture);
        public static string NotificationChoice => ResourceManager.GetString("NotificationChoice", resourceCulture);
        public static string OfficeAddress => ResourceManager.GetString("OfficeAddress", resourceCulture);
        public static string OtherFilter => ResourceManager.GetString("OtherFilter", resourceCulture);
        public static string OtherRegions => ResourceManager.GetString("OtherRegions", resourceCulture);
        public static string OtherServices => ResourceManager.GetString("OtherServices", resourceCulture);
        public static string Password => ResourceManager.GetString("Password", resourceCulture);
        public static string PhoneNumber => ResourceManager.GetString("PhoneNumber", resourceCulture);
        public static string PlaceFiltersGroup => ResourceManager.GetString("PlaceFiltersGroup", resourceCulture);
        public static string PlacesToGo => ResourceManager.GetString("PlacesToGo", resourceCulture);
        public static string Poor => ResourceManager.GetString("Poor", resourceCulture);
        /// <summary>
        /// PopularDestinations1 and PopularDestinations2 are two keys, not one value split by the
        /// property.
        /// </summary>
        public static string PopularDestinations1 => ResourceManager.GetString("PopularDestinations1", resourceCulture);
        public static string PopularDestinations2 => ResourceManager.GetString("PopularDestinations2", resourceCulture);
        public static string Reasons => ResourceManager.GetString("Reasons", resourceCulture);
        public static string ReasonsJson => ResourceManager.GetString("ReasonsJson", resourceCulture);
        /// <summary>
        /// ReEnteredPasswordError and ReEnterPassword differ by one letter; mixing them up reads
        /// the wrong text.
        /// </summary>
        public static string ReEnteredPasswordError => ResourceManager.GetString("ReEnteredPasswordError", resourceCulture);
        public static string ReEnterPassword => ResourceManager.GetString("ReEnterPassword", resourceCulture);
        public static string RegionFiltersGroup => ResourceManager.GetString("RegionFiltersGroup", resourceCulture);
        public static string Regions => ResourceManager.GetString("Regions", resourceCulture);
        public static string Search => ResourceManager.GetString("Search", resourceCulture);
        public static string SeasideAdjara => ResourceManager.GetString("SeasideAdjara", resourceCulture);
        public static string ShortEvents => ResourceManager.GetString("ShortEvents", resourceCulture);
        /// <summary>
        /// ShortPasswordError holds message text only; this class checks nothing about passwords.
        /// </summary>
        public static string ShortPasswordError => ResourceManager.GetString("ShortPasswordError", resourceCulture);
        public static string ShortToStay => ResourceManager.GetString("ShortToStay", resourceCulture);
        public static string SignOut => ResourceManager.GetString("SignOut", resourceCulture);
        public static string SortBy => ResourceManager.GetString("SortBy", resourceCulture);
        public static string StaticHowToGetDetails => ResourceManager.GetString("StaticHowToGetDetails", resourceCulture);
        public static string Terrible => ResourceManager.GetString("Terrible", resourceCulture);
        public static string ThisFieldIsRequired => ResourceManager.GetString("ThisFieldIsRequired", resourceCulture);
        /// <summary>
        /// Also lowercase, so the literal must keep its exact case.
        /// </summary>
        public static string tmpnewsjson => ResourceManager.GetString("tmpnewsjson", resourceCulture);
        public static string TopFacts => ResourceManager.GetString("TopFacts", resourceCulture);
        /// <summary>
        /// TopFactsEn, TopFactsGe and TopFactsRu work like the MenuItemsJson keys: one per
        /// language, each read with the current Culture, beside the plain TopFacts key.
        /// </summary>
        public static string TopFactsEn => ResourceManager.GetString("TopFactsEn", resourceCulture);
        public static string TopFactsGe => ResourceManager.GetString("TopFactsGe", resourceCulture);
        public static string TopFactsRu => ResourceManager.GetString("TopFactsRu", resourceCulture);
        public static string ToStay => ResourceManager.GetString("ToStay", resourceCulture);
        public static string ToStayFilter => ResourceManager.GetString("ToStayFilter", resourceCulture);
        public static string Tourism => ResourceManager.GetString("Tourism", resourceCulture);
        /// <summary>
        /// TourismHtml comes back as raw text; whatever markup it holds is not parsed here.
        /// </summary>
        public static string TourismHtml => ResourceManager.GetString("TourismHtml", resourceCulture);
        public static string TouristInformationsCentres => ResourceManager.GetString("TouristInformationsCentres", resourceCulture);
        public static string TypesOfTourism => ResourceManager.GetString("TypesOfTourism", resourceCulture);
        public static string UpcomingEvents => ResourceManager.GetString("UpcomingEvents", resourceCulture);
        public static string VeryGood => ResourceManager.GetString("VeryGood", resourceCulture);
        public static string VisaRegime => ResourceManager.GetString("VisaRegime", resourceCulture);
        public static string WeatherAndSeasonality => ResourceManager.GetString("WeatherAndSeasonality", resourceCulture);
        public static string WorldAboutUs => ResourceManager.GetString("WorldAboutUs", resourceCulture);
        /// <summary>
        /// Like every property here, this re-reads the resource on each access, so after a Culture
        /// change it returns the new language.
        /// </summary>
        public static string WorldAboutUsNotification => ResourceManager.GetString("WorldAboutUsNotification", resourceCulture);
    }
}
