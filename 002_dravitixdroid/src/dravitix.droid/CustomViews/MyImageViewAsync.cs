/*
 * An FFImageLoading image view that also stores a Url string, which callers set to the path they
 * load into it.
 */
using Android.Content;
using Android.Util;
using FFImageLoading.Views;

namespace DraviTix.Droid.CustomViews
{
    class MyImageViewAsync : ImageViewAsync
    {
        public MyImageViewAsync(Context context) : base(context) { }
        public MyImageViewAsync(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Url { get; set; }
    }
}
