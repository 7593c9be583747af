/*
 * Each Start captures the current CancellationTokenSource; Stop swaps in a fresh one and cancels
 * the old, so loops started earlier end while later Starts use the new source.
 */
using System;
using System.Threading;
using Xamarin.Forms;

namespace CalmeTix
{
    /// <summary>
    /// Calls back every interval on the main thread until stopped; Stop then Start restarts it.
    /// </summary>
    public class MyTimer
    {
        readonly TimeSpan interval;
        readonly Action callback;
        CancellationTokenSource cancellation = new CancellationTokenSource();

        public MyTimer(TimeSpan interval, Action callback)
        {
            this.interval = interval;
            this.callback = callback;
        }

        public void Start()
        {
            CancellationTokenSource running = cancellation;
            Device.StartTimer(interval, () =>
            {
                // Stop takes effect at the next tick, which then skips the callback; two Starts
                // without a Stop run two loops.
                if (running.IsCancellationRequested)
                    return false;
                callback();
                return true;
            });
        }

        public void Stop()
        {
            Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
        }
    }
}
