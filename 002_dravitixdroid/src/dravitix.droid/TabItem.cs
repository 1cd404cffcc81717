/*
 * A tab's title and the colour of its dot.
 */
using Android.Graphics;

namespace DraviTix.Droid
{
    class TabItem
    {
        public string Title { get; set; }
        public Color DotColor { get; set; }
    }
}
