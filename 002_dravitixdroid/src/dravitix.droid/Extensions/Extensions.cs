using System.IO;
using FFImageLoading;
using DraviTix.Droid.CustomViews;

namespace DraviTix.Droid.Extensions
{
    static class Extensions
    {
        // Shows the picture of a local file, or else of a URL.
        public static void LoadFromFileOrUrl(this MyImageViewAsync imageView, string path)
        {
            if (File.Exists(path))
                ImageService.Instance.LoadFile(path).Into(imageView);
            else
                ImageService.Instance.LoadUrl(path).Into(imageView);
        }
    }
}
