// Stands in for Mono.Android's Android.OS, Android.Content.Res, Android.Util, Android.Net, Android.Locations and Android.Provider.
using System;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public enum BuildVersionCodes { N = 24, OMr1 = 27 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at API 27 here, whatever the caller expects; on a device this is that device's
            /// API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.OMr1;
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}

namespace Android.Util
{
    // The stand-in phone's screen: 1080 x 1920 pixels at density 3 (360 x 640 dp).
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public float Density { get; set; } = 3f;
        internal float ScaledDensity = 3f;
    }

    public enum ComplexUnitType { Dip = 1, Sp = 2 }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
            => value * (unit == ComplexUnitType.Dip ? metrics.Density : metrics.ScaledDensity);
    }

    // The inflater hands views no attributes (nothing reads them).
    public interface IAttributeSet : Android.Runtime.IJavaObject { }

}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) => this.text = text;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Scheme
        {
            get
            {
                var i = text.IndexOf(':');
                return i > 0 && text.IndexOf('/') is var s && (s < 0 || s > i) ? text.Substring(0, i) : null;
            }
        }
        public override string ToString() => text;
    }
}

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    // The phone's position is the one the Geolocator stand-in reads from DEVICE_LOCATION="lat,lng"; unset, the GPS is off.
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        internal static Location Current => Plugin.Geolocator.CrossGeolocator.Current.GetPositionAsync().Result is Plugin.Geolocator.Abstractions.Position p
            ? new Location { Latitude = p.Latitude, Longitude = p.Longitude } : null;

        /// <summary>
        /// The provider argument is ignored: every name gives true exactly when a phone position is
        /// set; the library answers for the named provider.
        /// </summary>
        public bool IsProviderEnabled(string provider) => Current != null;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
    }
}
