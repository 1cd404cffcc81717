/*
 * Label that takes HTML through HtmlText and shows only its plain text.
 */
using HtmlAgilityPack;
using Xamarin.Forms;

namespace DraviTix.Core.CustomControls
{
    public class CustomLabel : Label
    {
        string htmlText;

        public string HtmlText
        {
            get { return htmlText; }
            set
            {
                htmlText = value;
                // Parses the HTML, takes the text of all nodes, decodes entities and trims, so
                // "<p>A &amp; B </p>" shows as "A & B" and null gives empty Text. Setting Text
                // directly leaves HtmlText unchanged.
                var document = new HtmlDocument();
                document.LoadHtml(value ?? string.Empty);
                Text = HtmlEntity.DeEntitize(document.DocumentNode.InnerText).Trim();
            }
        }
    }
}
