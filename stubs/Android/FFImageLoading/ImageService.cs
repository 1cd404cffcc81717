// Stands in for FFImageLoading (Android) and the image view of FFImageLoading.Forms: loading an image into a view records its source.
using Android.Content;
using Android.Util;
using Android.Widget;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public sealed class ImageService
    {
        public static ImageService Instance { get; } = new ImageService();

        public TaskParameter LoadUrl(string url) => new TaskParameter(url);
        public TaskParameter LoadFile(string filepath) => new TaskParameter(filepath);

        // Images are not kept in memory here: there is nothing to drop or pause.
        public void InvalidateMemoryCache() { }
        public void SetPauseWork(bool pauseWork) { }
    }

    public static class TaskParameterExtensions
    {
        public static void Into(this TaskParameter parameters, ImageView imageView) => imageView.Source = parameters.Source;
    }
}

namespace FFImageLoading.Work
{
    public sealed class TaskParameter
    {
        internal TaskParameter(string source) => Source = source;
        internal string Source { get; }
    }
}

namespace FFImageLoading.Views
{
    public class ImageViewAsync : ImageView
    {
        public ImageViewAsync(Context context) : base(context) { }
        public ImageViewAsync(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public class CachedImageView : ImageView
    {
        public CachedImageView(Context context) : base(context) { }
    }
}
