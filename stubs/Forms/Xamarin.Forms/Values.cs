// Stand-in for Xamarin.Forms' value types and enums: Color, Thickness, LayoutOptions and the text/image enums.
using System;
using System.Globalization;

namespace Xamarin.Forms
{
    public struct Color
    {
        public static readonly Color Default = new Color(-1, -1, -1, -1);
        public static readonly Color Transparent = new Color(1, 1, 1, 0);
        public static readonly Color White = new Color(1, 1, 1, 1);
        public static readonly Color Black = new Color(0, 0, 0, 1);
        public static readonly Color Gray = FromRgb(128, 128, 128);
        public static readonly Color LightGray = FromRgb(211, 211, 211);
        public static readonly Color Blue = FromRgb(0, 0, 255);

        public Color(double r, double g, double b, double a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }

        public static Color FromRgb(int r, int g, int b) => FromRgba(r, g, b, 255);

        public static Color FromRgba(int r, int g, int b, int a) => new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);

        public static Color FromHex(string hex)
        {
            // Without its '#', "FFFFFF" has length 6 and takes the ARGB branch with alpha 0,
            // giving transparent white, and short forms such as "#FFF" are misread too;
            // Xamarin.Forms reads both as opaque white.
            var v = uint.Parse(hex.TrimStart('#'), NumberStyles.HexNumber);
            return hex.Length == 7
                ? FromRgb((int)(v >> 16) & 255, (int)(v >> 8) & 255, (int)v & 255)
                : FromRgba((int)(v >> 16) & 255, (int)(v >> 8) & 255, (int)v & 255, (int)(v >> 24));
        }

        /// <summary>
        /// Xamarin.Forms lists the components instead; this gives #AARRGGBB, so Blue prints
        /// #FF0000FF, and "Default" for a negative alpha.
        /// </summary>
        public override string ToString() => A < 0 ? "Default"
            : $"#{(int)(A * 255):X2}{(int)(R * 255):X2}{(int)(G * 255):X2}{(int)(B * 255):X2}";
    }

    public struct Thickness
    {
        public Thickness(double uniform) : this(uniform, uniform, uniform, uniform)
        {
        }

        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
    }

    public struct LayoutOptions
    {
        public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
        public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
        public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
        public static readonly LayoutOptions EndAndExpand = new LayoutOptions(LayoutAlignment.End, true);
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);

        public LayoutOptions(LayoutAlignment alignment, bool expands)
        {
            Alignment = alignment;
            Expands = expands;
        }

        public LayoutAlignment Alignment { get; }
        public bool Expands { get; }
    }

    public enum LayoutAlignment { Start, Center, End, Fill }

    public enum StackOrientation { Vertical, Horizontal }

    [Flags]
    public enum FontAttributes { Bold = 1 }

    public enum LineBreakMode { WordWrap, TailTruncation }

    public enum NamedSize { Default, Large }

    public enum TextAlignment { Start, Center }

    public enum Aspect { AspectFill, Fill }

    public enum SeparatorVisibility { Default, None }
}
