/*
 * Binds facility cards for a map catalog list: bookmark state, image, address, distance from the
 * device's current position, title and filter tags. Card, share and bookmark taps pass the raw
 * position to the public delegates. Direction taps go through directionClicked, which turns the
 * position into the IFacility held in facilities. Distance comes from
 * GeolocatorUtils.CalculateDistance in kilometres and is cut to two decimals, followed by a unit
 * suffix chosen by language. The shared Information singleton supplies both the screen height and
 * the current position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading.Forms.Platform;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Translations;
using DraviTix.Droid.Extensions;
using DraviTix.Droid.ViewHolders;
using Plugin.Geolocator.Abstractions;
using Xamarin.Facebook;

namespace DraviTix.Droid.Adapters.RecyclerViewAdapters
{
    class MapCatalogRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// CardClicked, ShareClicked and BookmarkClicked are handed to each holder when it is
        /// created, so they must be set before the first holders exist; DirectionClicked is read at
        /// tap time instead.
        /// </summary>
        public Action<int> CardClicked;
        public Action<int> ShareClicked;
        public Action<int> BookmarkClicked;
        public Action<IFacility> DirectionClicked;

        public override int ItemCount => facilities.Count;

        /// <summary>
        /// Read on every bind and every direction tap, and ItemCount follows its Count.
        /// </summary>
        public IList<IFacility> facilities;

        private Context _context;

        public MapCatalogRecyclerAdapter(IList<IFacility> facilities, Context context)
        {
            _context = context;
            this.facilities = facilities;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.MapCatalogCardLayout, parent, false);

            MapCatalogViewHolder viewHolder = new MapCatalogViewHolder(itemView, CardClicked, ShareClicked, BookmarkClicked, directionClicked);
            return viewHolder;
        }

        void directionClicked(int position)
        {
            DirectionClicked?.Invoke(facilities[position]);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemHolder = holder as MapCatalogViewHolder;

            var data = facilities.ElementAt(position);

            // The favourite flag is copied to the holder as well as shown through the bookmark
            // icon.
            itemHolder.IsFavorite = data.IsFavorite;
            if (data.IsFavorite)
            {
                itemHolder.BookmarkBtn.SetImageResource(Resource.Drawable.BookmarkActive);
            }
            else
            {
                itemHolder.BookmarkBtn.SetImageResource(Resource.Drawable.BookmarkInactive);
            }

            try
            {
                itemHolder.Image.Url = data.ImageUrl;
                // On screens taller than 800, the rounded container three levels above the image
                // gets a height of a quarter of the screen, e.g. 1920 becomes 480; smaller screens
                // keep the layout's own height. A failed cast here is caught together with image
                // errors, and the image then is not loaded.
                if (Information.Instance.ScreenHeight > 800)
                {
                    (((itemHolder.Image.Parent as
                        FrameLayout).Parent as FrameLayout).Parent as Com.Skyline.Widget.Layout.RoundCornerLayout).LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)(Information.Instance.ScreenHeight / 4));
                }
                itemHolder.Image.LoadFromFileOrUrl(data.ImageUrl);
            }
            catch (Exception)
            {
            }

            // Invisible keeps the address row's space when there is no address.
            if (data.Address == null || string.IsNullOrEmpty(data.Address))
            {
                ((itemHolder.Address.Parent) as LinearLayout).Visibility = ViewStates.Invisible;
            }
            else
            {
                ((itemHolder.Address.Parent) as LinearLayout).Visibility = ViewStates.Visible;
                itemHolder.Address.Text = data.Address;
            }

            if (data.Coordinates == null)
            {
                itemHolder.Distance.Text = string.Empty;
            }
            else
            {
                try
                {
                    // Dist is the double's current-culture string, so its decimal separator can be
                    // '.' or ','. The two branches below handle each separator.
                    string Dist = (Plugin.Geolocator.Abstractions.GeolocatorUtils.CalculateDistance(Information.Instance.CurrentPosition, new Position(data.Coordinates.Latitude, data.Coordinates.Longitude), GeolocatorUtils.DistanceUnits.Kilometers)).ToString();
                    string format;
                    switch (WordsOptions.Instance.CurrentLanguage)
                    {
                        case Language.English:
                            format = " km";
                            break;
                        case Language.Georgian:
                            format = " კმ";
                            break;
                        default:
                            format = "км";
                            break;
                    }
                    // Truncates to two decimals without rounding: '12.3456' has its dot at index 2
                    // and four digits after it, so Substring(0, 5) gives '12.34'. '3.5' stays as
                    // it is.
                    if (Dist.Contains("."))
                    {
                        if (Dist.Count() - (Dist.IndexOf(".") + 1) > 2)
                        {
                            Dist = Dist.Substring(0, Dist.IndexOf(".") + 3);
                        }
                    }
                    else if (Dist.Contains(","))
                    {
                        if (Dist.Count() - (Dist.IndexOf(",") + 1) > 2)
                        {
                            Dist = Dist.Substring(0, Dist.IndexOf(",") + 3);
                        }
                    }
                    itemHolder.Distance.Text = string.Format("{0} {1}", Dist, format);
                }
                catch (Exception)
                {
                    // Any failure in the distance calculation leaves the distance blank.
                    itemHolder.Distance.Text = string.Empty;
                }
            }

            itemHolder.Title.Text = data.Title;
            // The title is set before this early return, so cards without filters still show it.
            if (data.Filters == null)
            {
                itemHolder.Tag.Visibility = ViewStates.Gone;
                return;
            }
            itemHolder.Tag.Visibility = ViewStates.Visible;
            itemHolder.Tag.SetMaxLines(1);
            // Filters are deduplicated by Title, null entries become empty strings, and the rest
            // get a '#' prefix, e.g. Bar, Bar, Cafe gives '#Bar,#Cafe'. A single line keeps a long
            // tag list from growing the card.
            itemHolder.Tag.Text = string.Join(",", data.Filters.DistinctBy(o => o?.Title).Select(o => o == null ? "" : "#" + o.Title));
        }

        /// <summary>
        /// calculate Distance
        /// </summary>
        /// <returns>The by distance.</returns>
        /// <param name="StartP">Start p.</param>
        /// <param name="EndP">End p.</param>
        private int CalculationByDistance(Tuple<double, double> StartP, Tuple<double, double> EndP)
        {
            int Radius = 6371;//radius of earth in Km
            var lat1 = StartP.Item1;
            var lat2 = EndP.Item1;
            var lon1 = StartP.Item2;
            var lon2 = EndP.Item2;
            var dLat = ToRadians(lat2 - lat1);
            var dLon = ToRadians(lon2 - lon1);
            // Haversine formula: a is the squared half-chord between the two points, c is the
            // angular distance in radians, and Radius * c is the great-circle distance in
            // kilometres. Item1 is the latitude and Item2 the longitude.
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) *
                    Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            var c = 2 * Math.Asin(Math.Sqrt(a));
            var valueResult = Radius * c;
            var km = valueResult / 1;
            // The cast truncates, so 12.9 km returns 12.
            var kilometers = (int)km; // Convert to int
            return kilometers;
        }

        /// <summary>
        /// Converts to radians.
        /// </summary>
        /// <returns>The radians.</returns>
        /// <param name="val">Value.</param>
        private double ToRadians(double val)
        {
            return (Math.PI / 180) * val;
        }

        /// <summary>
        ///    Convert Pixel to ddp
        /// </summary>
        /// <returns>The pixel to dp.</returns>
        /// <param name="px">Pixel</param>
        private int convertPxToDp(int px)
        {
            // Divides by the display density and rounds, e.g. 300 px at density 2.0 gives 150.
            return (int)Math.Round(px / _context.Resources.DisplayMetrics.Density);
        }
    }
}
