/*
 * Finds facilities within 5 km of a given facility that fall in the opposite category, as
 * classified by CheckIfHotel. GetNearbyFacilitiesAsync classifies the input, loads the whole
 * collection from the cached catalog service resolved through MPDCContainer, and keeps candidates
 * of the other category whose haversine distance is under 5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using System.Linq;
using Xamarin.Forms;
using MPDC.Container;
using DraviTix.Core.Abstractions.Services;


namespace DraviTix.Core.Services
{
	public class NearbyCatalogService : INearbyCatalogService
	{
		/// <summary>
		/// Returns null when the input has no coordinates, when its category is -1, or when
		/// anything inside the try block throws. The input itself cannot appear in the result,
		/// because results must have the other category.
		/// </summary>
		public async Task<IEnumerable<IFacility>> GetNearbyFacilitiesAsync(IFacility Facility)
		{
			if (Facility.Coordinates == null)
			{
				return null;
			}
			try {
			if (CheckIfHotel(Facility) == 1)
			{
			// Candidates without coordinates or filters are dropped before the category and
			// distance checks read them.
			var Facilities = (await MPDCContainer.Instance.Get<ICachedCatalogService>().GetFacilityCollectionAsync())
												 .ToList()
												 .Where(x => x.Coordinates != null && x.Filters != null)
												 .Where(x => CheckIfHotel(x) == 0)
												 .Where(x => CalculationByDistance(new Tuple<double, double>(x.Coordinates.Latitude, x.Coordinates.Longitude), new Tuple<double, double>(Facility.Coordinates.Latitude, Facility.Coordinates.Longitude)) < 5)
												 .ToList();

			return Facilities?.ToList();
			}
			if (CheckIfHotel(Facility) == 0)
			{
				var Facilities = (await MPDCContainer.Instance.Get<ICachedCatalogService>().GetFacilityCollectionAsync())
					.ToList()
					.Where(x => x.Filters != null)
						.Where(x => x.Coordinates != null)
						.Where(x => CheckIfHotel(x) == 1)
						.Where(x => CalculationByDistance(new Tuple<double, double>(x.Coordinates.Latitude, x.Coordinates.Longitude), new Tuple<double, double>(Facility.Coordinates.Latitude, Facility.Coordinates.Longitude)) < 5)
						.ToList();

				return Facilities?.ToList();
			}
			return null;
			}
			catch(Exception e)
			{
				return null;
			}
		}

		/// <summary>
		/// Haversine distance with radius 6371, so the result is in kilometres. Two points 0.045
		/// degrees of latitude apart on one meridian give dLat ≈ 0.000785 rad and about 5.004, just
		/// missing the &lt; 5 cut.
		/// </summary>
		double CalculationByDistance(Tuple<double, double> StartP, Tuple<double, double> EndP)
		{

			int Radius = 6371;
			double lat1 = StartP.Item1;
			double lat2 = EndP.Item1;
			double lon1 = StartP.Item2;
			double lon2 = EndP.Item2;
			double dLat = ToRadians(lat2 - lat1);
			double dLon = ToRadians(lon2 - lon1);
			double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
			double c = 2 * Math.Asin(Math.Sqrt(a));
			;
			return (Radius * c) / 1;
		}

		private double ToRadians(double val)
		{
			return (Math.PI / 180) * val;
		}
		public int CheckIfHotel(IFacility Facility)
			{
			if(Facility.Filters != null)
			{
				if (Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null)
				{
					// Only the first ISelectableFilterCategory filter counts. && binds tighter
					// than ||, so this reads as 23–27 or 30–32, which returns 0; ids 1–8 return 1,
					// and any other id, no category or null filters give -1.
					if (Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id >= 23 && Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id <= 27 || Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id >= 30 && Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id <= 32)
					{
						//დასვენების ადგილი
						return 0;
					}
					else if(Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id >= 1 && Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id <= 8)
					{
						//Hotel
						return 1;
					}
				}
			}
			return -1;
			}
	}
}
