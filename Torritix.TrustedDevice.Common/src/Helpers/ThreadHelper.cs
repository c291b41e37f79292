using System;
using System.Threading;

namespace Torritix.TrustedDevice.Common.Helpers
{
    /// <summary>
    /// A background thread that runs one method.
    /// </summary>
    public class ThreadHelper
    {
        private Thread _thread;

        public void StartThread(Action action)
        {
            _thread = new Thread(() => action()) { IsBackground = true };
            _thread.Start();
        }

        public void Join()
        {
            _thread?.Join();
        }
    }
}
