/*
 * Loads a city catalog of facilities from remote endpoints, links each one to its place, region
 * and category filters and to locally stored favorite flags, and serves filtered views of it.
 * GetFacilityCollectionAsync is the hub: it fetches the catalog, the filter groups from
 * GetFiltersAsync and the favorites table in parallel, then turns each record's string fields into
 * a typed Facility. Each listing method calls it again, so every call fetches everything anew. A
 * listing method then keeps one slice, chosen by CheckIfHotel's reading of the third filter or by
 * the favorite flag, and narrows it by optional category, place and region ids. When a user
 * position is given, facilities with coordinates move to the front, nearest first. The only shared
 * state is a static flag that lets the shuffle run once per process.
 */
using DraviTix.Core.Abstractions.Services;
using Plugin.Geolocator.Abstractions;
using DraviTix.Core.Abstractions.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Clients;
using DraviTix.Core.Clients.Parameters;
using DraviTix.Core.Services.DTO;
using DraviTix.Core.Extensions;
using DraviTix.Core.Translations;
using DraviTix.Core.DB;
using DraviTix.Core.DB.Tables;
using DraviTix.Core.Models;
using System;
using ModernHttpClient;
using static Plugin.Geolocator.Abstractions.GeolocatorUtils;

namespace DraviTix.Core.Services
{
	public class CatalogService : ICatalogService
	{
		/// <summary>
		/// Static, so it is shared by every instance. It stays true until the first
		/// GetFacilityCollectionAsync call shuffles its result; later calls keep the server Order
		/// sequence.
		/// </summary>
		static bool _IsNotShuffled = true;

