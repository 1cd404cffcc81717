/*
 * Fragment that shows whichever layout resource id its constructor receives.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
namespace DraviTix.Droid.Fragments
{
    class IntroFragment : BestBaseFragment
    {
        protected override int LayoutResource { get; }
        public IntroFragment(int LayoutId)
        {
            LayoutResource = LayoutId;
        }
    }
}
