// Stands in for Mono.Android's Android.OS, Android.Content.Res, Android.Util, Android.Net and Android.Locations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Android.Device;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }

    // Posts to the UI thread; a delayed post is queued when its time comes (it does not keep the phone busy).
    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        public Handler(Looper looper) { }

        public bool Post(Action action)
        {
            Phone.Ui.Post(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            var ui = Phone.Ui;
            Timer timer = null;
            timer = new Timer(_ => { timer.Dispose(); ui.Post(action); }, null, Math.Max(0, delayMillis), Timeout.Infinite);
            return true;
        }
    }

    public enum BuildVersionCodes { Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28 }

    public static class Build
    {
        public static class VERSION
        {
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
        internal int DensityDpi = 480;
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
        {
            ComplexUnitType.Dip => value * metrics.Density,
            ComplexUnitType.Sp => value * metrics.ScaledDensity,
            ComplexUnitType.Pt => value * metrics.DensityDpi / 72f,
            ComplexUnitType.In => value * metrics.DensityDpi,
            ComplexUnitType.Mm => value * metrics.DensityDpi / 25.4f,
            _ => value,
        };
    }

    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        string GetAttributeValue(string namespaceUri, string name);
    }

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

    // The phone's position comes from DEVICE_LOCATION="lat,lng"; unset, the GPS is off.
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        internal static Location Current
        {
            get
            {
                var v = Environment.GetEnvironmentVariable("DEVICE_LOCATION");
                var p = string.IsNullOrEmpty(v) ? null : v.Split(',');
                return p?.Length == 2 ? new Location
                {
                    Latitude = double.Parse(p[0], CultureInfo.InvariantCulture),
                    Longitude = double.Parse(p[1], CultureInfo.InvariantCulture),
                } : null;
            }
        }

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
