// Stands in for Mono.Android's Android.Graphics: colours, drawables (recording their source), canvas and paint.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) => this.argb = argb;
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) => argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255);

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;
        public int ToArgb() => argb;

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);
        public static Color ParseColor(string colorString)
        {
            var v = Convert.ToUInt32(colorString.TrimStart('#'), 16);
            return new Color((int)(colorString.Length <= 7 ? v | 0xff000000 : v));
        }

        public static implicit operator int(Color c) => c.argb;
        public static explicit operator Color(int argb) => new Color(argb);

        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color White => new Color(-1);
        public static Color Gray => new Color(unchecked((int)0xff888888));
        public static Color DarkGray => new Color(unchecked((int)0xff444444));
        public static Color LightGray => new Color(unchecked((int)0xffcccccc));
        public static Color Red => new Color(unchecked((int)0xffff0000));
        public static Color Green => new Color(unchecked((int)0xff00ff00));
        public static Color Blue => new Color(unchecked((int)0xff0000ff));

        public override string ToString() => "#" + argb.ToString("x8");
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode { Clear, Src, Dst, SrcOver, DstOver, SrcIn, DstIn, SrcOut, DstOut, SrcAtop, DstAtop, Xor, Darken, Lighten, Multiply, Screen, Add, Overlay }
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface Default { get; } = new Typeface();
        public static Typeface DefaultBold { get; } = new Typeface();
        public static Typeface Create(Typeface family, TypefaceStyle style) => family;
    }

    public class Bitmap : Java.Lang.Object
    {
        internal string Source;
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas() { }
        protected Canvas(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class Paint : Java.Lang.Object
    {
        public Paint() { }
        protected Paint(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Color Color { get; set; }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Drawable() { }
        protected Drawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal string Source;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; Source = color.ToString(); }
        public Color Color { get; set; }
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable() { }
        public GradientDrawable(Orientation orientation, int[] colors) { }
        public void SetCornerRadius(float radius) { }
        public void SetColor(int argb) { }
        public void SetStroke(int width, Color color) { }

        public enum Orientation { TopBottom, TrBl, RightLeft, BrTl, BottomTop, BlTr, LeftRight, TlBr }
    }
}
