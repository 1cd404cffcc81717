/*
 * Turns an HTML fragment into plain text by parsing it with Android's Html class and keeping only
 * the text of the spanned result.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using DraviTix.Core.DependencyServiceInterface;

namespace DraviTix.Droid
{
	class HtmlToStringDependency : IHtmlConverter
	{

		public string GetText(string html)
		{

			// Null, empty or whitespace-only input returns an empty string without any parsing.
			if (string.IsNullOrWhiteSpace(html) || string.IsNullOrEmpty(html))
			{
				return "";
			}
			ISpanned result;
			// API 24 and later use the overload that takes FromHtmlOptions, here in legacy mode;
			// older versions only have the single-argument overload.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
			{
				result = Html.FromHtml(html, FromHtmlOptions.ModeLegacy);
			}
			else
			{
				result = Html.FromHtml(html);
			}
			return result.ToString();
		}
	}
}
