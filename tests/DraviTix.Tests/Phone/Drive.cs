using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;
using P = Android.Device.Phone;

namespace DraviTix.Tests.Phone
{
    // Shared steps of the phone tests: commands as typed on the device, and what the screen shows.
    static class Drive
    {
        /// <summary>
        /// Each line runs as one device command, in the order given; no lines means no commands.
        /// </summary>
        public static void Do(params string[] lines)
        {
            foreach (var line in lines)
                P.Command(line);
        }

        public static string Screen() => P.Screen();

        // The top activity's name.
        public static string Top => P.Screen().Split('\n')[0].Trim();

        public static void FinishIntro() => Do("tap nextBtn", "tap nextBtn", "tap nextBtn", "tap nextBtn");

        // A fresh phone past the intro and loading, on the main screen.
        public static void MainScreen(Device device)
        {
            device.StartPhone();
            FinishIntro();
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
                // After 10 s the screen is returned anyway, so the caller's assertion fails on
                // what was shown instead of the loop hanging.
                if (screen.Contains(expected) || clock.Elapsed > TimeSpan.FromSeconds(10))
                    return screen;
                // A short pause between reads keeps the loop from spinning while the app's timer
                // runs.
                Thread.Sleep(100);
            }
        }

        // The texts of the views with this id, top to bottom.
        public static string[] Texts(string screen, string id) =>
            Regex.Matches(screen, "#" + id + " \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// The closing bracket keeps index 1 from matching marker [10]; Single throws unless
        /// exactly one line matches.
        /// </summary>
        public static string Marker(string screen, int index) =>
            screen.Split('\n').Single(l => l.TrimStart().StartsWith("marker [" + index + "]"));

        /// <summary>
        /// A marker counts as selected if its line holds either icon=selected or an icon name
        /// containing _selected.
        /// </summary>
        public static string[] Selected(string screen) =>
            screen.Split('\n').Where(l => l.TrimStart().StartsWith("marker [") && (l.Contains("icon=selected") || l.Contains("_selected"))).ToArray();

        // Distances shown on the cards, in km (cards without coordinates show none).
        public static double[] Distances(string screen, string id) =>
            Texts(screen, id).Where(t => t.Length > 0).Select(t => double.Parse(t.Split(' ')[0], CultureInfo.InvariantCulture)).ToArray();

        /// <summary>
        /// Fails the test if any line in the phone's log starts with "error".
        /// </summary>
        public static void NoErrors() => Assert.DoesNotContain(P.Log, l => l.StartsWith("error"));
    }
}
