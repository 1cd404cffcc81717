/*
 * Serves the top-event pager from a caller-supplied fragment list, with pages in list order.
 */
using System.Collections.Generic;
using Android.Support.V4.App;

namespace DraviTix.Droid.Adapters
{
    class TopEventPagerAdapter : FragmentPagerAdapter
    {
        List<Fragment> Fragments;

        public override int Count
        {
            get
            {
                return this.Fragments.Count;
            }
        }

        /// <summary>
        /// The list is stored as given and must not be null when the pager asks for Count.
        /// </summary>
        public TopEventPagerAdapter(FragmentManager fm, List<Fragment> fragments) : base(fm)
        {
            this.Fragments = fragments;
        }

        public override Fragment GetItem(int position)
        {
           return this.Fragments[position];
        }
    }
}
