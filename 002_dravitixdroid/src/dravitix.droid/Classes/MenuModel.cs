/*
 * Builds the app's navigation menu as a two-level tree of MenuModel entries. GetMenus creates a
 * new list on every call. It reads display names from Words and puts the current language code
 * from WordsOptions into each web address, so the result reflects the language active when it is
 * called. A top-level entry either carries SubMenus or stands alone, and each child records its
 * parent's display name in ParentName. Tag constants identify entries apart from their translated
 * Name.
 */
using DraviTix.Core.Extensions;
using DraviTix.Core.Translations;
using System;
using System.Collections.Generic;

namespace DraviTix.Droid
{
	/// <summary>
	/// One menu entry. The same type serves both top-level items and their children, and properties
	/// that are not set keep their defaults.
	/// </summary>
	public sealed class MenuModel
	{
		/// <summary>
		/// Tag values identify entries whatever the current language is. Most are camel-case keys,
		/// but a few (Tourism, Events, To Stay) are plain words, so code cannot assume every Tag
		/// has one format.
		/// </summary>
		public const string DiscoverAdjaraMenuItem = "discoverAdjaraTag";
		public const string MyAccountMenuItem = "myAccountTag";
		public const string PlacesToGoMenuItem = "placesToGoTag";
		public const string PlanYourTripMenuItem = "planYourTripTag";
		public const string OtherServicesMenuItem = "OtherServicesTag";
		public const string AboutAdjaraTag = "aboutAdjaraTag";
		public const string TypesOfTourismTag = "Tourism";
		public const string WeatherAndSeasonalityTag = "weatherAndSeasonalityTag";
		public const string VisaRegimeTag = "visaRegimeTag";
		public const string MountainAdjaraTag = "mountainAdjaraTag";
		public const string OtherRegionsTag = "otherRegionsTag";
		public const string HowToGetTag = "howToGetTag";
		public const string Insurnce = "insuranceTag";
		public const string CommunicationAndMoneyTag = "communicationAndMoneyTag";
		public const string GettingAroundTag = "gettingAroundTag";
		public const string TouristInformationCentreTag = "touristInformationCentreTag";
		public const string FreeMapsAndBrochuresTag = "freeMapsAndBrochuresTag";
		public const string MobileApplicationsTag = "mobileApplicationsTag";
		public const string BelretorDiscountCardTag = "belretorDiscountCardTag";
		public const string BelretorTag = "belretorTag";
		public const string SeasideAdjaraTag = "seasideAdjaraTag";
		public const string TopFactsTag = "TopFactsTag";
		public const string EventsTag = "Events";
		public const string TostayTag = "To Stay";
		public const string ContactTag = "ContactTag";

		public String Tag { get; set; }
		/// <summary>
		/// Holds the translated Name of the parent entry and is set only on children, so top-level
		/// entries leave it null.
		/// </summary>
		public String ParentName { get; set; }
		public String Name { get; set; }
		/// <summary>
		/// Null for entries that GetMenus gives no address, such as TopFacts, AboutAdjara,
		/// TypesOfTourism, HowToGet and every top-level item.
		/// </summary>
		public String Url { get; set; }
		/// <summary>
		/// False unless it is set. Every top-level entry leaves it false, and among the children
		/// only TopFacts and TypesOfTourism are false.
		/// </summary>
		public bool SearchEligible { get; set; }
		/// <summary>
		/// Null for leaf entries; only the DiscoverAdjara, PlacesToGo and OtherServices entries get
		/// child lists.
		/// </summary>
		public IList<MenuModel> SubMenus { get; set; }

