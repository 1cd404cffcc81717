/*
 * Binds a list of facilities supplied by the caller into compact cards. Distances are measured
 * from Information.Instance.SelectedFacility rather than from the device position. The list comes
 * in through the constructor, and every count, lookup and click reads it. The holder receives four
 * position callbacks that map a position to its facility and invoke the matching public Action.
 * Binding otherwise follows the full-size stay card: bookmark icon, direction button, image,
 * address, distance, title and tags.
 */
using System;
using System.Collections.Generic;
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
    class ToStayMiniAdapter : RecyclerView.Adapter
    {
        public Action<IFacility> CardClicked;
        public Action<IFacility> ShareClicked;
        public Action<IFacility> BookmarkClicked;
        public Action<IFacility> DirectionClicked;
        private Context _context;
        /// <summary>
        /// Holds the same list reference the constructor received, not a copy. Changes the caller
        /// makes appear in ItemCount and binding once the adapter is notified.
        /// </summary>
        List<IFacility> Facilities = new List<IFacility>();
        public override int ItemCount
        {
            get { return Facilities.Count; }
        }

        public ToStayMiniAdapter(Context context, List<IFacility> Facilities)
        {
            _context = context;
            this.Facilities = Facilities;
        }

        /// <summary>
        /// CardClicked and ShareClicked are invoked without a null check, so both must be assigned
        /// before cards are tapped. The bookmark and direction actions may stay null.
        /// </summary>
        public void Clicked(int Position)
        {
            CardClicked.Invoke(Facilities.ElementAt(Position));
        }

        public void Direction_Clicked(int Position)
        {
            DirectionClicked?.Invoke(Facilities[Position]);
        }

        public void SClicked(int Position)
        {
            ShareClicked.Invoke(Facilities.ElementAt(Position));
        }

        public void BClicked(int Position)
        {
            BookmarkClicked?.Invoke(Facilities.ElementAt(Position));
        }

        /// <summary>
        /// The compact layout takes callbacks in the order card, share, bookmark, direction, which
        /// differs from the full-size adapter's order.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            DraviTix.Droid.ViewHolders.ToStayMiniViewHolder holder = new ToStayMiniViewHolder(LayoutInflater
                .From(parent.Context)
                .Inflate(DraviTix.Droid.Resource.Layout.tostayviewholderMini, parent, false), Clicked, SClicked, BClicked,Direction_Clicked);

            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var myholder = holder as ToStayMiniViewHolder;

            var element = Facilities.ElementAt(position);

            #region Favorite
            myholder.isFavorite = element.IsFavorite;
            myholder.hasCoordinates = element.Coordinates !=null;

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
            }else
            {

                myholder.DirectionBtn.Visibility = ViewStates.Visible;
            }
            #endregion

            #region ImageSource
            // Any exception from setting or loading the image is swallowed, so address, distance,
            // title and tags still get bound.
            try
            {
                myholder.Image.Url = element.ImageUrl;
                myholder.Image.LoadFromFileOrUrl(element.ImageUrl);
            }
            catch (Exception e)
            {
         
            }

            #endregion
            #region Address
            // Invisible rather than Gone keeps the address row's space, so compact cards keep a
            // steady height.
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
            // Both ends need coordinates. The origin is the selected facility, so each card shows
            // its distance from that facility.
            if (element.Coordinates == null || Information.Instance.SelectedFacility.Coordinates == null)
            {
                myholder.Distance.Text = string.Empty;
            }
            else
            {
                try
                {

                    var Result = new Position(Information.Instance.SelectedFacility.Coordinates.Latitude, Information.Instance.SelectedFacility.Coordinates.Longitude).CalculateDistance(new Position(element.Coordinates.Latitude, element.Coordinates.Longitude));
                    string Distance = Result.ToString();
                    // English gets " km" and Georgian its own suffix with a space. Any other
                    // language gets a suffix with no space.
                    string Suffix = WordsOptions.Instance.CurrentLanguage == Language.English ? " km" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? " კმ" : "км";
                    // Cuts to two decimals without rounding. Example in a comma culture: "5,678"
                    // has 3 digits after index 1, which is more than 2, so Substring(0, 4) gives
                    // "5,67". A value with no separator, such as "7", stays as it is.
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

            #region Name
            myholder.Title.Text = element.Title;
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
                // the others with '#'. Example: Spa, Pool, Spa gives "#Spa,#Pool"; the line is
                // limited to one line.
                myholder.Tag.Text = string.Join(",", element.Filters.DistinctBy(o => o?.Title).Select(o => o == null ? "" : "#" + o.Title));
            }
            #endregion

        }
        /// <summary>
        /// Haversine distance in km between (latitude, longitude) degree tuples with radius 6371.
        /// Example: (0, 0) to (0, 1) gives a = sin²(0.0087266) = 7.615e-5, so c = 0.017453 and the
        /// result is about 111.19 km.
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
