// Stand-in for Mono.Android's Android.OS.Looper: the one UI thread of the process. It is a
// dedicated thread running a single-threaded SynchronizationContext, so activity lifecycle,
// view events, Handler posts, RunOnUiThread and await continuations all run on it in order.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        static readonly object sync = new object();
        static Looper mainLooper;

        internal readonly MessageQueue Queue;

        Looper()
        {
            Queue = new MessageQueue();
        }

        /// <summary>
        /// The UI thread's looper; the thread starts on first use.
        /// </summary>
        public static Looper MainLooper
        {
            get
            {
                lock (sync)
                {
                    if (mainLooper == null)
                    {
                        mainLooper = new Looper();
                        mainLooper.Queue.Start();
                    }
                    return mainLooper;
                }
            }
        }

        public bool IsCurrentThread => Queue.IsCurrentThread;
    }

    /// <summary>
    /// The UI thread's message queue: posts run in due-time order, one at a time, with this
    /// context current. For the idle check it counts the async void operations, the HTTP
    /// requests in flight and the work the UI thread started that runs on other threads (a
    /// database call it awaits, say): such work carries the UI thread's execution context.
    /// </summary>
    internal sealed class MessageQueue : SynchronizationContext
    {
        sealed class Message
        {
            public long Due;
            public SendOrPostCallback Callback;
            public object State;
        }

        readonly List<Message> messages = new List<Message>();
        readonly object sync = new object();
        Thread thread;
        int running;
        int operations;
        static readonly AsyncLocal<bool> startedOnUiThread = new AsyncLocal<bool>(CountWork);
        static Thread uiThread;
        static int workElsewhere;

        public bool IsCurrentThread => Thread.CurrentThread == thread;

        public void Start()
        {
            DiagnosticListener.AllListeners.Subscribe(new HttpRequests());
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            uiThread = thread;
            thread.Start();
        }

        /// <summary>
        /// Another thread takes up or leaves work that the UI thread started.
        /// </summary>
        static void CountWork(AsyncLocalValueChangedArgs<bool> e)
        {
            if (!e.ThreadContextChanged || e.CurrentValue == e.PreviousValue || Thread.CurrentThread == uiThread)
                return;
            if (e.CurrentValue)
                Interlocked.Increment(ref workElsewhere);
            else
                Interlocked.Decrement(ref workElsewhere);
        }

        /// <summary>
        /// Counts HttpClient's requests between their start and stop events.
        /// </summary>
        sealed class HttpRequests : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public static int InFlight;

            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut"));
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                    Interlocked.Increment(ref InFlight);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                    Interlocked.Decrement(ref InFlight);
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Enqueue(d, state, 0);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrentThread)
            {
                d(state);
                return;
            }
            Exception error = null;
            var done = new ManualResetEventSlim();
            Enqueue(s =>
            {
                try
                {
                    d(s);
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            }, state, 0);
            // A UI thread that stays blocked is an ANR on a device; the caller is told.
            if (!done.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("the UI thread did not respond within 60 s (ANR)");
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref operations);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
        }

        public void Enqueue(SendOrPostCallback d, object state, long delayMillis)
        {
            lock (sync)
            {
                var message = new Message
                {
                    Due = System.Environment.TickCount64 + Math.Max(0, delayMillis),
                    Callback = d,
                    State = state,
                };
                int i = messages.Count;
                while (i > 0 && messages[i - 1].Due > message.Due)
                    i--;
                messages.Insert(i, message);
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>
        /// Drops every pending post (the app's process is gone).
        /// </summary>
        public void Clear()
        {
            lock (sync)
                messages.Clear();
        }

        /// <summary>
        /// True when nothing runs, nothing is due within the horizon and no async void
        /// operation, HTTP request or work started from the UI thread is outstanding.
        /// </summary>
        public bool IsIdle(long horizonMillis)
        {
            lock (sync)
            {
                if (running > 0 || Volatile.Read(ref operations) > 0 || Volatile.Read(ref HttpRequests.InFlight) > 0 || Volatile.Read(ref workElsewhere) > 0)
                    return false;
                long limit = System.Environment.TickCount64 + horizonMillis;
                return messages.Count == 0 || messages[0].Due > limit;
            }
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            startedOnUiThread.Value = true;
            while (true)
            {
                Message next;
                lock (sync)
                {
                    while (true)
                    {
                        long now = System.Environment.TickCount64;
                        if (messages.Count > 0 && messages[0].Due <= now)
                        {
                            next = messages[0];
                            messages.RemoveAt(0);
                            running++;
                            break;
                        }
                        int wait = messages.Count > 0 ? (int)Math.Min(int.MaxValue, messages[0].Due - now) : Timeout.Infinite;
                        Monitor.Wait(sync, wait);
                    }
                }
                try
                {
                    next.Callback(next.State);
                }
                catch (Exception e)
                {
                    Android.App.ActivityThread.ReportCrash(e);
                }
                finally
                {
                    lock (sync)
                        running--;
                }
            }
        }
    }
}
