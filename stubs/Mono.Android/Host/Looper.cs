// Part of the Android host stand-in: the main (UI) thread with its message queue, installed as its SynchronizationContext.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.Host
{
    internal sealed class Looper : SynchronizationContext
    {
        readonly Queue<Action> queue = new();
        readonly Thread thread;
        int running, operations;
        bool quit;

        public Looper()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        public void Post(Action a)
        {
            lock (queue) { queue.Enqueue(a); Monitor.PulseAll(queue); }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => Invoke(() => { d(state); return 0; });
        public override SynchronizationContext CreateCopy() => this;
        public override void OperationStarted() => Interlocked.Increment(ref operations);
        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        // Runs f on the UI thread and waits for it; exceptions come back to the caller.
        public T Invoke<T>(Func<T> f, TimeSpan? timeout = null)
        {
            if (IsCurrent) return f();
            T result = default; Exception error = null;
            var done = new ManualResetEventSlim();
            Post(() => { try { result = f(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            if (!done.Wait(timeout ?? Timeout.InfiniteTimeSpan)) throw new TimeoutException("the UI thread is blocked (Application Not Responding)");
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        public void Quit() { lock (queue) { quit = true; Monitor.PulseAll(queue); } }

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action a;
                lock (queue)
                {
                    while (queue.Count == 0 && !quit) Monitor.Wait(queue);
                    if (quit) return;
                    a = queue.Dequeue();
                    running = 1;
                }
                try { a(); }
                catch (Exception e) { HostState.Crash(e); }
                finally { lock (queue) running = 0; }
            }
        }

        bool Quiet()
        {
            lock (queue) if (queue.Count > 0 || running != 0) return false;
            if (Volatile.Read(ref operations) > 0 || HostState.HttpInFlight > 0) return false;
            if (ThreadPool.PendingWorkItemCount > 0) return false;
            return BusyPoolThreads() <= BusyBaseline;
        }

        // Pool threads busy before a command started (a test runner's own, a server in the same process) don't count.
        public int BusyBaseline;

        public static int BusyPoolThreads()
        {
            ThreadPool.GetMaxThreads(out int max, out _);
            ThreadPool.GetAvailableThreads(out int avail, out _);
            return max - avail - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
        }

        // Waits until the queue is empty, no async work the UI started is pending, and that holds for the settle time.
        public bool WaitIdle(TimeSpan timeout, int settleMs = 120)
        {
            var sw = Stopwatch.StartNew();
            long quietSince = -1;
            while (sw.Elapsed < timeout)
            {
                if (Quiet())
                {
                    if (quietSince < 0) quietSince = sw.ElapsedMilliseconds;
                    else if (sw.ElapsedMilliseconds - quietSince >= settleMs) return true;
                }
                else quietSince = -1;
                Thread.Sleep(5);
            }
            return false;
        }
    }
}
