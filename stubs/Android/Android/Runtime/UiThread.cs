// Stand-in for Android's main Looper: the one UI thread of the app. Work is posted to a queue and run
// in order by whichever host thread pumps it (the start program's main thread, or a test's thread).
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.Runtime
{
    public static class UiThread
    {
        class Item
        {
            public DateTime Due;
            public long Seq;
            public Action Work;
        }

        static readonly object s_oGate = new object();
        static readonly List<Item> s_oQueue = new List<Item>();
        static long s_lSeq;
        static int s_iBusy;
        static int s_iGeneration;
        static Thread s_oOwner;

        /// <summary>Receives exceptions thrown by work run on the UI thread (the host prints them).</summary>
        internal static Action<Exception> Crash;

        /// <summary>True on the thread that runs the UI queue.</summary>
        public static bool IsCurrent
        {
            get { return Thread.CurrentThread == s_oOwner; }
        }

        public static void Post(Action work)
        {
            PostDelayed(work, 0);
        }

        public static void PostDelayed(Action work, long ms)
        {
            lock (s_oGate)
            {
                Item oItem = new Item { Due = DateTime.UtcNow.AddMilliseconds(ms), Seq = s_lSeq++, Work = work };
                int i = s_oQueue.Count;
                while (i > 0 && s_oQueue[i - 1].Due > oItem.Due)
                    i--;
                s_oQueue.Insert(i, oItem);
                Monitor.PulseAll(s_oGate);
            }
        }

        /// <summary>Background work in progress (AsyncTasks): the queue is not idle while it runs. Returns the
        /// generation to give back to BusyEnd.</summary>
        internal static int BusyBegin()
        {
            lock (s_oGate) { s_iBusy++; return s_iGeneration; }
        }

        /// <summary>Ends background work; work begun before the last Clear is no longer counted.</summary>
        internal static void BusyEnd(int generation)
        {
            lock (s_oGate)
            {
                if (generation == s_iGeneration)
                    s_iBusy--;
                Monitor.PulseAll(s_oGate);
            }
        }

        /// <summary>Changes when the queue is cleared (a new start of the app).</summary>
        internal static int Generation
        {
            get { lock (s_oGate) return s_iGeneration; }
        }

        /// <summary>Makes the calling thread the UI thread.</summary>
        internal static void Attach()
        {
            s_oOwner = Thread.CurrentThread;
        }

        internal static void Clear()
        {
            lock (s_oGate) { s_oQueue.Clear(); s_iBusy = 0; s_iGeneration++; }
        }

        /// <summary>
        /// Runs posted work until nothing is queued and no background work is in progress (and it stays so
        /// for a short settle time), or until the time is up. Returns false on time-out.
        /// </summary>
        internal static bool RunUntilIdle(TimeSpan max)
        {
            Attach();
            DateTime dEnd = DateTime.UtcNow + max;
            DateTime dIdleSince = DateTime.MinValue;
            while (true)
            {
                Action oWork = null;
                lock (s_oGate)
                {
                    DateTime dNow = DateTime.UtcNow;
                    if (s_oQueue.Count > 0 && s_oQueue[0].Due <= dNow)
                    {
                        oWork = s_oQueue[0].Work;
                        s_oQueue.RemoveAt(0);
                        dIdleSince = DateTime.MinValue;
                    }
                    else if (s_oQueue.Count == 0 && s_iBusy == 0)
                    {
                        if (dIdleSince == DateTime.MinValue)
                            dIdleSince = dNow;
                        if (dNow - dIdleSince >= TimeSpan.FromMilliseconds(50))
                            return true;
                        Monitor.Wait(s_oGate, 10);
                        continue;
                    }
                    else
                    {
                        dIdleSince = DateTime.MinValue;
                        if (dNow >= dEnd)
                            return false;
                        TimeSpan oWait = dEnd - dNow;
                        if (s_oQueue.Count > 0 && s_oQueue[0].Due - dNow < oWait)
                            oWait = s_oQueue[0].Due - dNow;
                        Monitor.Wait(s_oGate, oWait < TimeSpan.FromMilliseconds(1) ? TimeSpan.FromMilliseconds(1) : oWait);
                        continue;
                    }
                }
                Run(oWork);
            }
        }

        /// <summary>Runs posted work as it falls due for the given time.</summary>
        internal static void RunFor(TimeSpan time)
        {
            Attach();
            DateTime dEnd = DateTime.UtcNow + time;
            while (true)
            {
                Action oWork = null;
                lock (s_oGate)
                {
                    DateTime dNow = DateTime.UtcNow;
                    if (dNow >= dEnd)
                        return;
                    if (s_oQueue.Count > 0 && s_oQueue[0].Due <= dNow)
                    {
                        oWork = s_oQueue[0].Work;
                        s_oQueue.RemoveAt(0);
                    }
                    else
                    {
                        TimeSpan oWait = dEnd - dNow;
                        if (s_oQueue.Count > 0 && s_oQueue[0].Due - dNow < oWait)
                            oWait = s_oQueue[0].Due - dNow;
                        Monitor.Wait(s_oGate, oWait < TimeSpan.FromMilliseconds(1) ? TimeSpan.FromMilliseconds(1) : oWait);
                        continue;
                    }
                }
                Run(oWork);
            }
        }

        /// <summary>Runs one piece of UI work; an exception is reported, not thrown.</summary>
        internal static void Run(Action work)
        {
            try
            {
                work();
            }
            catch (Exception oException)
            {
                if (Crash != null)
                    Crash(oException);
            }
        }
    }
}
