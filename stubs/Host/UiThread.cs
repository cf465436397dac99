// The stand-in phone (a stand-in for the Android head and device): the phone's one UI thread, a
// single-threaded SynchronizationContext with a work queue, and the wait until the app is idle.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Host
{
    public sealed class UiThread : SynchronizationContext
    {
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(50);
        static readonly TimeSpan GiveUp = TimeSpan.FromSeconds(30);

        readonly object _lock = new object();
        readonly Queue<Action> _queue = new Queue<Action>();
        bool _executing;
        bool _stopped;
        int _operations;
        Thread _thread;

        /// <summary>Set by the phone: true while a dialog waits for the person's answer.</summary>
        public Func<bool> DialogOpen { get; set; } = () => false;

        public bool IsCurrent => Thread.CurrentThread == _thread;

        /// <summary>Runs the queue on the calling thread until Stop.</summary>
        public void Run()
        {
            _thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
            while (true)
            {
                Action work;
                lock (_lock)
                {
                    while (_queue.Count == 0 && !_stopped)
                        Monitor.Wait(_lock);
                    if (_stopped)
                        return;
                    work = _queue.Dequeue();
                    _executing = true;
                }
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    // On a device this would end the app; the stand-in reports it and goes on.
                    Console.Error.WriteLine("unhandled exception on the UI thread: " + ex);
                }
                finally
                {
                    lock (_lock)
                        _executing = false;
                }
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                _stopped = true;
                Monitor.PulseAll(_lock);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        public override SynchronizationContext CreateCopy() => this;

        public override void OperationStarted() => Interlocked.Increment(ref _operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref _operations);

        public void Enqueue(Action work)
        {
            lock (_lock)
            {
                if (_stopped)
                    return;
                _queue.Enqueue(work);
                Monitor.PulseAll(_lock);
            }
        }

        /// <summary>Runs work on the UI thread and waits for it; its exception is rethrown here.</summary>
        public T Invoke<T>(Func<T> work)
        {
            if (IsCurrent)
                return work();
            T result = default;
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() =>
                {
                    try { result = work(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                throw new InvalidOperationException(error.Message, error);
            return result;
        }

        public void Invoke(Action work) => Invoke(() => { work(); return 0; });

        bool QueueBusy()
        {
            lock (_lock)
                return _queue.Count > 0 || _executing;
        }

        bool Busy() => QueueBusy() || (Volatile.Read(ref _operations) > 0 && !DialogOpen());

        /// <summary>
        /// Waits until the queue is empty and no async void operation is outstanding (or a dialog
        /// waits for an answer) for a short quiet spell; a pending timer is not work. Then observe
        /// runs on the UI thread so the phone can catch up (platform-enabled pages, the shown page);
        /// when it changed something, the wait goes on. It also runs after each quiet spell of the
        /// queue alone. Returns false when it gave up after 30 s.
        /// </summary>
        public bool WaitIdle(Func<bool> observe)
        {
            var clock = Stopwatch.StartNew();
            TimeSpan? quietSince = null;
            TimeSpan? queueQuietSince = null;
            while (clock.Elapsed < GiveUp)
            {
                if (Busy())
                    quietSince = null;
                else if (quietSince == null)
                    quietSince = clock.Elapsed;
                else if (clock.Elapsed - quietSince >= Quiet)
                {
                    if (!Invoke(observe))
                        return true;
                    quietSince = null;
                }
                // Also while async work is still out: a device shows the pages as they come, so a
                // dialog that such work opens on a new page is sent.
                if (QueueBusy() || quietSince != null)
                    queueQuietSince = null;
                else if (queueQuietSince == null)
                    queueQuietSince = clock.Elapsed;
                else if (clock.Elapsed - queueQuietSince >= Quiet)
                {
                    Invoke(observe);
                    queueQuietSince = null;
                }
                Thread.Sleep(5);
            }
            return false;
        }
    }
}
