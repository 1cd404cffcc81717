/*
 * One search row: title, SearchViewType and the action a tap runs.
 */
using System;
using DraviTix.Droid.Enums;

namespace DraviTix.Droid
{
    class SearchItem
    {
        public string Title { get; set; }
        public SearchViewType Type { get; set; }
        public Action Clicked { get; set; }
    }
}
