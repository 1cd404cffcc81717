// Stands in for the com.skyline.widget.layout binding: a frame layout with rounded corners.
using Android.Content;
using Android.Widget;

namespace Com.Skyline.Widget.Layout
{
    public class RoundCornerLayout : FrameLayout
    {
        public RoundCornerLayout(Context context) : base(context) { }
    }
}
