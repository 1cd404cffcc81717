// Stands in for Mono.Android's Android.Text: Html.FromHtml gives the text without tags; spans style nothing here.
using System;
using System.Net;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence { }
    public interface ISpannable : ISpanned { }

    [Flags]
    public enum SpanTypes { InclusiveInclusive = 18 }

    public enum FromHtmlOptions { ModeLegacy = 0 }

    // Spans are styles: the text keeps none (the screen prints plain text).
    public class SpannableString : Java.Lang.Object, ISpannable
    {
        public SpannableString(string source) => Boxed = source ?? "";
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }
    }

    public class SpannableStringBuilder : SpannableString
    {
        public SpannableStringBuilder() : base("") { }
        public SpannableStringBuilder(string text) : base(text) { }
    }

    public static class Html
    {
        public static ISpanned FromHtml(string source) => new SpannableString(Plain(source));
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);

        // The text a reader sees: tags gone, entities decoded, paragraphs and line breaks kept.
        internal static string Plain(string html)
        {
            if (html == null) return "";
            var s = Regex.Replace(html, "<(script|style)[^>]*>.*?</\\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, "\\s+", " ");
            s = Regex.Replace(s, "<br\\s*/?>|</p>|</div>|</h\\d>|</li>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]+>", "");
            s = WebUtility.HtmlDecode(s);
            return Regex.Replace(s, " *\n[ \n]*", "\n").Trim();
        }
    }
}

namespace Android.Text.Style
{
    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Color color) { }
    }

    public class StyleSpan : Java.Lang.Object
    {
        public StyleSpan(TypefaceStyle style) { }
    }

    public interface IParagraphStyle : IJavaObject { }

    public interface ILineBackgroundSpan : IParagraphStyle { }
}
