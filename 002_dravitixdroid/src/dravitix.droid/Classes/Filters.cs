/*
 * Groups optional category, place and region ids with a nearby flag as filter criteria.
 */
namespace DraviTix.Droid
{
	class Filters
	{
		public int? CategoryID { get; set; }
		public int? PlaceID { get; set; }
		public int? RegionID { get; set; }
		public bool Nearby { get; set; }
	}
}