		/// <summary>
		/// Builds the full catalog: only active records are kept, sorted by their Order field. Each
		/// record becomes a Facility whose Filters list points at the shared filter objects. The
		/// result is returned together with the grouped filters.
		/// </summary>
		public async Task<IFacilityCollection> GetFacilityCollectionAsync()
		{
			DraviTixClient client = new DraviTixClient();

			Task<IEnumerable<IGroupedSelectableFilter>> groupedFiltersTask = GetFiltersAsync();
			Task<string> facilitiesJsonTask = client.GetDataAsync("all/catalog", new LanguageParameter());
			Task<IEnumerable<FavoriteTable>> favoritesTask = SQLiteClient.Instance.GetFavoritesAsync();

			// If any of the three requests fails, this await throws and no collection is built.
			// The awaits below only read results that are already complete.
			await Task.WhenAll(groupedFiltersTask, facilitiesJsonTask, favoritesTask);

			IEnumerable<IGroupedSelectableFilter> groupedFilters = await groupedFiltersTask;
			// Groups are picked by the translated titles that GetFiltersAsync assigned, so both
			// places must use the same Words values. These queries are lazy and are re-evaluated
			// for every facility lookup below.
			IEnumerable<ISelectableFilterCategory> categoryFilters = groupedFilters.Where(x => x.Title == Words.CategoryFiltersGroup).SelectMany(x => x.Filters).Cast<ISelectableFilterCategory>();
			IEnumerable<ISelectableFilter> placeFilters = groupedFilters.Where(x => x.Title == Words.PlaceFiltersGroup).SelectMany(x => x.Filters);
			IEnumerable<ISelectableFilter> regionFilters = groupedFilters.Where(x => x.Title == Words.RegionFiltersGroup).SelectMany(x => x.Filters);
			IEnumerable<FavoriteTable> favorites = await favoritesTask;

			CatalogDTO facilities = (await facilitiesJsonTask).JsonAs<CatalogDTO>();
			// The language code is built into each facility's Url, so links follow the current UI
			// language.
			string language = WordsOptions.Instance.CurrentLanguage.GetLanguageCode();

			List<Facility> result = facilities.Facilities.Where(x =>
															{
																int resultInt;
																// Active must parse as an integer, and any nonzero
																// value counts as active. For example, "1" and "2"
																// are kept, while "0", "" and "yes" are dropped.
																bool success = int.TryParse(x.Active, out resultInt);
																return success ? Convert.ToBoolean(resultInt) : false;
															})
																.OrderBy(x =>
																{
																	int resultInt;
																	// Records whose Order does not parse get
																	// int.MaxValue and sort last. OrderBy is stable, so
																	// ties keep the server sequence.
																	bool success = int.TryParse(x.Order, out resultInt);
																	return success ? resultInt : int.MaxValue;
																})
																.Select(x =>
																{
																	int placeId;
																	int regionId;

																	Facility facility = new Facility
																	{
																		Id = x.Id,
																		Title = x.Title,
																		ImageUrl = x.Image,
																		Phone = x.Phone,
																		Address = x.Address,
																		WebSite = x.Website,
																		Email = x.Email,
																		TripAdvisor = x.Tripadvisor,
																		Social = x.Social,
																		OtherServices = x.OtherServices,
																		Url = $"http://city-guide.example/{language}/catalog/{x.Slug}"
																	};

																	double lat;
																	// Both parts use the invariant culture, so "41.9"
																	// parses the same under any device locale.
																	// Coordinates are set only when both parts parse;
																	// otherwise they stay unset and distance sorting
																	// skips the facility.
																	bool validLat = double.TryParse(x.Coordinates.Lat, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out lat);

																	double lon;
																	bool validLon = double.TryParse(x.Coordinates.Lng, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out lon);

																	if (validLat && validLon)
																	{
																		facility.Coordinates = new Coordinates
																		{
																			Latitude = lat,
																			Longitude = lon,
																		};
																	}

																	bool isRecommended;
																	// bool.TryParse accepts only "true" or "false", in
																	// any letter case. A value such as "1" fails and
																	// leaves the flag false.
																	bool.TryParse(x.Recommended, out isRecommended);
																	facility.IsRecommended = isRecommended;

																	// The price is parsed with the invariant culture, so
																	// "12.50" becomes 12.5. A missing or unparsable
																	// price becomes null rather than zero.
																	double? price = double.TryParse(x.Price, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double resultPrice) ? (double?)resultPrice : null;

																	facility.Price = price;

																	// Filters are added in a fixed order: place, then
																	// region, then categories. CheckIfHotel reads
																	// position 2, which holds the first category only
																	// when both the place and region ids parsed.
																	List<IFilter> filters = new List<IFilter>();

																	if (int.TryParse(x.PlaceId, out placeId))
																	{
																		// FirstOrDefault yields null when no filter has that
																		// id, and the null is still added. The later type
																		// checks with "is" are false for null, so those
																		// entries are skipped.
																		filters.Add(placeFilters.FirstOrDefault(y => y.Id == placeId));
																	}

																	if (int.TryParse(x.RegionId, out regionId))
																	{
																		filters.Add(regionFilters.FirstOrDefault(y => y.Id == regionId));
																	}

																	foreach (CategoryFacility item in x.Categories)
																	{
																		filters.Add(categoryFilters.FirstOrDefault(y => y.Id == item.Id));
																	}

																	// Uses the first favorites row for this facility id;
																	// with no row, the facility is not a favorite.
																	facility.IsFavorite = favorites.FirstOrDefault(y => y.FacilityId == x.Id)?.IsFavorite ?? false;
																	facility.Filters = filters;

																	return facility;
																}).ToList();
			// Runs only on the first call in the process. Every later call returns the catalog in
			// sorted order without shuffling.
			if (_IsNotShuffled)
			{
				result.ShuffleCollection();
				_IsNotShuffled = false;
			}

			return new FacilityCollection(result, groupedFilters);
		}

		/// <summary>
		/// Fetches the combined places and regions list for the current language. It is requested
		/// once per call, so GetFiltersAsync triggers this request twice.
		/// </summary>
		public async Task<FacilityFilterDTO> GetFilterDTOAsync()
		{
			DraviTixClient client = new DraviTixClient();

			string jsonResult = await client.GetDataAsync("catalog/places-regions", new LanguageParameter());

			return jsonResult.JsonAs<FacilityFilterDTO>();
		}

