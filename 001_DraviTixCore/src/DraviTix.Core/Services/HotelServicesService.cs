/*
 * Downloads the HTML page at the given link and parses it with HtmlAgilityPack. It walks a fixed
 * path of child nodes under the first element whose class contains "tab-content" and turns each
 * non-empty div there into a Service made of its trimmed text and an image URL. Returns null
 * instead of an empty list when no item could be read.
 */
using FFImageLoading;
using DraviTix.Core.Abstractions.Enums;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Clients;
using DraviTix.Core.Clients.Parameters;
using DraviTix.Core.Extensions;
using DraviTix.Core.Models;
using DraviTix.Core.Services.DTO;
using DraviTix.Core.Translations;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace DraviTix.Core.Services
{
    internal class HotelServicesService : IHotelServicesService
    {
        public async Task<IEnumerable<IService>> GetServicesAsync(string Link)
        {
            HttpClient client = new HttpClient();
            string html = await client.GetStringAsync(Link);
            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            // ChildNodes includes text nodes as well as elements, so these fixed indices depend on
            // the page's whitespace as well as its element layout.
            var items = doc.DocumentNode.SelectNodes("//*[contains(@class,'tab-content')]")[0].ChildNodes[1].ChildNodes[1].ChildNodes.Where(x=>x.Name=="div" && !string.IsNullOrWhiteSpace(x.InnerHtml));
            var list = new List<IService>();
            foreach (var item in items)
            {
                // Any exception while reading an item, such as a missing child node or attribute,
                // skips only that item.
                try
                {
                    Service s = new Service
                    {
                        Title = item.InnerText.TrimStart().TrimEnd(),
                        ImageUrl = item.ChildNodes[1].ChildNodes[1].Attributes[0].Value
                    };

                    list.Add(s);
                }
                catch(Exception e)
                {

                }

            }
            
            // Callers must test for null, because an empty result is returned as null rather than
            // as an empty list.
            if (list.Count == 0)
            {
                return null;
            }
            else
            {
                return list;
            }
        }
    }
}
