/*
 * Provides two spinner adapters. The generic one treats its first item as a grey placeholder that
 * cannot be picked. The string-only one inflates a custom row layout for each entry and records
 * the last row it built.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
namespace DraviTix.Droid.Adapters
{
    class SpinnerAdapter<T> : ArrayAdapter<T>
    {
        public SpinnerAdapter(Context context, int textViewResourceId, List<T> objects) : base(context, textViewResourceId, objects)
        {
        }

        /// <summary>
        /// Position 0 is never selectable, so the first entry can only act as a prompt, not a
        /// choice.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            return position != 0;
        }
        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {


            View view = base.GetDropDownView(position, convertView, parent);
            // The cast requires the row resource given to the constructor to be a bare TextView,
            // or it throws.
            TextView tv = (TextView)view;


            // Black is set explicitly for the other rows because a recycled view may still be
            // grey.
            if (position == 0)
                tv.SetTextColor(Color.Gray);
            else
                tv.SetTextColor(Color.Black);


            return view;
        }

    }

    class SpinnerAdapterWhiteText : BaseAdapter
    {
        private Context _context;

        private List<string> _list;
        LayoutInflater inflater;
        public View View { get; set; }
        public override int Count
        {
            get
            {
                return _list.Count;
            }
        }

        public SpinnerAdapterWhiteText(Context context, List<string> list)
        {
            _context = context;
            _list = list;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return _list[position];
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The inflater is fetched once and reused, and convertView is recycled when given, so
            // only the text is rewritten.
            if (inflater == null)
                inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);

            if (convertView == null)
                convertView = inflater.Inflate(Resource.Layout.spinnertext_layout, parent, false);

            TextView mtv = convertView.FindViewById<TextView>(Resource.Id.spinnerCategoryText);
            mtv.Text = _list[position];
            // View holds whichever row was built most recently, not necessarily the selected one.
            View = convertView;
            return convertView;
        }
    }
}