		public async Task<IEnumerable<ISelectableFilterCategory>> GetCategoryFiltersAsync()
		{
			DraviTixClient client = new DraviTixClient();

			string jsonResult = await client.GetDataAsync("catalog/categories", new LanguageParameter());

			FacilityFilterCategoryDTO filters = jsonResult.JsonAs<FacilityFilterCategoryDTO>();

			return filters.Categories.Select(x =>
			{
				// When Order does not parse, TryParse leaves result at 0, so that category sorts
				// as order 0.
				int.TryParse(x.Order, out int result);

				return new SelectableFilterCategory
				{
					Id = x.Id,
					Title = x.Title,
					ImageUrl = x.Img,
					Summary = x.Summary,
					Order = result
				};
			}).ToList();
		}

		public async Task<IEnumerable<ISelectableFilterPlace>> GetPlaceFiltersAsync()
		{
			// Maps each place record to a selectable filter with its id, title and image.
			FacilityFilterDTO filters = await GetFilterDTOAsync();

			return filters.Places.Select(x => new SelectableFilterPlace
			{
				Id = x.Id,
				Title = x.Title,
				ImageUrl = x.Image
			}).ToList();
		}

		public async Task<IEnumerable<ISelectableFilterRegion>> GetRegionFiltersAsync()
		{
			// Same mapping as the place filters, applied to the regions list of the same response.
			FacilityFilterDTO filters = await GetFilterDTOAsync();

			return filters.Regions.Select(x => new SelectableFilterRegion
			{
				Id = x.Id,
				Title = x.Title,
				ImageUrl = x.Image
			}).ToList();
		}

		/// <summary>
		/// Runs the three filter loads in parallel and returns them as three groups in a fixed
		/// order: categories, places, regions. GetFacilityCollectionAsync finds the groups by these
		/// exact titles.
		/// </summary>
		public async Task<IEnumerable<IGroupedSelectableFilter>> GetFiltersAsync()
		{
			Task<IEnumerable<ISelectableFilterCategory>> categoryFilterTask = GetCategoryFiltersAsync();
			Task<IEnumerable<ISelectableFilterPlace>> placeFilterTask = GetPlaceFiltersAsync();
			Task<IEnumerable<ISelectableFilterRegion>> regionFilterTask = GetRegionFiltersAsync();

			await Task.WhenAll(categoryFilterTask, placeFilterTask, regionFilterTask);

			return new List<IGroupedSelectableFilter>
			{
				new GroupedSelectableFilter() { Title = Words.CategoryFiltersGroup, Filters = await categoryFilterTask },
				new GroupedSelectableFilter() { Title = Words.PlaceFiltersGroup, Filters = await placeFilterTask },
				new GroupedSelectableFilter() { Title = Words.RegionFiltersGroup, Filters = await regionFilterTask }
			};
		}

		/// <summary>
		/// Loads the whole catalog just to read its category filters, then keeps ids 1 to 8, the
		/// same range CheckIfHotel treats as stays.
		/// </summary>
		public async Task<IEnumerable<ISelectableFilterCategory>> GetToStayCategoryFiltersAsync()
		{
			IFacilityCollection facilityCollection = await GetFacilityCollectionAsync();

			IEnumerable<ISelectableFilterCategory> filters = facilityCollection.GetCategoryFilters();

			return filters.Where(x => x.Id >= 1 && x.Id <= 8);
		}

		public async Task<IEnumerable<ISelectableFilterCategory>> GetFoodCategoryFiltersAsync()
		{
			IFacilityCollection facilityCollection = await GetFacilityCollectionAsync();

			IEnumerable<ISelectableFilterCategory> filters = facilityCollection.GetCategoryFilters();

			// Keeps ids 23 to 27 and 30 to 32, matching the food ranges in CheckIfHotel.
			return filters.Where(X => (X.Id >= 23 && X.Id <= 27) || (X.Id >= 30 && X.Id <= 32));
		}

		public async Task<IEnumerable<ISelectableFilterCategory>> GetOtherCategoryFiltersAsync()
		{
			IFacilityCollection facilityCollection = await GetFacilityCollectionAsync();

			IEnumerable<ISelectableFilterCategory> filters = facilityCollection.GetCategoryFilters();

			// Keeps ids 9 to 22, 28 to 29 and above 32, which are the positive ids not covered by
			// the stay and food lists. Ids of zero or below fall in none of the three lists.
			return filters.Where(x => (x.Id > 8 && x.Id < 23) || (x.Id > 27 && x.Id < 30) || x.Id > 32);
		}

