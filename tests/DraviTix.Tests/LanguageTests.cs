/*
 * Switches WordsOptions.Instance.CurrentLanguage between English, Georgian and Russian on one set
 * of services and checks that reasons, catalog URLs and filter titles, static menu items, Words
 * strings and the local strings all follow the current language.
 */
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using Xunit;

namespace DraviTix.Tests
{
    [Collection("Device")]
    public class LanguageTests
    {
        public LanguageTests(Device device) => device.Start();

        [Fact]
        public async Task ChangingTheLanguageChangesWhatTheServicesReturn()
        {
            var reasons = Device.Get<ICachedReasonService>();
            var english = (await reasons.GetReasonsAsync()).First().Title;

            WordsOptions.Instance.CurrentLanguage = Language.Georgian;
            // The same reason service returns a different title after each switch, so its cache
            // does not outlive a language change.
            var georgian = (await reasons.GetReasonsAsync()).First().Title;
            var hotel = (await Device.Get<ICachedCatalogService>().GetToStays(CategoryID: 1)).First();
            var menu = Device.Get<IStaticMenuItemService>().GetStaticMenuItem("visaRegimeTag");
            // Captured while Georgian is current: Words reads the language on each access, as the
            // later Russian Words.Events check shows.
            var georgianWords = (Words.Events, Words.CategoryFiltersGroup);

            WordsOptions.Instance.CurrentLanguage = Language.Russian;
            var russian = (await reasons.GetReasonsAsync()).First().Title;

            Assert.Equal("Mountains and waterfalls", english);
            Assert.Equal("მთები და ჩანჩქერები", georgian);
            Assert.Equal("Горы и водопады", russian);
            Assert.StartsWith("http://city-guide.example/ka/catalog/", hotel.Url);
            Assert.Equal("სასტუმროები", hotel.Filters.Last().Title);
            Assert.Equal("კატეგორიები", georgianWords.CategoryFiltersGroup);
            Assert.Equal("სავიზო რეჟიმი", menu.Title);
            Assert.Equal("ღონისძიებები", georgianWords.Events);
            Assert.Equal("События", Words.Events);
            Assert.Equal("Russian", Device.Get<ILocalStrings>().Get("Language"));
        }
    }
}
