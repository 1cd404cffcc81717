/*
 * Feeds a tabbed pager from a fixed fragment array, one page per element at the matching position.
 */
using Android.Support.V4.App;
namespace DraviTix.Droid.Adapters
{
    public class TabsViewPagerAdapter : FragmentPagerAdapter
    {
        Fragment[] _fragments;
        public TabsViewPagerAdapter(FragmentManager fm, Fragment[] fragments) : base(fm)
        {
            this._fragments = fragments;
        }

        public override int Count => _fragments.Length;
        public override Fragment GetItem(int position) => _fragments[position];
    }
}
