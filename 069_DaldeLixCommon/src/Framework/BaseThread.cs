namespace DaldeLix.Common
{
    using System;
    using System.Threading;

    /// <summary>
    /// A worker thread: StartThread runs OnThreadStart on a new thread; StopThread sets ThreadAborting, calls
    /// OnThreadStop (which must wake the worker) and waits for the thread to end.
    /// </summary>
    public abstract class BaseThread
    {
        private const int StopTimeoutMilliseconds = 30000;
        private readonly ManualResetEvent abortEvent = new ManualResetEvent(false);
        private Thread thread;
        private volatile bool threadAborting;

        protected BaseThread(string threadName)
        {
            ThreadName = threadName;
        }

        public string ThreadName { get; set; }

        public bool IsThreadRunning => thread != null && thread.IsAlive;

        protected bool ThreadAborting => threadAborting;

        public virtual void StartThread()
        {
            lock (abortEvent)
            {
                if (IsThreadRunning)
                {
                    return;
                }

                threadAborting = false;
                abortEvent.Reset();
                thread = new Thread(OnThreadStart) { IsBackground = true, Name = ThreadName ?? GetType().Name };
                thread.Start();
            }
        }

        public virtual void StopThread()
        {
            Thread running;
            lock (abortEvent)
            {
                running = thread;
                threadAborting = true;
                abortEvent.Set();
            }

            OnThreadStop();
            if (running != null && running != Thread.CurrentThread)
            {
                running.Join(StopTimeoutMilliseconds);
            }
        }

        /// <summary>
        /// Sleeps for the given time, or until the thread is asked to stop.
        /// </summary>
        protected void Sleep(int milliseconds)
        {
            abortEvent.WaitOne(milliseconds);
        }

        protected abstract void OnThreadStart();

        protected abstract void OnThreadStop();
    }

    /// <summary>
    /// A framework worker thread with its logger (base of the agent plug-ins).
    /// </summary>
    public abstract class FrameworkThread : BaseThread
    {
        protected FrameworkThread(string threadName) : base(threadName)
        {
        }

        protected ILog Log { get; set; }
    }
}
