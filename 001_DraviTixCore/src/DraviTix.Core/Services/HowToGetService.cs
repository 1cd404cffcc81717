/*
 * Produces the list of travel guide entries (title, detail link, image link) in the current app
 * language. When the device reports a network connection, it downloads a page chosen by the
 * language code, parses it with HtmlAgilityPack and reads each entry from fixed child positions
 * under the first element whose id contains "how_to_get". Without a connection it returns a
 * hard-coded list of eleven entries built by GetStaticHowToGets. Both paths read the same shared
 * language setting, so both follow whatever language is current at call time.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Extensions;
using DraviTix.Core.Models;
using Plugin.Connectivity;

namespace DraviTix.Core.Services
{
    public class HowToGetService : IHowToGetService
    {
        /// <summary>
        /// Returns either the offline list or the parsed online list. The parsed list can have a
        /// different count and different entries from the offline one, because it follows whatever
        /// the page holds.
        /// </summary>
        public async Task<IEnumerable<IHowToGet>> GetHowToGetsAsync()
        {
            // The offline list is used only when no connection is reported before the request. A
            // download or parse that fails after this check is not caught here, and its exception
            // reaches the caller.
            if (!CrossConnectivity.Current.IsConnected)
                return GetStaticHowToGets();

            var httpClient = new HttpClient();
            // The language code goes into the first path segment. This is the same layout the
            // offline DetailUrl values use for their ka, en and ru variants. GetStringAsync throws
            // on a non-success status code rather than returning an empty string.
            var response = await httpClient.GetStringAsync($"http://travel-portal.example/{Translations.WordsOptions.Instance.CurrentLanguage.GetLanguageCode()}/rogor-camoxvidet");

            var document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(response);

            // SelectSingleNode returns null when nothing matches, and the loop below then fails on
            // the null container. If several ids contain the text, only the first matching element
            // in document order is used.
            var howToGetContainer = document.DocumentNode
                .SelectSingleNode("//*[contains(@id,'how_to_get')]");

            var result = new List<IHowToGet>();

            // HtmlAgilityPack keeps whitespace text nodes as children, so the loop reads only odd
            // indices and expects element children to alternate with text nodes. Example: children
            // [text, item, text, item, text] (Count 5) give indices 1 and 3 and so two entries.
            // Inside each item, the node at index 1 supplies its first attribute as DetailUrl. Its
            // child at index 1 supplies its second attribute as ImageUrl, and its child at index 3
            // supplies the text as Title. DeEntitizeValue decodes HTML entities in those attribute
            // values. A different child or attribute order yields wrong fields or an exception.
            for (var index = 1; index < howToGetContainer.ChildNodes.Count; index += 2)
                result.Add(new HowToGet
                {
                    DetailUrl = howToGetContainer.ChildNodes[index].ChildNodes[1].Attributes[0].DeEntitizeValue,
                    ImageUrl = howToGetContainer.ChildNodes[index].ChildNodes[1].ChildNodes[1].Attributes[1].DeEntitizeValue,
                    Title = howToGetContainer.ChildNodes[index].ChildNodes[1].ChildNodes[3].InnerText
                });

            // The list is empty when the container has fewer than two child nodes.
            return result;
        }

        /// <summary>
        /// Builds eleven fixed entries: a general one followed by one per origin country. A new
        /// list is created on every call.
        /// </summary>
        IEnumerable<IHowToGet> GetStaticHowToGets()
        {
            // The language is read once, so every entry in the returned list uses the same
            // language even if the setting changes while the list is being built.
            var currentLanguage = Translations.WordsOptions.Instance.CurrentLanguage;

            return new List<IHowToGet>
            {
                new HowToGet
                {
                    // Each field chooses its text with nested conditionals: Georgian takes the
                    // first value, English the second, and any other language takes the third.
                    // ImageUrl is set to the literal text "Nothing", not null, so code that shows
                    // images receives a non-empty string for every offline entry.
                    Title = currentLanguage == Translations.Language.Georgian ? "ზოგადი ინფორმაცია" : currentLanguage == Translations.Language.English ? "GENERAL INFORMATION" : "ПУТЕШЕСТВИЕ ДО АДЖАРИИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/travel-to-ajara" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/travel-to-ajara" : "http://travel-portal.example/ru/rogor-camoxvidet/travel-to-ajara",
                    ImageUrl = "Nothing"
                },
                new HowToGet
                {
                    Title = currentLanguage == Translations.Language.Georgian ? "როგორ ჩამოხვიდეთ სომხეთიდან" : currentLanguage == Translations.Language.English ? "FROM ARMENIA TO BELRETOR" : "ИЗ АРМЕНИИ В БАТУМИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/from-armenia-to-belretor" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/from-armenia-to-belretor" : "http://travel-portal.example/ru/rogor-camoxvidet/from-armenia-to-belretor",
                    ImageUrl = "Nothing"
                },
                new HowToGet
                {
                    Title = currentLanguage == Translations.Language.Georgian ? "როგორ ჩამოხვიდეთ თურქეთიდან" : currentLanguage == Translations.Language.English ? "FROM TURKEY TO BELRETOR" : "ИЗ ТУРЦИИ В БАТУМИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/from-turkey-to-belretor" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/from-turkey-to-belretor" : "http://travel-portal.example/ru/rogor-camoxvidet/from-turkey-to-belretor",
                    ImageUrl = "Nothing"
                },
                new HowToGet
                {
                    Title = currentLanguage == Translations.Language.Georgian ? "როგორ ჩამოხვიდეთ აზერბაიჯანიდან" : currentLanguage == Translations.Language.English ? "FROM AZERBAIJAN TO BELRETOR" : "ИЗ АЗЕРБАЙДЖАНА В БАТУМИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/from-azerbaijan-to-belretor" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/from-azerbaijan-to-belretor" : "http://travel-portal.example/ru/rogor-camoxvidet/from-azerbaijan-to-belretor",
                    ImageUrl = "Nothing"
                },
                new HowToGet
                {
                    Title = currentLanguage == Translations.Language.Georgian ? "როგორ ჩამოხვიდეთ ყაზახეთიდან" : currentLanguage == Translations.Language.English ? "FROM KAZAKHSTAN TO BELRETOR" : "ИЗ КАЗАХСТАНА В БАТУМИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/from-kazakhstan-to-belretor" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/from-kazakhstan-to-belretor" : "http://travel-portal.example/ru/rogor-camoxvidet/from-kazakhstan-to-belretor",
                    ImageUrl = "Nothing"
                },
                new HowToGet
                {
                    Title = currentLanguage == Translations.Language.Georgian ? "როგორ ჩამოხვიდეთ პოლონეთიდან" : currentLanguage == Translations.Language.English ? "FROM POLAND TO BELRETOR" : "ИЗ ПОЛЬШИ В БАТУМИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/from-poland-to-belretor" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/from-poland-to-belretor" : "http://travel-portal.example/ru/rogor-camoxvidet/from-poland-to-belretor",
                    ImageUrl = "Nothing"
                },
                new HowToGet
                {
                    Title = currentLanguage == Translations.Language.Georgian ? "როგორ ჩამოხვიდეთ ბელარუსიიდან" : currentLanguage == Translations.Language.English ? "FROM BELARUS TO BELRETOR" : "ИЗ БЕЛОРУССИИ В БАТУМИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/from-belarus-to-belretor" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/from-belarus-to-belretor" : "http://travel-portal.example/ru/rogor-camoxvidet/from-belarus-to-belretor",
                    ImageUrl = "Nothing"
                },
                new HowToGet
                {
                    Title = currentLanguage == Translations.Language.Georgian ? "როგორ ჩამოხვიდეთ რუსეთიდან" : currentLanguage == Translations.Language.English ? "FROM RUSSIA TO BELRETOR" : "ИЗ РОССИИ В БАТУМИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/from-russia-to-belretor" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/from-russia-to-belretor" : "http://travel-portal.example/ru/rogor-camoxvidet/from-russia-to-belretor",
                    ImageUrl = "Nothing"
                },
                new HowToGet
                {
                    Title = currentLanguage == Translations.Language.Georgian ? "როგორ ჩამოხვიდეთ უკრაინიდან" : currentLanguage == Translations.Language.English ? "FROM UKRAINE TO BELRETOR" : "ИЗ УКРАИНЫ В БАТУМИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/from-ukraine-to-belretor" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/from-ukraine-to-belretor" : "http://travel-portal.example/ru/rogor-camoxvidet/from-ukraine-to-belretor",
                    ImageUrl = "Nothing"
                },
                new HowToGet
                {
                    Title = currentLanguage == Translations.Language.Georgian ? "როგორ ჩამოხვიდეთ ისრაელიდან" : currentLanguage == Translations.Language.English ? "FROM ISRAEL TO BELRETOR" : "ИЗ ИЗРАИЛЯ В БАТУМИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/from-israel-to-belretor" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/from-israel-to-belretor" : "http://travel-portal.example/ru/rogor-camoxvidet/from-israel-to-belretor",
                    ImageUrl = "Nothing"
                },
                new HowToGet
                {
                    Title = currentLanguage == Translations.Language.Georgian ? "როგორ ჩამოხვიდეთ ლიტვიდან" : currentLanguage == Translations.Language.English ? "FROM LITHUANIA TO BELRETOR" : "ИЗ ЛИТВЫ В БАТУМИ",
                    DetailUrl = currentLanguage == Translations.Language.Georgian ? "http://travel-portal.example/ka/rogor-camoxvidet/from-lithuania-to-belretor" : currentLanguage == Translations.Language.English ? "http://travel-portal.example/en/rogor-camoxvidet/from-lithuania-to-belretor" : "http://travel-portal.example/ru/rogor-camoxvidet/from-lithuania-to-belretor",
                    ImageUrl = "Nothing"
                }
            };
        }
    }
}
