using System;
using System.Threading;

namespace Quasavex
{
    /// <summary>
    /// The base of every background service: once activated, it calls <see cref="Trigger"/> on its
    /// own background thread every <see cref="_RepeatEvery"/> milliseconds until deactivated.
    /// </summary>
    public abstract class BackgroundOperation
    {
        /// <summary>
        /// The wait in milliseconds before each trigger. A trigger may change it to set the wait
        /// before the next one.
        /// </summary>
        protected long _RepeatEvery;
        /// <summary>
        /// The thread of the current activation, or null when inactive. A thread whose activation
        /// has ended leaves its loop at the next check.
        /// </summary>
        private Thread Worker = null;
        private readonly object WorkerLock = new object();

        /// <summary>
        /// Gets a value indicating whether the operation is active.
        /// </summary>
        public bool Active
        {
            get { return Worker != null; }
        }

        /// <summary>
        /// Starts calling <see cref="Trigger"/> every <paramref name="repeatEvery"/> milliseconds,
        /// the first time after one interval. An active operation is restarted.
        /// </summary>
        public virtual void Activate(long repeatEvery)
        {
            lock (WorkerLock)
            {
                _RepeatEvery = repeatEvery;
                Worker = new Thread(Run) { IsBackground = true, Priority = ThreadPriority.BelowNormal, Name = GetType().Name };
                Worker.Start();
                Monitor.PulseAll(WorkerLock);
            }
        }

        /// <summary>
        /// Stops the operation. A trigger already running finishes first.
        /// </summary>
        public virtual void Deactivate()
        {
            lock (WorkerLock)
            {
                Worker = null;
                Monitor.PulseAll(WorkerLock);
            }
        }

        /// <summary>
        /// The work done once per interval.
        /// </summary>
        public abstract void Trigger();

        private void Run()
        {
            Thread self = Thread.CurrentThread;
            while (true)
            {
                lock (WorkerLock)
                {
                    if (Worker == self)
                        Monitor.Wait(WorkerLock, (int)Math.Max(0, Math.Min(_RepeatEvery, int.MaxValue)));
                    if (Worker != self)
                        return;
                }
                try
                {
                    Trigger();
                }
                catch (ThreadAbortException) { }
                catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
            }
        }
    }
}
