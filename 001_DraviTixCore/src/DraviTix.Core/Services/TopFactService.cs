/*
 * Scrapes the city guide's top-facts page in the current language and turns each fact card into a
 * TopFact with an image, a title and a details link. Cards are read from the slider block first,
 * then from every small container, by fixed child-node positions. Any exception along the way, or
 * an empty result, is caught and replaced by the bundled JSON fact list for the current language.
 */
using DraviTix.Core.Models;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using System.Net.Http;
using DraviTix.Core.Translations;
using DraviTix.Core.Extensions;

namespace DraviTix.Core.Services
{
    class TopFactService : ITopFactsService
    {
        public async Task<IEnumerable<ITopFact>> GetTopFactsAsync()
        {
            try
            {
                HttpClient client = new HttpClient();
                // The URL carries the current language's code, and the catch block checks the same
                // language to pick the fallback list.
                string pageContents = await client.GetStringAsync($"http://city-guide.example/{WordsOptions.Instance.CurrentLanguage.GetLanguageCode()}/top-facts");

                Console.WriteLine();


                HtmlDocument htmlDoc = new HtmlDocument();
                htmlDoc.LoadHtml(pageContents);
                // SelectNodes yields null when nothing matches, so indexing [0] throws and control
                // goes to the fallback.
                HtmlNode mainSite = htmlDoc.DocumentNode.SelectNodes("//*[contains(@class,'top-facts__slider-block')]")[0];

                List<ITopFact> topFacts = new List<ITopFact>();

                HtmlNodeCollection ChildSliderSite = mainSite.ChildNodes[1].ChildNodes;
                // Reads every second child starting at index 1. For example, with 5 children only
                // indices 1 and 3 become facts.
                for (int i = 1; i < ChildSliderSite.Count; i = i + 2)
                {
                    // Positional reads: the image is the second attribute of child 1, the title is
                    // the text of child 5's child 1, and the link is the card's first attribute.
                    // Any markup shift throws and triggers the fallback.
                    topFacts.Add(new TopFact
                    {
                        ImageUri = ChildSliderSite[i].ChildNodes[1].Attributes[1].DeEntitizeValue,
                        Title = ChildSliderSite[i].ChildNodes[5].ChildNodes[1].InnerText,
                        DetailsUri = ChildSliderSite[i].Attributes[0].DeEntitizeValue
                    });

                }
                // Small-container facts are appended after the slider facts, so slider items come
                // first in the result.
                HtmlNodeCollection topFactsNode = htmlDoc.DocumentNode.SelectNodes("//*[contains(@class,'top-facts__small-container')]");
                foreach (HtmlNode htmlNode in topFactsNode)
                {
                    for (int i = 1; i < htmlNode.ChildNodes.Count; i = i + 2)
                    {
                        topFacts.Add(new TopFact
                        {
                            ImageUri = htmlNode.ChildNodes[i].ChildNodes[1].Attributes[1].DeEntitizeValue,
                            Title = htmlNode.ChildNodes[i].ChildNodes[5].ChildNodes[1].InnerText,
                            DetailsUri = htmlNode.ChildNodes[i].Attributes[0].DeEntitizeValue
                        });
                    }
                }
                // An empty scrape is treated as a failure, so the caller gets the bundled facts
                // instead of an empty list.
                if (topFacts == null || topFacts.Count == 0)
                {
                    throw new Exception();
                }
                else
                {
                    return topFacts;

                }
            }
            catch (Exception)
            {
                // English and Georgian have their own lists; every other language gets the Russian
                // list.
                if (WordsOptions.Instance.CurrentLanguage == Language.English)
                {
                    return JsonConvert.DeserializeObject<IEnumerable<TopFact>>(Words.TopFactsEn);
                }
                else if (WordsOptions.Instance.CurrentLanguage == Language.Georgian)
                {
                    return JsonConvert.DeserializeObject<IEnumerable<TopFact>>(Words.TopFactsGe);
                }
                else
                {
                    return JsonConvert.DeserializeObject<IEnumerable<TopFact>>(Words.TopFactsRu);
                }
            }
        }
    }
}
