/*
 * Binds place cards from one of two shared lists on the Information singleton: Others, or
 * FilteredOthers when filtered is true. Every lookup (the count, the bind and each tap handler)
 * picks the list by the same flag, so a position always indexes the list being shown. Holders
 * receive this adapter's own methods, which map a position to an IFacility and forward it to the
 * matching public delegate. Binding sets the bookmark icon, direction button, name, address,
 * distance, filter tags and background image.
 */
using System;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading.Forms.Platform;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Translations;
using DraviTix.Droid.Extensions;
using DraviTix.Droid.ViewHolders;
using Plugin.Geolocator.Abstractions;

namespace DraviTix.Droid.Adapters.RecyclerViewAdapters
{
    class OthersAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// These delegates are read at tap time by the handler methods, so they can be set after
        /// holders exist; if one is null, its tap is ignored.
        /// </summary>
        public Action<IFacility> DirectionBtnClicked;
        public Action<IFacility> ShareBtnClicked;
        public Action<IFacility> BookmarkBtnClicked;
        public Action<IFacility> ItemClicked;

        /// <summary>
        /// Switching it changes which list ItemCount and all lookups use, so the RecyclerView must
        /// be told afterwards that the data changed.
        /// </summary>
        public bool filtered { get; set; }

        public override int ItemCount
        {
            get
            {
                if (filtered == false)
                    return Information.Instance.Others.Count;
                else
                    return Information.Instance.FilteredOthers.Count;

            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ToStayLayout, parent, false);
            var viewHolder = new ToStayViewHolder(itemView, DirectionClick, ShareClicked, BookmarkClicked, ItemCLicked);
            return viewHolder;
        }

        public void ItemCLicked(int position)
        {
            ItemClicked?.Invoke(filtered ? Information.Instance.FilteredOthers[position] : Information.Instance.Others[position]);
        }

        /// <summary>
        /// Ignores taps for places without coordinates, whose direction button the bind also hides.
        /// </summary>
        public void DirectionClick(int position)
        {
            if (filtered)
            {
                if (Information.Instance.FilteredOthers[position].Coordinates == null)
                {
                    return;
                }
            }
            else if (Information.Instance.Others[position].Coordinates == null)
            {
                return;
            }
            DirectionBtnClicked?.Invoke(filtered ? Information.Instance.FilteredOthers[position] : Information.Instance.Others[position]);
        }

        public void ShareClicked(int position)
        {
            ShareBtnClicked?.Invoke(filtered ? Information.Instance.FilteredOthers[position] : Information.Instance.Others[position]);
        }

        public void BookmarkClicked(int position)
        {
            BookmarkBtnClicked?.Invoke(filtered ? Information.Instance.FilteredOthers[position] : Information.Instance.Others[position]);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemHolder = holder as ToStayViewHolder;

            var data = filtered ? Information.Instance.FilteredOthers.ElementAt(position) : Information.Instance.Others.ElementAt(position);

            // Both flags are copied to the holder along with the visuals set below.
            itemHolder.isFavorite = data.IsFavorite;
            itemHolder.hasCoordinates = data.Coordinates != null;
            // The bookmark view is expected to be a container whose first child is a
            // CachedImageView holding the icon.
            if (data.IsFavorite)
            {
                (itemHolder.BookmarkBtn.GetChildAt(0) as CachedImageView).SetImageResource(Resource.Drawable.BookmarkActive);
            }
            else
            {
                (itemHolder.BookmarkBtn.GetChildAt(0) as CachedImageView).SetImageResource(Resource.Drawable.BookmarkInactive);
            }

            if (data.Coordinates == null)
            {
                itemHolder.DirectionBtn.Visibility = ViewStates.Gone;
            }
            else
            {
                itemHolder.DirectionBtn.Visibility = ViewStates.Visible;
            }

            itemHolder.Name.Text = data.Title;

                // Invisible keeps the address row's space when there is no address.
                if (string.IsNullOrEmpty(data.Address))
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
                        // Distance in kilometres to the device's current position, as a
                        // current-culture string.
                        string Dist = (Plugin.Geolocator.Abstractions.GeolocatorUtils.CalculateDistance(Information.Instance.CurrentPosition, new Position(data.Coordinates.Latitude, data.Coordinates.Longitude), GeolocatorUtils.DistanceUnits.Kilometers)).ToString();
                        // Cut to two decimals without rounding. For example, '7,891' has its comma
                        // at index 1 and three digits after it, so Substring(0, 4) gives '7,89'.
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
                        // No separator is added here, so the default suffix sits directly against
                        // the number while the English and Georgian suffixes carry their own
                        // leading space.
                        itemHolder.Distance.Text = string.Format("{0}{1}", Dist, format);
                    }
                    catch (Exception)
                    {
                        // Any failure in the calculation leaves the distance blank.
                        itemHolder.Distance.Text = string.Empty;
                    }
                }

            // There is no early return, so the image below is still set for places without
            // filters.
            if (data.Filters == null)
            {
                itemHolder.Tag.Visibility = ViewStates.Gone;
            }
            else
            {
                itemHolder.Tag.Visibility = ViewStates.Visible;
                itemHolder.Tag.SetMaxLines(1);
                    // Deduplicated by Title, null entries become empty strings and the rest get a
                    // '#' prefix, e.g. Wifi, Pool, Wifi gives '#Wifi,#Pool'.
                    itemHolder.Tag.Text = string.Join(",", data.Filters.DistinctBy(o => o?.Title).Select(o => o == null ? "" : "#" + o.Title));
            }

            // A null or empty URL shows the bundled default image. Because holders are recycled,
            // setting the image in both branches also replaces whatever a previous card left.
            if (!string.IsNullOrEmpty(data.ImageUrl))
            {
                itemHolder.BackImage.Url = data.ImageUrl;

                itemHolder.BackImage.LoadFromFileOrUrl(data.ImageUrl);

            }
            else
            {
                itemHolder.BackImage.SetImageResource(Resource.Drawable.DefaultImage);
            }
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
            // Haversine formula: a is the half-chord term, c the angle in radians, and Radius * c
            // the great-circle distance in kilometres. Item1 is the latitude and Item2 the
            // longitude.
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) *
                    Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            var c = 2 * Math.Asin(Math.Sqrt(a));
            var valueResult = Radius * c;
            var km = valueResult / 1;
            // Truncated, e.g. 4.7 km gives 4.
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
            // Degrees to radians, e.g. 180 gives π.
            return (Math.PI / 180) * val;
        }

    }
}
