// Stand-in for the phone's main (UI) thread: one thread that runs posted work items and timers in
// the order they fall due, with a SynchronizationContext so awaits on it come back to it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Phone
{
    public sealed class MainLoop
    {
        readonly object _gate = new object();
        readonly List<WorkItem> _items = new List<WorkItem>();
        readonly Stopwatch _clock = Stopwatch.StartNew();
        readonly Thread _thread;
        long _sequence;
        bool _running;
        long _lastWorkAt;

        class WorkItem
        {
            public long Due;
            public long Sequence;
            public Action Action;
            // A repeating timer after its first run: it does not keep the app from being idle.
            public bool Background;
        }

        public MainLoop()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "phone main thread" };
            _thread.Start();
        }

        /// <summary>Called with whatever a work item throws (on a phone the app would crash).</summary>
        public event Action<Exception> Error;

        /// <summary>Called on the main thread after each work item (the renderer's turn).</summary>
        public event Action AfterWork;

        public bool IsMainThread => Thread.CurrentThread == _thread;

        long Now => _clock.ElapsedMilliseconds;

        public void Post(Action action) => Add(action, 0, false);

        /// <summary>
        /// Device.StartTimer: the callback runs on this thread after each interval while it returns
        /// true. Its repeats count as work only when repeatsAreWork (animation frames).
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback, bool repeatsAreWork = false)
        {
            long delay = Math.Max(0, (long)interval.TotalMilliseconds);
            void Schedule(bool background) => Add(() =>
            {
                if (callback())
                {
                    Schedule(!repeatsAreWork);
                }
            }, delay, background);
            Schedule(false);
        }

        void Add(Action action, long delay, bool background)
        {
            lock (_gate)
            {
                _items.Add(new WorkItem { Due = Now + delay, Sequence = _sequence++, Action = action, Background = background });
                Monitor.PulseAll(_gate);
            }
        }

        public Task InvokeAsync(Action action) => InvokeAsync(() => { action(); return true; });

        public Task<T> InvokeAsync<T>(Func<T> function) => InvokeAsync(() => Task.FromResult(function()));

        /// <summary>Runs the function on the main thread; the task ends when the function's task does.</summary>
        public Task<T> InvokeAsync<T>(Func<Task<T>> function)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(async () =>
            {
                try
                {
                    done.SetResult(await function());
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            });
            return done.Task;
        }

        /// <summary>
        /// True when nothing runs, no work has run for the quiet time, and nothing but repeating
        /// timers falls due within the horizon.
        /// </summary>
        public bool IsQuiet(TimeSpan quiet, TimeSpan horizon)
        {
            lock (_gate)
            {
                long now = Now;
                if (_running || now - _lastWorkAt < (long)quiet.TotalMilliseconds)
                {
                    return false;
                }
                foreach (WorkItem item in _items)
                {
                    if (!item.Background && item.Due <= now + (long)horizon.TotalMilliseconds)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        void Run()
        {
            SynchronizationContext.SetSynchronizationContext(new LoopContext(this));
            while (true)
            {
                WorkItem next = Take();
                try
                {
                    next.Action();
                    AfterWork?.Invoke();
                }
                catch (Exception ex)
                {
                    Error?.Invoke(ex);
                }
                lock (_gate)
                {
                    _running = false;
                    if (!next.Background)
                    {
                        _lastWorkAt = Now;
                    }
                }
            }
        }

        WorkItem Take()
        {
            lock (_gate)
            {
                while (true)
                {
                    WorkItem first = null;
                    foreach (WorkItem item in _items)
                    {
                        if (first == null || item.Due < first.Due || (item.Due == first.Due && item.Sequence < first.Sequence))
                        {
                            first = item;
                        }
                    }
                    long now = Now;
                    if (first != null && first.Due <= now)
                    {
                        _items.Remove(first);
                        _running = true;
                        return first;
                    }
                    Monitor.Wait(_gate, first == null ? Timeout.Infinite : (int)Math.Min(int.MaxValue, first.Due - now));
                }
            }
        }

        class LoopContext : SynchronizationContext
        {
            readonly MainLoop _loop;

            public LoopContext(MainLoop loop)
            {
                _loop = loop;
            }

            public override void Post(SendOrPostCallback d, object state) => _loop.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_loop.IsMainThread)
                {
                    d(state);
                }
                else
                {
                    _loop.InvokeAsync(() => d(state)).GetAwaiter().GetResult();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