		/// <summary>
		/// Returns six top-level entries in display order: DiscoverAdjara (4 children), PlacesToGo
		/// (4), Events, ToStay, OtherServices (9) and Contact. Each web address is the same base,
		/// then the code returned by GetLanguageCode for WordsOptions.Instance.CurrentLanguage,
		/// then a page path. The language segment of every address therefore changes with the
		/// language active at call time.
		/// </summary>
		public static IList<MenuModel> GetMenus()
		{
			List<MenuModel> final = new List<MenuModel>();
			final.Add(new MenuModel
			{
				Tag = DiscoverAdjaraMenuItem,
				Name = Words.DiscoverAdjara,
				SubMenus = new List<MenuModel>
					{
						new MenuModel{ Tag = TopFactsTag, Name = Words.TopFacts, ParentName = Words.DiscoverAdjara , SearchEligible = false},
						new MenuModel { Tag = AboutAdjaraTag, Name = Words.AboutAdjara, ParentName = Words.DiscoverAdjara, SearchEligible = true },
						new MenuModel{Tag = TypesOfTourismTag, Name = Words.TypesOfTourism,   ParentName = Words.DiscoverAdjara},
						new MenuModel
						{
							Tag = WeatherAndSeasonalityTag,
							Name = Words.WeatherAndSeasonality,
							ParentName = Words.DiscoverAdjara,
							Url = "http://visitor-guide.example/" +(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+ "/weather-and-seasonality",
							SearchEligible = true,
						}
					}
			});

			// Every child under this entry has an address and is search-eligible.
			final.Add(new MenuModel
			{
				Tag = PlacesToGoMenuItem,
				Name = Words.PlacesToGo,
				SubMenus = new List<MenuModel>
					{
						new MenuModel{ Name = Words.Belretor ,ParentName = Words.PlacesToGo, Tag = BelretorTag, Url = "http://visitor-guide.example/" +(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+ "/10-reasons/belretor", SearchEligible = true},
						new MenuModel{ Name = Words.SeasideAdjara ,ParentName = Words.PlacesToGo, Tag = SeasideAdjaraTag, Url = "http://visitor-guide.example/" +(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+ "/seaside-adjara", SearchEligible = true},
						new MenuModel{ Name = Words.MountainAdjara , ParentName = Words.PlacesToGo, Tag = MountainAdjaraTag, Url ="http://visitor-guide.example/" +(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+  "/10-reasons/diversity-of-nature", SearchEligible = true},
						new MenuModel{ Name = Words.OtherRegions ,ParentName = Words.PlacesToGo, Tag = OtherRegionsTag, Url = "http://visitor-guide.example/" +(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+ "/other-regions", SearchEligible = true},
					}
			});

			final.Add(new MenuModel { Tag = EventsTag, Name = Words.Events, SearchEligible = false });
			final.Add(new MenuModel { Tag = TostayTag, Name = Words.ToStay, SearchEligible = false });

			// This entry is built in two steps, with SubMenus assigned after the entry is created,
			// which gives the same shape as the inline initialisers above.
			MenuModel obj = new MenuModel { Tag = OtherServicesMenuItem, Name = Words.OtherServices };
			obj.SubMenus = new List<MenuModel>
					{
						new MenuModel { Name = Words.VisaRegime, ParentName = Words.OtherServices, Tag = VisaRegimeTag, Url = "http://visitor-guide.example/"+(WordsOptions.Instance.CurrentLanguage).GetLanguageCode() + "/739-savizo-rejimi", SearchEligible = true},
						new MenuModel{ Name = Words.HowToGet,ParentName = Words.OtherServices,  Tag = HowToGetTag , SearchEligible = true},
						new MenuModel{ Name = Words.Insurance, ParentName = Words.OtherServices, Tag = Insurnce, Url = "http://visitor-guide.example/" +(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+ "/dazrveva", SearchEligible = true},
						new MenuModel{ Name = Words.CommunicationAndMoney,ParentName = Words.OtherServices, Tag = CommunicationAndMoneyTag, Url = "http://visitor-guide.example/"+(WordsOptions.Instance.CurrentLanguage).GetLanguageCode() + "/286-komunikacia-da-fuli", SearchEligible = true},
						new MenuModel{ Name = Words.GettingAround, ParentName = Words.OtherServices, Tag = GettingAroundTag, Url = "http://visitor-guide.example/" +(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+ "/gadaadgileba-regionis-signit", SearchEligible = true},
						new MenuModel{ Name = Words.TouristInformationsCentres, ParentName = Words.OtherServices, Tag = TouristInformationCentreTag, Url="http://visitor-guide.example/"+(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+ "/turistuli-sainformacio-centrebi", SearchEligible = true},
						new MenuModel{ Name = Words.FreeMapsAndBrochures,  ParentName = Words.OtherServices,  Tag = FreeMapsAndBrochuresTag, Url="http://visitor-guide.example/" +(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+ "/free-maps-and-brochures", SearchEligible = true},
						new MenuModel{ Name = Words.MobileApplications,  ParentName = Words.OtherServices,  Tag = MobileApplicationsTag , Url="http://visitor-guide.example/" +(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+ "/mobile-applications", SearchEligible = true},
						new MenuModel{ Name = Words.BelretorDiscountCard,  ParentName = Words.OtherServices,  Tag = BelretorDiscountCardTag, Url="http://visitor-guide.example/" +(WordsOptions.Instance.CurrentLanguage).GetLanguageCode()+ "/belretor-card", SearchEligible = true}
					};
			// OtherServices is added fifth and Contact last, which fixes their positions in the
			// returned order.
			final.Add(obj);
			final.Add(new MenuModel { Tag = ContactTag, Name = Words.Contact, SearchEligible = false });
			return final;
		}
	}
}
