/*
 * Supplies a view pager with image fragments from a list the caller builds, one page per entry, in
 * list order.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using DraviTix.Droid.Fragments.InnerFragments;
using Android.Util;
using DraviTix.Core.Translations;

namespace DraviTix.Droid.Adapters
{
    class CatalogImagePagerAdapter : FragmentPagerAdapter
    {
        List<CatalogDetailImageFragment> fragments;
        /// <summary>
        /// The caller's list is kept as passed, not copied, so its entries decide every page that
        /// Count and GetItem report.
        /// </summary>
        public CatalogImagePagerAdapter(Android.Support.V4.App.FragmentManager childFragmentManager, List<CatalogDetailImageFragment> Fragments) : base(childFragmentManager)
        {
            fragments = Fragments;


        }

        public override int Count
        {
            get
            {
                return fragments.Count;
            }
        }

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            return fragments[position];
        }
    }
}
