/*
 * Inflates a subclass's layout and fills its [MapControl] members from the new view; the
 * fragment's own View isn't set yet at this point, so the lookups go through the inflated view.
 */
using Android.OS;
using Android.Views;
using DraviTix.Droid.Activities;

namespace DraviTix.Droid.Fragments
{
    abstract class BestBaseFragment : Android.Support.V4.App.Fragment
    {
        protected abstract int LayoutResource { get; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(LayoutResource, container, false);
            BestBaseActivity.MapControls(this, view.FindViewById);
            return view;
        }
    }
}
