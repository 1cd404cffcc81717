// Stands in for Google Play services location and common APIs: the API client, location settings checks and fused location updates from DEVICE_LOCATION.
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Device;
using Android.Gms.Common.Apis;
using Android.Runtime;
using LocationManager = Android.Locations.LocationManager;

namespace Android.Gms.Common.Apis
{
    public sealed class Api : Java.Lang.Object
    {
        internal Api(string name) => Name = name;
        internal string Name { get; }
    }

    public class GoogleApiClient : Java.Lang.Object
    {
        internal bool Connected;

        public void Connect() => Connected = true;

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
            public Builder AddApi(Api api) => this;
            public GoogleApiClient Build() => new GoogleApiClient();
        }
    }

    public static class CommonStatusCodes
    {
        public const int Success = 0;
        public const int ResolutionRequired = 6;
    }

    public sealed class Statuses : Java.Lang.Object
    {
        internal Statuses(int statusCode) => StatusCode = statusCode;

        public int StatusCode { get; }

        // The system dialog that asks to turn location on: handed to another app, which comes back without a result.
        public void StartResolutionForResult(Android.App.Activity activity, int requestCode)
            => activity.StartActivityForResult(new Intent("com.google.android.gms.location.settings.CHECK_SETTINGS"), requestCode);
    }
}

namespace Android.Gms.Common
{
    static class Imported { }
}

namespace Android.Gms.Location.Places
{
    static class Imported { }
}

namespace Android.Gms.Location
{
    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Android.Locations.Location location);
    }

    public sealed class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;

        internal int Priority;
        internal long Interval, FastestInterval;

        public static LocationRequest Create() => new LocationRequest();

        public LocationRequest SetPriority(int priority)
        {
            Priority = priority;
            return this;
        }

        public LocationRequest SetInterval(long millis)
        {
            Interval = millis;
            return this;
        }

        public LocationRequest SetFastestInterval(long millis)
        {
            FastestInterval = millis;
            return this;
        }
    }

    public sealed class LocationSettingsRequest : Java.Lang.Object
    {
        public sealed class Builder : Java.Lang.Object
        {
            public Builder AddLocationRequest(LocationRequest request) => this;
            public Builder SetAlwaysShow(bool show) => this;
            public LocationSettingsRequest Build() => new LocationSettingsRequest();
        }
    }

    public static class LocationSettingsStatusCodes
    {
        public const int Success = CommonStatusCodes.Success;
        public const int ResolutionRequired = CommonStatusCodes.ResolutionRequired;
    }

    public sealed class LocationSettingsResult : Java.Lang.Object
    {
        internal LocationSettingsResult(Statuses status) => Status = status;
        public Statuses Status { get; }
    }

    public static class LocationServices
    {
        public static readonly Api API = new Api("LocationServices.API");
        public static SettingsApi SettingsApi { get; } = new SettingsApi();
        public static FusedLocationProviderApi FusedLocationApi { get; } = new FusedLocationProviderApi();
    }

    // Location is on when the phone has a position (DEVICE_LOCATION); otherwise turning it on needs the user.
    public sealed class SettingsApi : Java.Lang.Object
    {
        public Task<LocationSettingsResult> CheckLocationSettingsAsync(GoogleApiClient client, LocationSettingsRequest locationSettingsRequest)
        {
            if (client == null) throw new ArgumentNullException(nameof(client), "GoogleApiClient must not be null");
            return Task.FromResult(new LocationSettingsResult(new Statuses(LocationManager.Current != null ? LocationSettingsStatusCodes.Success : LocationSettingsStatusCodes.ResolutionRequired)));
        }
    }

    // The listener gets the phone's position on the UI thread, when it has one.
    public sealed class FusedLocationProviderApi : Java.Lang.Object
    {
        public Task RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener)
        {
            if (client == null) throw new ArgumentNullException(nameof(client), "GoogleApiClient must not be null");
            if (!client.Connected) throw new InvalidOperationException("GoogleApiClient is not connected yet.");
            if (LocationManager.Current is Android.Locations.Location l) Phone.Ui.Post(() => listener.OnLocationChanged(l));
            return Task.CompletedTask;
        }
    }
}
