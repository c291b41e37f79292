/*
 * Wraps the WCF log client behind a facade that creates the inner client only when an endpoint is
 * given and the platform family is Windows. Otherwise thread control and disposal do nothing,
 * IsFaulted is false and LastUpdate is the default DateTime. Verbosity and subsystem filters are
 * kept locally and pushed to the inner client whenever one exists.
 */
using System;

namespace DaldeLix.Common.Services
{
    /// <summary>
    /// Public wcf log service client interface
    /// All the methods which are just passed directly to WcfLogServiceClient become no-ops when the platform family is not Windows
    /// </summary>
    public sealed class LogServiceClient : IDisposable
    {
        private readonly WcfLogServiceClient wcfClient;
        private string[] subSystemFilters;
        private Log.LogMsgType verbosity;

        private LogServiceClient()
        {
            // Runs before either public constructor creates the inner client, so at this point it
            // only sets the local field.
            Verbosity = Log.LogMsgType.Info;
        }

        public LogServiceClient(string wcfEndpoint, FormattedMsgProc proc) : this()
        {
            if (!string.IsNullOrEmpty(wcfEndpoint) && Platform.Instance.Family == Platform.Family.Windows)
            {
                wcfClient = new WcfLogServiceClient(wcfEndpoint, proc);
            }
            // Kept on the wrapper, while the inner client keeps the delegate passed to its
            // constructor, so replacing this property later does not change which delegate the
            // inner client calls.
            OnFormattedMsg = proc;
        }

        public LogServiceClient(string uri, MsgProc proc) : this()
        {
            if (!string.IsNullOrEmpty(uri) && Platform.Instance.Family == Platform.Family.Windows)
            {
                wcfClient = new WcfLogServiceClient(uri, proc);
            }

            OnMsgReceived = proc;
        }

        public void Dispose()
        {
            wcfClient?.Dispose();
        }

        /// <summary>
        /// False when no inner client exists, so an instance without an endpoint or off Windows
        /// never reports a fault.
        /// </summary>
        public bool IsFaulted => wcfClient != null && wcfClient.IsWcfFaulted;

        public DateTime LastUpdate => wcfClient?.LastUpdate ?? new DateTime();

        public FormattedMsgProc OnFormattedMsg { get; set; }

        public MsgProc OnMsgReceived { get; set; }

        public string[] SubsystemFilter
        {
            get => subSystemFilters;
            set
            {
                subSystemFilters = value;

                if (wcfClient != null)
                {
                    wcfClient.SubsystemFilter = value;
                }
            }
        }

        public Log.LogMsgType Verbosity
        {
            get => verbosity;
            set
            {
                verbosity = value;

                if (wcfClient != null)
                {
                    wcfClient.Verbosity = value;
                }
            }
        }

        public void StartThread()
        {
            wcfClient?.StartThread();
        }

        public void StopThread()
        {
            wcfClient?.StopThread();
        }

        public delegate void FormattedMsgProc(string msg);

        public delegate void MsgProc(Log.LogMsgType msgType, string subSystem, string msg, DateTime dt);
    }
}
