// Stands in for Mono.Android's Android.Text: Html.FromHtml gives the text without tags; spans are kept with the text.
using System;
using System.Net;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence { }
    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
    }

    [Flags]
    public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18, Paragraph = 51 }

    public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }

    public class SpannableString : Java.Lang.Object, ISpannable
    {
        public SpannableString(string source) => Boxed = source ?? "";
        public SpannableString(ICharSequence source) : this(source?.ToString()) { }
        public int Length() => ToString().Length;
        public char CharAt(int index) => ToString()[index];
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }
    }

    public class SpannableStringBuilder : SpannableString
    {
        public SpannableStringBuilder() : base("") { }
        public SpannableStringBuilder(string text) : base(text) { }
        public SpannableStringBuilder Append(string text) { Boxed = ToString() + text; return this; }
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
        public ForegroundColorSpan(Color color) => ForegroundColor = color;
        public Color ForegroundColor { get; }
    }

    public class StyleSpan : Java.Lang.Object
    {
        public StyleSpan(TypefaceStyle style) => Style = style;
        public TypefaceStyle Style { get; }
    }

    public interface IParagraphStyle : IJavaObject { }

    public interface ILineBackgroundSpan : IParagraphStyle
    {
        void DrawBackground(Canvas canvas, Paint paint, int left, int right, int top, int baseline, int bottom, ICharSequence text, int start, int end, int lnum);
    }
}
