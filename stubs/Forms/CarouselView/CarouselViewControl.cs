// Stand-in for CarouselView.FormsPlugin: a carousel of templated items with the shown position.
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public class CarouselViewControl : ItemsElement
    {
        /// <summary>
        /// Position is a plain property here; the plugin makes it bindable.
        /// </summary>
        public int Position { get; set; }
        public bool ShowIndicators { get; set; }
        public CarouselViewOrientation Orientation { get; set; }
        public IndicatorsShape IndicatorsShape { get; set; }
        public Color IndicatorsTintColor { get; set; }
        public Color CurrentPageIndicatorTintColor { get; set; }
    }

    public enum CarouselViewOrientation { Horizontal }

    public enum IndicatorsShape { Circle }
}
