// Stand-in for Android.OS.AsyncTask<TParams,TProgress,TResult>: RunInBackground runs on a background
// worker (one worker, tasks in order, as Android's default serial executor), then OnPostExecute or,
// after Cancel, OnCancelled runs on the UI thread.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public abstract class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object
    {
        volatile bool m_bCancelled;
        bool m_bStarted;

        protected abstract TResult RunInBackground(params TParams[] @params);

        protected virtual void OnPostExecute(TResult result)
        {
        }

        protected virtual void OnCancelled()
        {
        }

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            if (m_bStarted)
                throw new InvalidOperationException("Cannot execute task: the task has already been executed (a task can be executed only once)");
            m_bStarted = true;
            int iGeneration = UiThread.BusyBegin();
            SerialExecutor.Run(() =>
            {
                try
                {
                    if (m_bCancelled)
                    {
                        UiThread.Post(Finish(default(TResult), iGeneration));
                        return;
                    }
                    TResult oResult = RunInBackground(@params);
                    UiThread.Post(Finish(oResult, iGeneration));
                }
                catch (Exception oException)
                {
                    // On Android this kills the app ("An error occurred while executing doInBackground()").
                    UiThread.Post(() =>
                    {
                        UiThread.BusyEnd(iGeneration);
                        throw new InvalidOperationException("An error occurred while executing RunInBackground() of " + GetType().Name, oException);
                    });
                }
            });
            return this;
        }

        public bool Cancel(bool mayInterruptIfRunning)
        {
            // The argument is ignored and a running RunInBackground is never interrupted; the
            // result is true whenever the task was not yet cancelled, even after it finished,
            // whereas Android returns false for a completed task.
            if (m_bCancelled)
                return false;
            m_bCancelled = true;
            return true;
        }

        public bool IsCancelled
        {
            get { return m_bCancelled; }
        }

        /// <summary>The UI-thread end of the task; dropped if the app was started again meanwhile.</summary>
        Action Finish(TResult result, int generation)
        {
            return () =>
            {
                try
                {
                    if (generation != UiThread.Generation)
                        return;
                    if (m_bCancelled)
                        OnCancelled();
                    else
                        OnPostExecute(result);
                }
                finally
                {
                    UiThread.BusyEnd(generation);
                }
            };
        }
    }

    /// <summary>The one background worker shared by all AsyncTasks.</summary>
    static class SerialExecutor
    {
        static readonly BlockingCollection<Action> s_oQueue = new BlockingCollection<Action>();
        static Thread s_oThread;

        public static void Run(Action work)
        {
            lock (s_oQueue)
            {
                if (s_oThread == null)
                {
                    s_oThread = new Thread(() => { foreach (Action a in s_oQueue.GetConsumingEnumerable()) a(); });
                    s_oThread.IsBackground = true;
                    s_oThread.Name = "AsyncTask #1";
                    s_oThread.Start();
                }
            }
            s_oQueue.Add(work);
        }
    }
}
