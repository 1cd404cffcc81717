/*
 * Downloads a page and returns the second attribute value of alternating child nodes under the
 * first element whose class contains 'catalog-item'. Returns null on any failure.
 */
using System;
using DraviTix.Core.Abstractions.Services;
using System.Collections.Generic;
using HtmlAgilityPack;
using System.Net.Http;
using System.Threading.Tasks;

namespace DraviTix.Core.Services
{
    public class CatalogImagesService : ICatalogImagesService
    {
        public async Task<IEnumerable<string>> GetImagesAsync(string Link)
        {
            try
            {

            HttpClient httpClient = new HttpClient();
            string htmlString = await httpClient.GetStringAsync(Link);
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(htmlString);

            // This follows a fixed positional path (first match, then its second child's second
            // child). No match makes SelectNodes return null, and a missing index also throws, so
            // both cases end in the catch.
            var SelectedNodes = doc.DocumentNode.SelectNodes("//*[contains(@class,'catalog-item')]")[0].ChildNodes[1].ChildNodes[1].ChildNodes;
            List<string> Photos = new List<string>();
            // The loop starts at 1 and steps by 2, so it reads children 1, 3, 5 and so on. This
            // yields only elements when text and element nodes alternate.
            for (int NodeIndex = 1; NodeIndex < SelectedNodes.Count; NodeIndex += 2)
            {
                // Attributes[1] is positional, so the result depends on the attribute order in the
                // markup.
                Photos.Add(SelectedNodes[NodeIndex].Attributes[1].Value);

            }
            return Photos;
            }
            catch (Exception)
            {
                // Any network or parse failure yields null rather than an empty list, so callers
                // must check for null.
                return null;
            }
        }
    }
}
