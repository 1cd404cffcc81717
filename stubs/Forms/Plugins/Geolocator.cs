// Stands in for Plugin.Geolocator (Xam.Plugin.Geolocator): the phone's position from the device setting DEVICE_LOCATION.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Plugin.Geolocator.Abstractions
{
    /// <summary>
    /// Only latitude and longitude here; the plugin's Position also carries accuracy, altitude,
    /// heading, speed and timestamp.
    /// </summary>
    public class Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface IGeolocator
    {
        /// <summary>
        /// This takes no timeout, cancellation or heading arguments, which the plugin's
        /// GetPositionAsync accepts.
        /// </summary>
        Task<Position> GetPositionAsync();
    }

    public static class GeolocatorUtils
    {
        public enum DistanceUnits
        {
            Kilometers,
            Miles
        }

        const double EarthRadiusKm = 6371.0;
        const double KmPerMile = 1.609344;

        // Great-circle (haversine) distance between two positions.
        public static double CalculateDistance(this Position start, Position end, DistanceUnits units = DistanceUnits.Kilometers)
        {
            double dLat = ToRadians(end.Latitude - start.Latitude);
            double dLng = ToRadians(end.Longitude - start.Longitude);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(ToRadians(start.Latitude)) * Math.Cos(ToRadians(end.Latitude)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            double km = 2 * EarthRadiusKm * Math.Asin(Math.Min(1, Math.Sqrt(a)));
            return units == DistanceUnits.Kilometers ? km : km / KmPerMile;
        }

        static double ToRadians(double degrees) => degrees * Math.PI / 180;
    }
}

namespace Plugin.Geolocator
{
    using Plugin.Geolocator.Abstractions;

    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new DeviceGeolocator();

        class DeviceGeolocator : IGeolocator
        {
            // DEVICE_LOCATION="lat,lng"; unset means no location: null.
            public Task<Position> GetPositionAsync()
            {
                string value = Environment.GetEnvironmentVariable("DEVICE_LOCATION");
                string[] parts = value?.Split(',');
                if (parts == null || parts.Length != 2)
                    return Task.FromResult<Position>(null);
                return Task.FromResult(new Position(
                    double.Parse(parts[0], CultureInfo.InvariantCulture),
                    double.Parse(parts[1], CultureInfo.InvariantCulture)));
            }
        }
    }
}
