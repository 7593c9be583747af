// Stand-in for the phone's main thread: a single-threaded loop that runs posts, BeginInvokeOnMainThread
// and timers one at a time, and counts the async void handlers that are still running, so that a
// driver can wait until every handler it set off is done. An exception a handler throws comes back
// out of Run.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace Host
{
    public sealed class Loop : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        int running;

        public bool IsMainThread => Current == this;

        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using var done = new ManualResetEventSlim();
            Post(_ => { try { d(state); } finally { done.Set(); } }, null);
            done.Wait();
        }

        public override void OperationStarted() => Interlocked.Increment(ref running);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref running);
            queue.Add(() => { });
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>
        /// Runs the action on the loop, then everything it set off, until the loop is idle.
        /// </summary>
        public void Run(Action action)
        {
            Post(_ => action(), null);
            Pump(() => queue.Count == 0 && Volatile.Read(ref running) == 0, TimeSpan.FromSeconds(30));
        }

        /// <summary>
        /// Runs until the process is stopped, calling whenIdle each time the loop has gone idle.
        /// </summary>
        public void RunForever(Action start, Action whenIdle)
        {
            Post(_ => start(), null);
            Pump(() =>
            {
                if (queue.Count == 0 && Volatile.Read(ref running) == 0)
                    whenIdle();
                return false;
            }, Timeout.InfiniteTimeSpan);
        }

        void Pump(Func<bool> idle, TimeSpan limit)
        {
            SynchronizationContext previous = Current;
            SetSynchronizationContext(this);
            var clock = Stopwatch.StartNew();
            try
            {
                while (!idle())
                {
                    TimeSpan left = limit == Timeout.InfiniteTimeSpan ? limit : limit - clock.Elapsed;
                    if ((left < TimeSpan.Zero && left != Timeout.InfiniteTimeSpan) || !queue.TryTake(out Action item, left))
                        throw new TimeoutException($"the app was still busy after {limit}");
                    item();
                }
            }
            catch
            {
                // What was left running will never finish: start the next run on an empty loop.
                while (queue.TryTake(out _)) { }
                running = 0;
                throw;
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }
    }
}
