/*
 * Binds stay facilities from the shared Information.Instance lists into RecyclerView cards and
 * passes card taps on as IFacility events. The filtered flag picks either ToStays or
 * FilteredToStays, and the item count, binding and click lookups all follow that same choice. The
 * view holder gets the adapter's position-based handlers, and each handler finds the facility and
 * invokes the matching public Action. Binding fills in the bookmark icon, direction button, name
 * and address. It also shows the distance from CurrentPosition cut to two decimals with a
 * language-based suffix, a hashtag line and an image.
 */
using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Extensions;
using DraviTix.Droid.ViewHolders;
using Plugin.Geolocator.Abstractions;
using System.Linq;
using DraviTix.Core.Translations;
namespace DraviTix.Droid.Adapters.RecyclerViewAdapters
{
    class ToStayAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// When false, everything reads Information.Instance.ToStays; when true, FilteredToStays.
        /// The count, the click handlers and binding all check this flag. After changing it, notify
        /// the adapter before positions are used again, or a position may index the other, shorter
        /// list.
        /// </summary>
        public bool filtered { get; set; } = false;

        public override int ItemCount
        {
            get
            {
                if (!filtered)
                {
                    return Information.Instance.ToStays.Count;
                }
                return Information.Instance.FilteredToStays.Count;
            }
        }
        /// <summary>
        /// Inflates without attaching to parent, because RecyclerView attaches the view itself.
        /// Passes the four position callbacks in the holder constructor's order: direction, share,
        /// bookmark, item.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            DraviTix.Droid.ViewHolders.ToStayViewHolder holder = new ToStayViewHolder(LayoutInflater
                .From(parent.Context)
                .Inflate(Resource.Layout.tostayviewholder, parent, false), DirectionClick, ShareClicked, BookmarkClicked, ItemCLicked);

            return holder;

        }

        /// <summary>
        /// Set by the owning screen. Each handler below maps a position to its facility and invokes
        /// one of these; a null action means the tap does nothing.
        /// </summary>
        public Action<IFacility> DirectionBtnClicked;
        public Action<IFacility> ShareBtnClicked;
        public Action<IFacility> BookmarkBtnClicked;
        public Action<IFacility> ItemClicked;
        public void ItemCLicked(int position)
        {
            ItemClicked?.Invoke(filtered ? Information.Instance.FilteredToStays[position] : Information.Instance.ToStays[position]);
        }
        /// <summary>
        /// Drops the tap when the facility has no coordinates, so DirectionBtnClicked only receives
        /// facilities with Coordinates set. OnBindViewHolder also hides the button in that case.
        /// </summary>
        public void DirectionClick(int position)
        {
            if (filtered)
            {
                if (Information.Instance.FilteredToStays[position].Coordinates == null)
                {
                    return;
                }
            }else
            if (Information.Instance.ToStays[position].Coordinates == null)
            {
                return;
            }
            DirectionBtnClicked?.Invoke(filtered ? Information.Instance.FilteredToStays[position] : Information.Instance.ToStays[position]);
        }
        public void ShareClicked(int position)
        {
            ShareBtnClicked?.Invoke(filtered ? Information.Instance.FilteredToStays[position] : Information.Instance.ToStays[position]);
        }

        public void BookmarkClicked(int position)
        {
            BookmarkBtnClicked?.Invoke(filtered ? Information.Instance.FilteredToStays[position] : Information.Instance.ToStays[position]);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ToStayViewHolder myholder = holder as ToStayViewHolder;
            var element = default(IFacility);


            if (!filtered)
            {
                element = Information.Instance.ToStays.ElementAt(position);
            }
            else
            {
                element = Information.Instance.FilteredToStays.ElementAt(position);
            }

            #region Favorite
            // Flags are kept on the holder. The bookmark icon is the first child of BookmarkBtn
            // and switches between the selected and normal drawables.
            myholder.isFavorite = element.IsFavorite;
            myholder.hasCoordinates = element.Coordinates != null;

            if (element.IsFavorite)
            {
                (myholder.BookmarkBtn.GetChildAt(0) as FFImageLoading.Forms.Platform.CachedImageView).SetImageResource(Resource.Drawable.sl_btn_selected);
            }
            else
            {
                (myholder.BookmarkBtn.GetChildAt(0) as FFImageLoading.Forms.Platform.CachedImageView).SetImageResource(Resource.Drawable.slname);
            }

            if (element.Coordinates == null)
            {
                myholder.DirectionBtn.Visibility = ViewStates.Gone;
            }
            else
            {

                myholder.DirectionBtn.Visibility = ViewStates.Visible;
            }
            #endregion


            #region Name
            myholder.Name.Text = element.Title;
            #endregion

            #region Address
            // Invisible rather than Gone keeps the address row's space, so card layout stays the
            // same with or without an address.
            if (string.IsNullOrEmpty(element.Address))
            {
                (myholder.Address.Parent as Android.Widget.LinearLayout).Visibility = ViewStates.Invisible; 
            }
            else
            {
                (myholder.Address.Parent as Android.Widget.LinearLayout).Visibility = ViewStates.Visible;
                myholder.Address.Text = element.Address;
            }

            #endregion

            #region Distance
            if (element.Coordinates == null)
            {
                myholder.Distance.Text = string.Empty;
            }
            else
            {
                // Any exception here, such as a null CurrentPosition, is caught and leaves the
                // distance blank.
                try
                {

                    var Result = Information.Instance.CurrentPosition.CalculateDistance(new Position(element.Coordinates.Latitude, element.Coordinates.Longitude));
                    string Distance = Result.ToString();
                    // English gets " km" and Georgian its own suffix with a leading space. Any
                    // other language gets a suffix with no space.
                    string Suffix = WordsOptions.Instance.CurrentLanguage == Language.English ? " km" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? " კმ" : "км";
                    // Cuts to two decimals without rounding. Example: "12.3456" has its dot at
                    // index 2, so 7 - 3 = 4 digits follow. That is more than 2, so Substring(0, 5)
                    // gives "12.34". The comma branch covers cultures whose ToString uses a comma;
                    // "3.1" keeps its single decimal.
                    if (Distance.Contains("."))
                    {
                        if (Distance.Count() - (Distance.IndexOf(".") + 1) > 2)
                        {

                            Distance = Distance.Substring(0, Distance.IndexOf(".") + 3);
                        }
                    }
                    else if (Distance.Contains(","))
                    {
                        if (Distance.Count() - (Distance.IndexOf(",") + 1) > 2)
                        {

                            Distance = Distance.Substring(0, Distance.IndexOf(",") + 3);
                        }
                    }
                    myholder.Distance.Text = $"{Distance}{Suffix}";
                }
                catch (Exception e)
                {
                    myholder.Distance.Text = string.Empty;
                }
            }
            #endregion

            #region Tag

            if (element.Filters == null)
            {
                myholder.Tag.Visibility = ViewStates.Gone;
            }
            else
            {
                myholder.Tag.Visibility = ViewStates.Visible;
                myholder.Tag.SetMaxLines(1);
                // Keeps one filter per Title, turns null entries into empty strings and prefixes
                // the rest with '#', then joins them with commas. Example: Spa, Pool, Spa gives
                // "#Spa,#Pool".
                myholder.Tag.Text = string.Join(",", element.Filters.DistinctBy(o => o?.Title).Select(o => o == null ? "" : "#" + o.Title));
            }
            #endregion

            #region ImageSource
            // Without a URL, the noimage drawable replaces whatever the recycled holder showed
            // before.
            if (!string.IsNullOrEmpty(element.ImageUrl))
            {
                myholder.BackImage.Url = element.ImageUrl;
                myholder.BackImage.LoadFromFileOrUrl(element.ImageUrl);
            }
            else
            {
                myholder.BackImage.SetImageResource(Resource.Drawable.noimage);
            }
            #endregion

        }

        /// <summary>
        /// Haversine great-circle distance in km between (latitude, longitude) tuples in degrees,
        /// using radius 6371. Example: (41, 44) to (42, 44) gives dLat = 0.017453 rad, a = 7.615e-5
        /// and c = 0.017453, so about 111.19 km.
        /// </summary>
        private double CalculationByDistance(Tuple<double, double> StartP, Tuple<double, double> EndP)
        {
            int Radius = 6371;//radius of earth in Km
            double lat1 = StartP.Item1;

            double lat2 = EndP.Item1;
            double lon1 = StartP.Item2;
            double lon2 = EndP.Item2;
            double dLat = ToRadians(lat2 - lat1);
            double dLon = ToRadians(lon2 - lon1);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) *
                       Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            double c = 2 * Math.Asin(Math.Sqrt(a));
            double valueResult = Radius * c;
            double km = valueResult / 1;
            return km;
        }
        private double ToRadians(double val)
        {
            return Math.PI / 180 * val;
        }
    }
}
