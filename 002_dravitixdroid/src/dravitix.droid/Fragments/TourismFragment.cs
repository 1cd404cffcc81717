/*
 * Fragment that shows the TourismFragment layout through BestBaseFragment. Its resume and
 * view-created overrides only call the base versions, so all behaviour comes from the base class.
 */
using System.Collections.Generic;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Adapters;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using Color = Android.Graphics.Color;

namespace DraviTix.Droid.Fragments
{
    class TourismFragment : BestBaseFragment
    {
        List<ITour> _tours;

        /// <summary>
        /// The layout resource ID given to the base class, returned fresh on each read.
        /// </summary>
        protected override int LayoutResource
        {
            get { return Resource.Layout.TourismFragment; }
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }
    }
}
