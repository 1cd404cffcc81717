using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xamarin.Forms;

namespace DraviTix.Tests.Forms
{
    // The UI thread a hosted page runs on: what the test does, then what it posts and its async void handlers, until idle.
    sealed class UiThread : SynchronizationContext
    {
        /// <summary>
        /// Unbounded; Post never blocks, and the work only runs inside the loop in Run.
        /// </summary>
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        int running;

        /// <summary>
        /// Posted callbacks never run inline; they wait for the loop in Run, on the test thread.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

        /// <summary>
        /// Async void methods report their start here, and the loop keeps going while any of them
        /// are still running.
        /// </summary>
        public override void OperationStarted() => Interlocked.Increment(ref running);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref running);
            // The empty action wakes a waiting TryTake, so the loop checks the count again at once
            // instead of waiting out the timeout.
            queue.Add(() => { });
        }

        public static void Run(Action action)
        {
            var previous = Current;
            var ui = new UiThread();
            SetSynchronizationContext(ui);
            try
            {
                action();
                // The loop ends only when nothing is queued for 20 ms and no async void method is
                // still running; after 30 seconds it throws instead of hanging.
                var deadline = DateTime.UtcNow.AddSeconds(30);
                while (true)
                {
                    // An exception thrown by queued work propagates out of Run and fails the test.
                    if (ui.queue.TryTake(out var work, 20))
                        work();
                    else if (Volatile.Read(ref ui.running) == 0)
                        break;
                    if (DateTime.UtcNow > deadline)
                        throw new TimeoutException("The page did not settle.");
                }
            }
            finally
            {
                // The previous context comes back even after a timeout or a failing action.
                SetSynchronizationContext(previous);
            }
        }
    }

    // What the phone shows of a page: its visible elements, their texts, and taps by shown text.
    static class Shown
    {
        /// <summary>
        /// Depth-first, root before its children, so Texts follows the page's top-to-bottom order
        /// that the tests count on.
        /// </summary>
        public static IEnumerable<Element> All(Element root) =>
            new[] { root }.Concat(Xamarin.Forms.Internals.Screen.Children(root).SelectMany(All));

        public static List<string> Texts(Element root) =>
            All(root).Select(Xamarin.Forms.Internals.Screen.Text).Where(t => t != null).ToList();

        /// <summary>
        /// Matches the whole text exactly; First throws InvalidOperationException when no element
        /// shows it.
        /// </summary>
        public static void Tap(Element root, string text) =>
            Xamarin.Forms.Internals.Screen.Tap(All(root).First(e => Xamarin.Forms.Internals.Screen.Text(e) == text));

        // A hosted page: laid out on a phone screen, then shown.
        public static T Host<T>(T page) where T : Page
        {
            UiThread.Run(() =>
            {
                // A 360 by 640 phone screen in portrait.
                page.Layout(new Rectangle(0, 0, 360, 640));
                page.SendAppearing();
            });
            return page;
        }
    }
}
