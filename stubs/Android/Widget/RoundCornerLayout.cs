// Stands in for the com.skyline.widget.layout binding: a frame layout with rounded corners.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Com.Skyline.Widget.Layout
{
    public class RoundCornerLayout : FrameLayout
    {
        public RoundCornerLayout(Context context) : base(context) { }
        public RoundCornerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