		/// <summary>
		/// Lists stays, narrowed by any ids that are given and sorted by distance when a position
		/// is given. Each id filter applies only when it is non-null, and the filters combine with
		/// AND.
		/// </summary>
		public async Task<IFacilityCollection> GetToStays(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null)
		{
			IFacilityCollection facilityCollection = await GetFacilityCollectionAsync();

			// Keeps facilities that CheckIfHotel classifies as 1, meaning the third filter's id is
			// between 1 and 8.
			List<IFacility> result = facilityCollection.Where(x => x.Filters != null && CheckIfHotel(x) == 1).ToList();

			if (CategoryID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null)
					{
						// Matches any category the facility has, not just the first, so a facility
						// with categories 3 and 5 passes for CategoryID 5.
						return x.Filters.Any(u => u is ISelectableFilterCategory && u.Id == CategoryID) &&
							CategoryID != null;
					}
					return false;
				}).ToList();
			}

			if (PlaceID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace) != null)
					{
						// Only the first place filter is compared. Facilities without a place
						// filter are dropped whenever PlaceID is given.
						return x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace).Id == PlaceID &&
							PlaceID != null;
					}
					return false;
				}).ToList();
			}

			if (RegionID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion) != null)
					{
						return x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion).Id == RegionID &&
							RegionID != null;
					}
					return false;
				}).ToList();
			}

			if (UserLoc != null)
			{
				// Facilities without coordinates are removed and later stay behind the sorted
				// ones, in their previous order.
				List<IFacility> clone = result.Where(x => x.Coordinates != null)?.ToList();
				if (clone?.Count > 0)
				{
					result.RemoveAll(x => x.Coordinates != null);
					for (int i = 0; i < clone.Count; i++)
					{
						for (int j = i + 1; j < clone.Count; j++)
						{
							// After the inner loop, position i holds the nearest of the remaining
							// items. For example, distances 5, 2, 3 become 2, 5, 3, then 2, 3, 5.
							// Both distances are recomputed in miles at every comparison.
							double distance1 = UserLoc.CalculateDistance(new Position(clone[i].Coordinates.Latitude, clone[i].Coordinates.Longitude), DistanceUnits.Miles);
							double distance2 = UserLoc.CalculateDistance(new Position(clone[j].Coordinates.Latitude, clone[j].Coordinates.Longitude), DistanceUnits.Miles);
							if (distance1 > distance2)
							{
								IFacility temp = clone[i];
								clone[i] = clone[j];
								clone[j] = temp;
							}
						}
					}
					// Puts the distance-sorted facilities back at the front, ahead of those that
					// have no coordinates.
					result.InsertRange(0, clone);
				}
			}
			return new FacilityCollection(result);
		}

		/// <summary>
		/// Same steps as GetToStays, but keeps facilities that CheckIfHotel classifies as 0,
		/// meaning the third filter's id is in the food ranges.
		/// </summary>
		public async Task<IFacilityCollection> GetFoodPlaces(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null)
		{
			IFacilityCollection facilityCollection = await GetFacilityCollectionAsync();

			List<IFacility> result = facilityCollection.Where(x => x.Filters != null && CheckIfHotel(x) == 0).ToList();

			if (CategoryID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null)
					{
						 return x.Filters.Any(u => u is ISelectableFilterCategory && u.Id == CategoryID) &&
							CategoryID != null;
					}
					return false;
				}).ToList();
			}

			if (PlaceID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace) != null)
					{
						return x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace).Id == PlaceID &&
							PlaceID != null;
					}
					return false;
				}).ToList();
			}

			if (RegionID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion) != null)
					{
						return x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion).Id == RegionID &&
							RegionID != null;
					}
					return false;
				}).ToList();
			}

			if (UserLoc != null)
			{
				List<IFacility> clone = result.Where(x => x.Coordinates != null)?.ToList();
				if (clone?.Count > 0)
				{
					result.RemoveAll(x => x.Coordinates != null);
					for (int i = 0; i < clone.Count; i++)
					{
						for (int j = i + 1; j < clone.Count; j++)
						{
							double distance1 = UserLoc.CalculateDistance(new Position(clone[i].Coordinates.Latitude, clone[i].Coordinates.Longitude), DistanceUnits.Miles);
							double distance2 = UserLoc.CalculateDistance(new Position(clone[j].Coordinates.Latitude, clone[j].Coordinates.Longitude), DistanceUnits.Miles);
							if (distance1 > distance2)
							{
								IFacility temp = clone[i];
								clone[i] = clone[j];
								clone[j] = temp;
							}
						}
					}
					result.InsertRange(0, clone);
				}
			}
			return new FacilityCollection(result);
		}

		/// <summary>
		/// Same steps, but keeps class -1. This also covers facilities with fewer than three
		/// filters or with a null third entry.
		/// </summary>
		public async Task<IFacilityCollection> GetOtherPlaces(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null)
		{
			IFacilityCollection facilityCollection = await GetFacilityCollectionAsync();

			List<IFacility> result = facilityCollection.Where(x => x.Filters != null && CheckIfHotel(x) == -1).ToList();

			if (CategoryID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null)
					{
						return x.Filters.Any(u => u is ISelectableFilterCategory && u.Id == CategoryID) &&
							CategoryID != null;
					}
					return false;
				}).ToList();
			}

			if (PlaceID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace) != null)
					{
						return x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace).Id == PlaceID &&
							PlaceID != null;
					}
					return false;
				}).ToList();
			}

			if (RegionID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion) != null)
					{
						return x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion).Id == RegionID &&
							RegionID != null;
					}
					return false;
				}).ToList();
			}

			if (UserLoc != null)
			{
				List<IFacility> clone = result.Where(x => x.Coordinates != null)?.ToList();
				if (clone?.Count > 0)
				{
					result.RemoveAll(x => x.Coordinates != null);
					for (int i = 0; i < clone.Count; i++)
					{
						for (int j = i + 1; j < clone.Count; j++)
						{
							double distance1 = UserLoc.CalculateDistance(new Position(clone[i].Coordinates.Latitude, clone[i].Coordinates.Longitude), DistanceUnits.Miles);
							double distance2 = UserLoc.CalculateDistance(new Position(clone[j].Coordinates.Latitude, clone[j].Coordinates.Longitude), DistanceUnits.Miles);
							if (distance1 > distance2)
							{
								IFacility temp = clone[i];
								clone[i] = clone[j];
								clone[j] = temp;
							}
						}
					}
					result.InsertRange(0, clone);
				}
			}
			return new FacilityCollection(result);
		}

		/// <summary>
		/// Classifies a facility by the id of its third filter. It returns 0 for food ids, 1 for
		/// stay ids, 2 for id 48, and -1 otherwise or when there is no usable third entry. For
		/// example, ids 25 and 31 give 0, 4 gives 1, and 28 gives -1.
		/// </summary>
		private int CheckIfHotel(IFacility Facility)
		{
			// The count check comes before ElementAt(2), so ElementAt never runs past the end of
			// the list. The null check covers entries whose id had no matching filter.
			if (Facility.Filters != null && Facility.Filters.Count() >= 3 && Facility.Filters.ElementAt(2) != null)
			{
				switch (Facility.Filters.ElementAt(2).Id)
				{
					case var foodId when (foodId >= 23 && foodId <= 27) || (foodId >= 30 && foodId <= 32):
						{
							return 0;
						}
					case var stayId when stayId >= 1 && stayId <= 8:
						{
							return 1;
						}
					// Id 48 lies outside both ranges above, so it reaches this case and marks
					// tours and routes.
					case 48:
						{
							return 2;
						}

					default:
						{
							return -1;
						}
				}
			}
			return -1;
		}

		/// <summary>
		/// Starts only from facilities that have coordinates, so with a user position the whole
		/// result is distance-sorted. It applies the same id filters as the listing methods.
		/// </summary>
		public async Task<IFacilityCollection> GetFiltersForMap(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null)
		{
			IFacilityCollection facilityCollection = await GetFacilityCollectionAsync();

			List<IFacility> result = facilityCollection.Where(x => x.Coordinates != null).ToList();

			if (CategoryID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null)
					{
						return x.Filters.Any(u => u is ISelectableFilterCategory && u.Id == CategoryID) &&
							CategoryID != null;
					}
					return false;
				}).ToList();
			}

			if (PlaceID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace) != null)
					{
						return x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace).Id == PlaceID &&
							PlaceID != null;
					}
					return false;
				}).ToList();
			}

			if (RegionID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion) != null)
					{
						return x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion).Id == RegionID &&
							RegionID != null;
					}
					return false;
				}).ToList();
			}

			if (UserLoc != null)
			{
				List<IFacility> clone = result.Where(x => x.Coordinates != null)?.ToList();
				if (clone?.Count > 0)
				{
					result.RemoveAll(x => x.Coordinates != null);
					for (int i = 0; i < clone.Count; i++)
					{
						for (int j = i + 1; j < clone.Count; j++)
						{
							double distance1 = UserLoc.CalculateDistance(new Position(clone[i].Coordinates.Latitude, clone[i].Coordinates.Longitude), DistanceUnits.Miles);
							double distance2 = UserLoc.CalculateDistance(new Position(clone[j].Coordinates.Latitude, clone[j].Coordinates.Longitude), DistanceUnits.Miles);
							if (distance1 > distance2)
							{
								IFacility temp = clone[i];
								clone[i] = clone[j];
								clone[j] = temp;
							}
						}
					}
					result.InsertRange(0, clone);
				}
			}
			// Fetches the filter groups again so the map view can offer them; this is a second set
			// of requests on top of the catalog load.
			return new FacilityCollection(result, await GetFiltersAsync());
		}

		public async Task<IFacilityCollection> GetFavorites(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null)
		{
			IFacilityCollection facilityCollection = await GetFacilityCollectionAsync();

			// Keeps facilities whose favorite flag was set from the local favorites table during
			// the catalog build.
			List<IFacility> result = facilityCollection.Where(x => x.Filters != null && x.IsFavorite).ToList();

			if (CategoryID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null)
					{
						return x.Filters.Any(u => u is ISelectableFilterCategory && u.Id == CategoryID) &&
							CategoryID != null;
					}
					return false;
				}).ToList();
			}

			if (PlaceID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace) != null)
					{
						return x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace).Id == PlaceID &&
							PlaceID != null;
					}
					return false;
				}).ToList();
			}

			if (RegionID != null)
			{
				result = result.Where(x =>
				{
					if (x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion) != null)
					{
						return x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion).Id == RegionID &&
							RegionID != null;
					}
					return false;
				}).ToList();
			}

			if (UserLoc != null)
			{
				List<IFacility> clone = result.Where(x => x.Coordinates != null)?.ToList();
				if (clone?.Count > 0)
				{
					result.RemoveAll(x => x.Coordinates != null);
					for (int i = 0; i < clone.Count; i++)
					{
						for (int j = i + 1; j < clone.Count; j++)
						{
							double distance1 = UserLoc.CalculateDistance(new Position(clone[i].Coordinates.Latitude, clone[i].Coordinates.Longitude), DistanceUnits.Miles);
							double distance2 = UserLoc.CalculateDistance(new Position(clone[j].Coordinates.Latitude, clone[j].Coordinates.Longitude), DistanceUnits.Miles);
							if (distance1 > distance2)
							{
								IFacility temp = clone[i];
								clone[i] = clone[j];
								clone[j] = temp;
							}
						}
					}
					result.InsertRange(0, clone);
				}
			}
			// Like the map view, returns a freshly fetched set of filter groups with the
			// favorites.
			return new FacilityCollection(result, await GetFiltersAsync());
		}

		public async Task<IFacilityCollection> GetToursAndRoutesAsync()
		{
			IFacilityCollection facilityCollection = await GetFacilityCollectionAsync();

			// Keeps only facilities whose third filter id is 48 (class 2), with no id or distance
			// filtering.
			List<IFacility> result =  facilityCollection.Where(x => x.Filters != null && CheckIfHotel(x) == 2).ToList();

			return new FacilityCollection(result, await GetFiltersAsync());
		}
	}
}
