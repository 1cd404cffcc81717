/*
 * Shows favourite facilities as cards, reading Information.Instance.Favorites or FilteredFavorites
 * according to the filtered flag. ToStayViewHolder reports taps on the card and its buttons as
 * positions to the four click handlers. Each handler looks the facility up at that position in the
 * same list and passes it to the matching public action. OnBindViewHolder sets the bookmark icon,
 * direction button, address, distance from Information.Instance.CurrentPosition, hashtag line and
 * background image. Since every lookup reads the shared singleton through the same flag, filtered
 * decides how all positions are interpreted.
 */
using System;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading.Forms.Platform;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Extensions;
using DraviTix.Droid.ViewHolders;

namespace DraviTix.Droid.Adapters.RecyclerViewAdapters
{
    class FavoriteAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// True selects FilteredFavorites and false selects Favorites, for the count, every click
        /// handler and the binding.
        /// </summary>
        public bool filtered { get; set; }
        public Action<IFacility> DirectionBtnClicked;
        public Action<IFacility> ShareBtnClicked;
        public Action<IFacility> BookmarkBtnClicked;
        public Action<IFacility> ItemClicked;
        public override int ItemCount
        {
            get
            {
                try
                {
                    // Any exception while reading the count, for instance from a null list, is
                    // reported as zero items.
                    return filtered ? Information.Instance.FilteredFavorites.Count : Information.Instance.Favorites.Count;

                }
                catch (Exception exc)
                {
                    return 0;
                }
            }
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
            Inflate(Resource.Layout.TemplateFacilityListCard, parent, false);
            ToStayViewHolder vh = new ToStayViewHolder(itemView, DirectionClick, ShareClicked, BookmarkClicked, ItemCLicked);
            return vh;
        }
        public void ItemCLicked(int position)
        {
            ItemClicked?.Invoke(filtered ? Information.Instance.FilteredFavorites[position] : Information.Instance.Favorites[position]);
        }
        /// <summary>
        /// Ignores the tap when the facility has no coordinates, so DirectionBtnClicked only
        /// receives facilities that have them.
        /// </summary>
        public void DirectionClick(int position)
        {
            if(filtered)
            {
                if (Information.Instance.FilteredFavorites[position].Coordinates == null) return;
            }
            else
            {
                if (Information.Instance.Favorites[position].Coordinates == null) return;
            }
            DirectionBtnClicked?.Invoke(filtered ? Information.Instance.FilteredFavorites[position] : Information.Instance.Favorites[position]);
        }
        public void ShareClicked(int position)
        {
            ShareBtnClicked?.Invoke(filtered ? Information.Instance.FilteredFavorites[position] : Information.Instance.Favorites[position]);
        }
        public void BookmarkClicked(int position)
        {
            BookmarkBtnClicked?.Invoke(filtered ? Information.Instance.FilteredFavorites[position] : Information.Instance.Favorites[position]);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var holder2 = holder as ToStayViewHolder;
            IFacility Item = filtered ? Information.Instance.FilteredFavorites.ElementAt(position) : Information.Instance.Favorites.ElementAt(position);
            holder2.isFavorite = Item.IsFavorite;

            // The bookmark icon is the first child of BookmarkBtn; it is green for favourites and
            // plain otherwise.
            if (Item.IsFavorite)
            {
                (holder2.BookmarkBtn.GetChildAt(0) as CachedImageView).SetImageResource(Resource.Drawable.Favourite_green);
            }
            else
            {
                (holder2.BookmarkBtn.GetChildAt(0) as CachedImageView).SetImageResource(Resource.Drawable.Favourite);
            }

            // Without coordinates the direction button is removed. The share icon then fills the
            // width, wraps its height (the -1 and -2 layout params) and sits at the bottom, with
            // share padded 20 px below and bookmark 20 px above.
            if (Item.Coordinates == null)
            {
                holder2.DirectionBtn.Visibility = ViewStates.Gone;
                (holder2.ShareBtn.GetChildAt(0) as CachedImageView).LayoutParameters = new FrameLayout.LayoutParams(-1, -2, GravityFlags.Bottom);
                holder2.ShareBtn.SetPadding(0, 0, 0, 20);
                holder2.BookmarkBtn.SetPadding(0, 20, 0, 0);
            }
            else
            {
                holder2.DirectionBtn.Visibility = ViewStates.Visible;
            }

            holder2.Name.Text = Item.Title;

            // Invisible keeps the address row's space, so cards without an address stay the same
            // height.
            if (String.IsNullOrEmpty(Item.Address))
            {
                (holder2.Address.Parent as LinearLayout).Visibility = ViewStates.Invisible;
            }
            else
            {
                (holder2.Address.Parent as LinearLayout).Visibility = ViewStates.Visible;
                holder2.Address.Text = Item.Address;
            }

            if (Item.Coordinates == null)
            {
                holder2.Distance.Text = string.Empty;
            }
            else
            {
                try
                {
                    var x = Plugin.Geolocator.Abstractions.GeolocatorUtils.CalculateDistance(
                        Information.Instance.CurrentPosition,
                        new Plugin.Geolocator.Abstractions.Position(Item.Coordinates.Latitude, Item.Coordinates.Longitude),
                        Plugin.Geolocator.Abstractions.GeolocatorUtils.DistanceUnits.Kilometers).ToString();
                    // Keeps one digit after the decimal separator, which is '.' or ',' depending
                    // on the culture ToString uses. For example 3.14159 becomes "3.1", and a whole
                    // number with no separator is left as is.
                    x = x.Contains(".") ? x.Substring(0, x.IndexOf(".") + 2) : x.Contains(",") ? x.Substring(0, x.IndexOf(",") + 2) : x;

                    // Unit suffix by language: " km" for English, " კმ" for Georgian, and "км" for
                    // any other language.
                    holder2.Distance.Text = x + (DraviTix.Core.Translations.WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.English ? " km" : DraviTix.Core.Translations.WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.Georgian ? " კმ" : "км");
                }
                catch (Exception exc)
                {
                    // Any error from the distance calculation leaves the label empty instead of
                    // failing the bind.
                    holder2.Distance.Text = string.Empty;
                }
            }


            if(Item.Filters == null)
            {
                holder2.Tag.Visibility = ViewStates.Gone;
            }
            else
            {
                holder2.Tag.Visibility = ViewStates.Visible;
                holder2.Tag.SetMaxLines(1);
                
                // Writes one hashtag per distinct filter title, comma-joined on a single line:
                // Wifi, Wifi, Pool gives "#Wifi,#Pool". Null filters collapse to a single empty
                // entry.
                holder2.Tag.Text = string.Join(",", Item.Filters.DistinctBy(o => o?.Title).Select(o => o == null ? "" : "#" + o.Title));
            }

            // Without an image URL the card falls back to the bundled street background.
            if (!string.IsNullOrEmpty(Item.ImageUrl))
            {
                holder2.BackImage.Url = Item.ImageUrl;
                holder2.BackImage.LoadFromFileOrUrl(Item.ImageUrl);
            }
            else
            {
                holder2.BackImage.SetImageResource(Resource.Drawable.background_street);
            }

        }
        /// <summary>
        /// Haversine distance between two (latitude, longitude) pairs in degrees on a 6371 km
        /// sphere, truncated to whole kilometres. Two points one degree of latitude apart are about
        /// 111.19 km apart, which returns 111.
        /// </summary>
        private int CalculationByDistance(Tuple<double, double> StartP, Tuple<double, double> EndP)
        {
            int Radius = 6371;// radius of earth in Km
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
            int kmInDec = (int)km;
            return kmInDec;
        }
        /// <summary>
        /// Converts degrees to radians by multiplying by π/180, so 180 gives π.
        /// </summary>
        private double ToRadians(double val)
        {
            return (Math.PI / 180) * val;
        }
    }

}
