/*
 * Mutable pair of doubles for a latitude and a longitude.
 */
namespace DraviTix.Core.Models
{
    public class Coordinates
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
