/*
 * Fragment that only provides its layout, fragment_reasons, and a placeholder frame bound through
 * MapControl. It does not fill that frame itself.
 */
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Services;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using DraviTix.Droid.Attributes;
using DraviTix.Droid.Extensions;
using MPDC.Container;

namespace DraviTix.Droid.Fragments
{
    class ReasonsFragment : BestBaseFragment
    {
        [MapControl(Resource.Id.ReasonsPlaceholder)]
        private FrameLayout resonsPlaceholder;

        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.fragment_reasons;
            }
        }

        /// <summary>
        /// Adds nothing of its own; it only passes creation on to the base fragment.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
