// Stands in for Mono.Android's Android.Widget: the widgets the app uses, with their events, and how the phone prints them.
using System;
using Android.Content;
using Android.Device;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    /// <summary>
    /// Only Vertical is named; Horizontal, the platform's 0 and a LinearLayout's default, has no
    /// name here.
    /// </summary>
    public enum Orientation { Vertical = 1 }
    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        ICharSequence text = new Java.Lang.String("");

        public TextView(Context context) : base(context) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Text
        {
            get => text.ToString();
            set => TextFormatted = new Java.Lang.String(value);
        }

        internal ICharSequence TextFormatted
        {
            get => text;
            set
            {
                var before = text.ToString();
                text = value ?? new Java.Lang.String("");
                // Only a change of content is reported; the platform notifies text watchers on
                // every set, even of the same text.
                if (before != text.ToString()) TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal event EventHandler TextChanged;

        public void SetText(ICharSequence text, BufferType type) => TextFormatted = text;
        /// <summary>
        /// These three are ignored here, unlike the platform, which applies the colour, size and
        /// line limit.
        /// </summary>
        public void SetTextColor(Color color) { }
        public void SetTextSize(ComplexUnitType unit, float size) { }
        public void SetMaxLines(int maxLines) { }

        protected internal override Node Describe() => new Node { Text = Text.Length > 0 ? Text : null };

        public enum BufferType { Spannable = 1 }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        protected internal override Node Describe()
        {
            var n = base.Describe();
            n.Enter = s => Text = s;
            return n;
        }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CheckedTextView : TextView
    {
        protected CheckedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        // What the image shows: a drawable name, a URL or a file.
        internal string Source;

        public void SetImageResource(int resId) => Source = AppResources.Drawable(resId);
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }

        protected internal override Node Describe() => new Node { Detail = Source != null ? "image=" + Source : null };
    }

    public class Space : View
    {
        public Space(Context context) : base(context) { }
        protected internal override Node Describe() => null;
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public Orientation Orientation { get; set; }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) => Weight = weight;
            public float Weight { get; set; }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        /// <summary>
        /// Always 0 here; the platform returns half the view's height.
        /// </summary>
        public int MaxScrollAmount => 0;
    }

    // Toasts are printed as they are shown.
    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) => this.text = text;
        /// <summary>
        /// The duration is ignored; Show prints the text at once.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public void Show() => Phone.Print("toast: " + text);
    }
}
