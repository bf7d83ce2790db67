// Stand-in for Mono.Android's Android.OS.AsyncTask: OnPreExecute on the caller's thread, the
// background work on a pool thread, then OnPostExecute back on the UI thread. The task counts
// as work in flight for the UI thread's idle check.
using System;
using System.Threading.Tasks;

namespace Android.OS
{
    public abstract class AsyncTask : Java.Lang.Object
    {
        protected AsyncTask()
        {
        }

        Status status = Status.Pending;

        protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);

        protected virtual void OnPreExecute()
        {
        }

        protected virtual void OnPostExecute(Java.Lang.Object result)
        {
        }

        public AsyncTask Execute(params Java.Lang.Object[] @params)
        {
            Run(() => DoInBackground(@params), result => OnPostExecute(result));
            return this;
        }

        internal void Run<T>(Func<T> background, Action<T> post)
        {
            if (status != Status.Pending)
                throw new InvalidOperationException("Cannot execute task: the task is already running or has finished.");
            status = Status.Running;
            OnPreExecute();
            MessageQueue queue = Looper.MainLooper.Queue;
            queue.OperationStarted();
            Task.Run(() =>
            {
                T result = default;
                Exception error = null;
                try
                {
                    result = background();
                }
                catch (Exception e)
                {
                    error = e;
                }
                queue.Post(_ =>
                {
                    try
                    {
                        status = Status.Finished;
                        if (error != null)
                            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
                        post(result);
                    }
                    finally
                    {
                        queue.OperationCompleted();
                    }
                }, null);
            });
        }

        public enum Status
        {
            Pending = 0,
            Running = 1,
            Finished = 2,
        }
    }

    public abstract class AsyncTask<TParams, TProgress, TResult> : AsyncTask
    {
        protected abstract TResult RunInBackground(params TParams[] @params);

        /// <summary>
        /// This throws if called directly, while Mono.Android forwards it to RunInBackground; here
        /// the typed Execute calls RunInBackground itself.
        /// </summary>
        protected sealed override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            throw new NotSupportedException();
        }

        protected virtual void OnPostExecute(TResult result)
        {
        }

        readonly TaskCompletionSource<TResult> completion = new TaskCompletionSource<TResult>();

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            Run(() =>
            {
                try
                {
                    TResult result = RunInBackground(@params);
                    completion.SetResult(result);
                    return result;
                }
                catch (Exception e)
                {
                    completion.SetException(e);
                    throw;
                }
            }, result => OnPostExecute(result));
            return this;
        }

        /// <summary>
        /// Waits for the background work and returns its result (AsyncTask.get()); its exception
        /// is thrown here.
        /// </summary>
        public TResult GetResult()
        {
            // A failure in RunInBackground is thrown unchanged, while Android's get wraps it in an
            // ExecutionException.
            return completion.Task.GetAwaiter().GetResult();
        }
    }
}
