using Android.Gms.Common.Apis;

namespace DraviTix.Droid
{
    // The Google API client of the location services; LoadingActivity builds and connects it.
    class PlayServices
    {
        /// <summary>
        /// Null until it is built; RequestGPS passes it to the settings check.
        /// </summary>
        public static GoogleApiClient mGoogleApiClient;
    }
}
