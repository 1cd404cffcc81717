// The phone's UI thread (stands in for Android's main looper): one queue, and a SynchronizationContext
// that counts the async void operations still running.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.Device
{
    public sealed class UiThread : SynchronizationContext
    {
        readonly Queue<(SendOrPostCallback, object)> queue = new Queue<(SendOrPostCallback, object)>();
        readonly Thread thread;
        int operations;
        bool running, stopped;

        public UiThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "ui" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        public override SynchronizationContext CreateCopy() => this;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (queue)
            {
                // A post after Stop is dropped silently in this stub, unlike Android, where
                // Handler.Post on a quit looper returns false.
                if (stopped) return;
                queue.Enqueue((d, state));
                Monitor.PulseAll(queue);
            }
        }

        public void Post(Action action) => Post(_ => action(), null);

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state), Timeout.InfiniteTimeSpan);

        // Runs the action on the UI thread and waits for it (up to the cap: a UI thread that does not answer is reported).
        public void Invoke(Action action, TimeSpan cap)
        {
            if (IsCurrent)
            {
                action();
                return;
            }
            ExceptionDispatchInfo error = null;
            var done = new ManualResetEventSlim();
            Post(_ =>
            {
                try { action(); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                finally { done.Set(); }
            }, null);
            if (!done.Wait(cap)) throw new TimeoutException("the UI thread is not responding");
            error?.Throw();
        }

        public override void OperationStarted()
        {
            lock (queue) operations++;
        }

        public override void OperationCompleted()
        {
            lock (queue)
            {
                operations--;
                Monitor.PulseAll(queue);
            }
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                (SendOrPostCallback d, object state) item;
                lock (queue)
                {
                    while (queue.Count == 0 && !stopped) Monitor.Wait(queue);
                    if (stopped) return;
                    item = queue.Dequeue();
                    running = true;
                }
                // An exception from a posted callback is reported and the loop goes on in this
                // stub, unlike Android, where an uncaught exception on the main thread ends the
                // app.
                try { item.d(item.state); }
                catch (Exception e) { Phone.Report(e); }
                finally
                {
                    lock (queue)
                    {
                        running = false;
                        Monitor.PulseAll(queue);
                    }
                }
            }
        }

        // Waits until nothing is queued or running and no async void handler is pending; false when the cap ran out.
        public bool WaitIdle(TimeSpan cap)
        {
            if (IsCurrent) throw new InvalidOperationException("WaitIdle on the UI thread");
            var end = DateTime.UtcNow + cap;
            lock (queue)
            {
                while (queue.Count > 0 || running || operations > 0)
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || stopped) return false;
                    Monitor.Wait(queue, left);
                }
                return true;
            }
        }

        public void Stop()
        {
            lock (queue)
            {
                stopped = true;
                queue.Clear();
                Monitor.PulseAll(queue);
            }
        }
    }
}
