using Torritix.TrustedDevice.Common.Interfaces;
using System;
using System.Net;

namespace Torritix.TrustedDevice.IPC
{
    /// <summary>
    /// Primary action that re-runs itself when the network retry object raises NetworkReady.
    /// </summary>
    public class PrimaryActionNetworkRetry : PrimaryAction, IPrimaryActionNetworkRetry
    {
        private readonly INetworkRetry _networkRetry;
        private INetworkRetryPolicy _networkRetryPolicy;
        private bool _disposedValue;

        /// <summary>
        /// Instatiates an object that has the capability to retry a main action (Primary action) in the event of a network connectivity issue.
        /// </summary>
        /// <param name="plugin">The plugin that instatiated this service (any plugin derived from TrustedDevicePluginBase), used for logging and Notificaitons</param>
        /// <param name="taskFactory">Assists with managing tasks in a generic way</param>
        /// <param name="networkRetry">The object resposible for performing back-off operations in the event a connectivity issue occurs</param>
        /// <param name="networkRetryPolicy">Policy information used to determine how long to wait for network connectivity issue retries</param>
        /// <param name="description">Development aid: a brief decription how the Primary Action is used</param>
        /// <param name="maxIpcQueueSize">If needed an IPC controller can cue a certain number of messages when a notification client is not subscribed</param>
        public PrimaryActionNetworkRetry(ITrustedDevicePluginBase plugin,
            ITaskFactory taskFactory,
            INetworkRetry networkRetry,
            INetworkRetryPolicy networkRetryPolicy,
            string description = "Primary Action",
            int maxIpcQueueSize = DefaultIpcQueueSize) : base(plugin, taskFactory, description, maxIpcQueueSize)
        {
            _networkRetry = networkRetry ?? throw new ArgumentNullException(nameof(networkRetry));
            _networkRetryPolicy = networkRetryPolicy ?? throw new ArgumentNullException(nameof(networkRetryPolicy));

            // Add network reconnect callback
            _networkRetry.NetworkReady += NetworkReconnectCallback;
        }

        /// <summary>
        /// Requests performing a retry via INetworkRetry network retry instance
        /// </summary>
        /// <param name="webException">The exeption caught during the operation.  If this is NULL, the network retry count is reset</param>
        public void HandleNetworkRetry(WebException webException)
        {
            // Every successful or failed attempt has to be reported here so the back-off state
            // stays right.
            if (webException == null)
            {
                // reset
                _networkRetry.ReportSuccess();
            }
            else
            {
                // technically there can be other reasons for needing to retry an action - for now only network connectity is supported
                _networkRetry.ReportFailure(_plugin.CancelTokenSource.Token, _networkRetryPolicy, webException);
            }
        }

        /// <summary>
        /// Called back by a network retry object when it determines it is time to retry an operation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void NetworkReconnectCallback(object sender, EventArgs args)
        {
            // This runs on the retry object's raising thread, not on the client's call.
            _plugin.LogHelper.LogInfo($"Performing {Description} again after a network change");

            // Holding the lock keeps a retry from overlapping a primary action a client starts at
            // the same time.
            lock (_syncObject)
            {
                PerformPrimaryAction(out var primaryActionStatus);
                // The true flag marks the retry outcome as a resend rather than an original
                // notification.
                ReportStatus(primaryActionStatus.MessageType, primaryActionStatus.Message, null, true);
            }
        }

        /// <summary>
        /// IDisposable housekeeping
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The base is disposed first; the guard below keeps the unsubscribe from running
            // twice.
            base.Dispose(disposing);

            if (!_disposedValue)
            {
                if (disposing)
                {
                    // dispose managed objects
                    _networkRetry.NetworkReady -= NetworkReconnectCallback;
                }

                _disposedValue = true;
            }
        }

        public void UpdatePolicy(INetworkRetryPolicy policy)
        {
            // A null policy leaves the current policy in place instead of clearing it.
            _networkRetryPolicy = policy ?? _networkRetryPolicy;
        }

    }
}
