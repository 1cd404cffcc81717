// Stand-in for FFImageLoading.Forms (CachedImage) and its transformations: records the image source and settings.
using System.Collections.Generic;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : View
    {
        public ImageSource Source { get; set; }
        public ImageSource LoadingPlaceholder { get; set; }
        public ImageSource ErrorPlaceholder { get; set; }
        public Aspect Aspect { get; set; }
        /// <summary>
        /// Transformations are kept, but no image is ever transformed here.
        /// </summary>
        public List<Work.ITransformation> Transformations { get; set; } = new List<Work.ITransformation>();
    }
}

namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}

namespace FFImageLoading.Transformations
{
    public class RoundedTransformation : Work.ITransformation
    {
        public RoundedTransformation()
        {
        }

        public RoundedTransformation(double radius) => Radius = radius;

        public double Radius { get; set; }
    }
}
