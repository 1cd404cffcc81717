// Stands in for Mono.Android's Android.Graphics: colours, drawables (recording their source), canvas and paint.
using System;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) => this.argb = argb;
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) => argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255);

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        public static implicit operator int(Color c) => c.argb;

        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color White => new Color(-1);
        public static Color Gray => new Color(unchecked((int)0xff888888));

        public override string ToString() => "#" + argb.ToString("x8");
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode { SrcOver = 3, Multiply = 14 }
    }

    public enum TypefaceStyle { Bold = 1 }

    // Only named by the app's line background span, which nothing draws.
    public class Canvas : Java.Lang.Object { }

    public class Paint : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal string Source;
    }

    public class GradientDrawable : Drawable
    {
        /// <summary>
        /// The orientation is ignored and Source only lists the colours; the library's drawable
        /// paints the gradient in that direction.
        /// </summary>
        public GradientDrawable(Orientation orientation, int[] colors) => Source = string.Join(">", Array.ConvertAll(colors, c => new Color(c).ToString()));

        public enum Orientation { TopBottom = 0, LeftRight = 6 }
    }
}
