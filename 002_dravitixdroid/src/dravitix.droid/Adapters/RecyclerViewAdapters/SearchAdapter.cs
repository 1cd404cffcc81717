/*
 * Lists search results under section headers and highlights each occurrence of the typed keyword
 * in the result titles. GetItemViewType returns each item's Type as an int. OnCreateViewHolder
 * builds a header holder for 0 and a result holder carrying the Clicked delegate for any other
 * value, and OnBindViewHolder fills whichever holder it receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Telephony;
using Android.Text;
using Android.Text.Style;

namespace DraviTix.Droid.Adapters.RecyclerViewAdapters
{
    class SearchAdapter : RecyclerView.Adapter
    {

        public override int ItemCount
        {
            get
            {
                return Items.Count;
            }
        }

        /// <summary>
        /// Passed to result holders when they are created, so it must be set before the list first
        /// shows results.
        /// </summary>
        public Action<int> Clicked { get; set; }

        List<SearchItem> Items = new List<SearchItem>();
        string KeyWord;

        /// <summary>
        /// The adapter keeps the caller's list object itself, so changes the caller later makes to
        /// that list appear once the RecyclerView is told the data changed.
        /// </summary>
        public SearchAdapter(ref List<SearchItem> Items, string inputText)
        {
            this.Items = Items;
            this.KeyWord = inputText;
        }

        public override int GetItemViewType(int position)
        {
            return (int)Items.ElementAt(position).Type;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is ViewHolders.SearchViewHolders.HeaderViewHolder)
            {
                (holder as ViewHolders.SearchViewHolders.HeaderViewHolder).HeaderText.Text = Items.ElementAt(position).Title;
            }
            else
            {
                // An empty keyword shows the title as it is and skips the search loop.
                if (KeyWord.Length == 0)
                {
                    (holder as ViewHolders.SearchViewHolders.ResultViewHolder).ResultText.Text = Items.ElementAt(position).Title;
                }
                else
                {
                    var str = new SpannableStringBuilder();

                    var redSpan = new ForegroundColorSpan(Android.Graphics.Color.Rgb(252, 137, 30));
                    // Matching ignores case because both sides are lowercased; the text shown is
                    // also the lowercased title.
                    string text = Items.ElementAt(position).Title.ToLower();
                    SpannableString span = new SpannableString(text);
                    int i = -1;
                    while (true)
                    {
                        // Each search starts one past the previous hit, so overlapping matches are
                        // found: 'ar' in 'park bar' marks 1–3 and 6–8, and 'aa' in 'aaa' marks 0–2
                        // and 1–3.
                        i = text.IndexOf(KeyWord.ToLower(), i + 1);       //Get the next index of the keyword
                        if (i == -1)
                            break;          // Got to the end of the string.

                        span.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.Rgb(252, 137, 30)), i, i + KeyWord.Length, 0);
                    }
                    (holder as ViewHolders.SearchViewHolders.ResultViewHolder).ResultText.SetText(span, TextView.BufferType.Spannable);
                    (holder as ViewHolders.SearchViewHolders.ResultViewHolder).RecyclerPosition = position;
                }
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // 0 is the header type; every other Type value becomes a result row.
            if (viewType == 0)
            {
                View itemView = LayoutInflater.From(parent.Context).
                            Inflate(Resource.Layout.SearchHeaderCatalogLayout, parent, false);

                ViewHolders.SearchViewHolders.HeaderViewHolder viewHolder = new ViewHolders.SearchViewHolders.HeaderViewHolder(itemView);
                return viewHolder;
            }
            else
            {
                View itemView = LayoutInflater.From(parent.Context).
                            Inflate(Resource.Layout.SearchResultsCatalogLayout, parent, false);

                ViewHolders.SearchViewHolders.ResultViewHolder viewHolder = new ViewHolders.SearchViewHolders.ResultViewHolder(itemView, Clicked);
                return viewHolder;
            }

        }
    }
}
