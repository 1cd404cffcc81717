/*
 * Fragment pager adapter over a caller-provided array. Count uses LINQ's Count() on it, and
 * GetItem indexes it directly for positions 0 through length minus one.
 */
using System;
using System.Linq;
using System.Runtime;
using Android.App;
using Android.Support.V4.App;
using Android.Content;
using Android.Support.V4.View;
using Android.OS;

namespace DraviTix.Droid.Adapters
{
    class ViewPagerAdapter : FragmentPagerAdapter
    {
        /// <summary>
        /// The public setter lets callers replace the array, and positions outside its bounds throw
        /// in GetItem.
        /// </summary>
        public Android.Support.V4.App.Fragment[] fragments { get; set; }

        public override int Count
        {
            get
            {
                return fragments.Count();
            }
        }
        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            return fragments[position];
        }
        public ViewPagerAdapter(Android.Support.V4.App.FragmentManager fm, Android.Support.V4.App.Fragment[] Fragments) : base(fm)
        {
            fragments = Fragments;
        }
    }
}
