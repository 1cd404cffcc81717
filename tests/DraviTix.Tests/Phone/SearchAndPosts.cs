using System;
using System.Diagnostics;
using System.Threading;
using Xunit;
using P = Android.Device.Phone;

namespace DraviTix.Tests.Phone
{
    // Shared steps of the search, blog, post, reasons and tourism tests.
    static class SearchAndPosts
    {
        // A fresh phone past the intro, on the main screen.
        public static void MainScreen(Device device)
        {
            device.StartPhone();
            for (int i = 0; i < 4; i++)
                P.Tap("nextBtn");
        }

        // Types into the search bar; the list follows the app's own 800 ms timer, which the idle wait does not count,
        // so the screen is read until it shows what is expected.
        public static string Search(string text, string expected)
        {
            P.Type("SearchBar", text);
            var clock = Stopwatch.StartNew();
            while (true)
            {
                P.RunUntilIdle();
                var screen = P.Screen();
                if (screen.Contains(expected) || clock.Elapsed > TimeSpan.FromSeconds(10))
                    return screen;
                Thread.Sleep(100);
            }
        }

        public static void NoErrors() => Assert.DoesNotContain(P.Log, line => line.StartsWith("error"));
    }
}
