// Stand-in for Xamarin.Forms' Device: timers through the UI SynchronizationContext, named sizes, opening URIs.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Xamarin.Forms
{
    public static class Device
    {
        static readonly HashSet<Timer> timers = new HashSet<Timer>();

        // Set by the host to show a URI in another app; unset, the URI is printed as "external: <uri>".
        public static Action<Uri> UriOpener { get; set; }

        public static void OpenUri(Uri uri)
        {
            if (UriOpener != null)
                UriOpener(uri);
            else
                Console.WriteLine("external: " + uri);
        }

        // Each time the interval passes, the callback is posted to the context of the caller; it runs again while it returns true.
        public static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var context = SynchronizationContext.Current;
            Timer timer = null;
            timer = new Timer(_ =>
            {
                SendOrPostCallback tick = __ =>
                {
                    if (callback())
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else
                        lock (timers)
                        {
                            timers.Remove(timer);
                            timer.Dispose();
                        }
                };
                if (context != null)
                    context.Post(tick, null);
                else
                    tick(null);
            }, null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
            lock (timers)
                timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public static double GetNamedSize(NamedSize size, Type targetElementType)
        {
            return size == NamedSize.Large ? 22 : 14;
        }
    }
}
