/*
 * Checks the intro on a first start and the main screen it leads to, then a second start that
 * keeps the data. These tests call Android.Device.Phone by its full name rather than through an
 * alias.
 */
using Xunit;
using static DraviTix.Tests.Phone.Drive;

namespace DraviTix.Tests.Phone
{
    [Collection("Device")]
    public class StartTests
    {
        readonly Device device;

        public StartTests(Device device)
        {
            this.device = device;
        }

        [Fact]
        public void FirstStartShowsTheIntroThenLoadsTheMainScreenWithEachTabFromTheServer()
        {
            device.StartPhone();
            var intro = Android.Device.Phone.Screen();
            Assert.StartsWith("IntroActivity", intro);
            // The intro has four pages, and the first one has no Previous button.
            Assert.Contains("#introPager page 0 of 4", intro);
            Assert.DoesNotContain("#previousBtn", intro);

            Android.Device.Phone.Tap("nextBtn");
            Assert.Contains("#previousBtn \"Previous\"", Android.Device.Phone.Screen());
            Android.Device.Phone.Tap("nextBtn");
            Android.Device.Phone.Tap("nextBtn");
            var last = Android.Device.Phone.Screen();
            // Three Next taps reach the last page, index 3, where the button reads "Done".
            Assert.Contains("#introPager page 3 of 4", last);
            Assert.Contains("#nextBtn \"Done\"", last);
            // Previous turns the button back to "Next"; the two taps that follow go from page 2 to
            // 3 and then press Done, which leaves the intro.
            Android.Device.Phone.Tap("previousBtn");
            Assert.Contains("#nextBtn \"Next\"", Android.Device.Phone.Screen());
            Android.Device.Phone.Tap("nextBtn");
            Android.Device.Phone.Tap("nextBtn");

            Assert.StartsWith("MainActivity", Android.Device.Phone.Screen());
            var tabs = new[]
            {
                ("Events", "Black Sea Jazz Festival"), ("To stay", "Sea Breeze Hotel"), ("To Eat", "Khachapuri House"),
                ("Other", "Gonio Fortress"), ("Tours", "Old Batumi walking route"), ("Tourism", "Beach tourism"),
                ("Reasons", "botanical"), ("Blog", "World about us"),
            };
            // Tab i must be ViewPager page i of 8 and must show a known item from its data, which
            // shows that the tab has loaded.
            for (int i = 0; i < tabs.Length; i++)
            {
                Android.Device.Phone.Tap("\"" + tabs[i].Item1 + "\"");
                var screen = Android.Device.Phone.Screen();
                Assert.Contains("#ViewPager page " + i + " of 8", screen);
                Assert.Contains(tabs[i].Item2, screen);
            }
            NoErrors();
        }

        [Fact]
        public void SecondStartGoesStraightThroughLoading()
        {
            // MainScreen runs first so that data is stored; the restart that keeps it must go
            // straight to MainActivity with an event already shown.
            MainScreen(device);

            device.StartPhone(keepData: true);
            var screen = Android.Device.Phone.Screen();
            Assert.StartsWith("MainActivity", screen);
            Assert.Contains("Black Sea Jazz Festival", screen);
        }
    }
}
