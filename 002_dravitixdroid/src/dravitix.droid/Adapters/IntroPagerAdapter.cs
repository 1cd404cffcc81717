/*
 * Backs the intro pager with a caller-supplied fragment array. Count takes its length through
 * LINQ, and GetItem returns the entry at the requested position, so pages follow array order.
 */
using System.Linq;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using DraviTix.Droid.Fragments;

namespace DraviTix.Droid.Adapters
{
    class IntroPagerAdapter : FragmentPagerAdapter
    {
        public Fragment[] fragments { get; set; }

        public override int Count
        {
            get
            {
                return fragments.Count();
            }
        }
        public override Fragment GetItem(int position)
        {
            return fragments[position];
        }

        public IntroPagerAdapter(FragmentManager fm, Fragment[] Fragments) : base(fm)
        {
            fragments = Fragments;
        }
    }
}
