/*
 * Renders the custom map control on Android. It requests the native Google map when an element
 * attaches and draws each pin with one bundled marker drawable, using the pin's label as title and
 * its address as snippet.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Content.Res;
using Android.Gms.Maps.Model;
using Android.Graphics.Drawables;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;
using DraviTix.Core.CustomControls;
using DraviTix.Core.Abstractions.Models;
using Android.Gms.Location;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Util;
using Xamarin.Forms.Platform.Android.FastRenderers;

namespace DraviTix.Droid.CustomRenderers
{
    public class CustomMapRenderer : MapRenderer 
    {
        public CustomMapRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
            base.OnElementChanged(e);

            // The map is requested only when a new element attaches, with this renderer as the
            // ready callback, so base setup runs once the map loads.
            if (e.NewElement != null)
            {
                var formsMap = (CustomMap)e.NewElement;
                Control.GetMapAsync(this);
            }
        }

        /// <summary>
        /// Overrides the default pin marker: the position is copied from the pin's latitude and
        /// longitude, and every pin gets the same icon.
        /// </summary>
        protected override MarkerOptions CreateMarker(Pin pin)
        {
            var marker = new MarkerOptions();
            marker.SetPosition(new LatLng(pin.Position.Latitude, pin.Position.Longitude));
            marker.SetTitle(pin.Label);
            marker.SetSnippet(pin.Address);
            marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.marker));
            return marker;
        }
    }
}
