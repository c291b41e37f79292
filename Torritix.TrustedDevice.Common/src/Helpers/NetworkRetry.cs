/*
 * Drives retries of network requests. NetworkMonitor is a process-wide singleton over the
 * platform's availability query and change event. Each NetworkRetry subscribes to it and, after
 * ReportFailure, arms one cancellable delay. Whichever comes first, the delay ending or the
 * network returning while a retry is pending, raises NetworkReady and clears or cancels the
 * pending state the other path checks. The counter and pending delay are guarded by _sync, and
 * NetworkReady is raised outside that lock.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.Helpers
{
    /// <summary>
    /// Tells whether the machine has a network and when that changes.
    /// </summary>
    public class NetworkMonitor
    {
        /// <summary>
        /// Lazy creates the monitor, and so subscribes to NetworkChange, only on first use of
        /// Instance, and only once even with concurrent callers.
        /// </summary>
        private static readonly Lazy<NetworkMonitor> LazyInstance = new Lazy<NetworkMonitor>(() => new NetworkMonitor());

        private NetworkMonitor()
        {
            try
            {
                NetworkChange.NetworkAvailabilityChanged += (sender, e) => NetworkAvailabilityChanged?.Invoke(this, e.IsAvailable);
            }
            catch (Exception)
            {
                // No change notifications on this platform: a retry then waits for its timer only.
            }
        }

        public static NetworkMonitor Instance => LazyInstance.Value;

        public event EventHandler<bool> NetworkAvailabilityChanged;

        public bool IsNetworkAvailable
        {
            get
            {
                try
                {
                    return NetworkInterface.GetIsNetworkAvailable();
                }
                catch (Exception)
                {
                    // When the platform query fails, the network is assumed present, so callers
                    // try the request instead of waiting.
                    return true;
                }
            }
        }
    }

    /// <summary>
    /// After a failed request, raises NetworkReady so the action runs again: when the network comes back, or
    /// after the policy's wait time. A failure to connect (soft) is retried SoftFailureRetryCount times, any
    /// other failure (hard) HardFailureRetryCount times; a success starts the count again.
    /// </summary>
    public class NetworkRetry : INetworkRetry, IDisposable
    {
        private readonly NetworkMonitor _monitor;
        private readonly ILogHelper _logHelper;
        private readonly string _tagName;
        private readonly object _sync = new object();
        /// <summary>
        /// One counter serves soft and hard failures alike. With SoftFailureRetryCount 3 and
        /// HardFailureRetryCount 2, two soft failures followed by a hard one give 3 &gt; 2, and
        /// retrying stops. Past its limit, the counter only grows until ReportSuccess resets it.
        /// </summary>
        private int _failures;
        private CancellationTokenSource _pending;

        public NetworkRetry(NetworkMonitor monitor, ILogHelper logHelper, string tagName)
        {
            _monitor = monitor ?? throw new ArgumentNullException(nameof(monitor));
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _tagName = tagName;
            _monitor.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
        }

        public event EventHandler NetworkReady;

        public void ReportSuccess()
        {
            lock (_sync)
            {
                _failures = 0;
                CancelPending();
            }
        }

        public void ReportFailure(CancellationToken cancellationToken, INetworkRetryPolicy policy, WebException webException)
        {
            if (policy == null)
            {
                throw new ArgumentNullException(nameof(policy));
            }

            var soft = webException == null || webException.Status == WebExceptionStatus.ConnectFailure ||
                       webException.Status == WebExceptionStatus.NameResolutionFailure || webException.Status == WebExceptionStatus.Timeout;
            CancellationToken token;
            lock (_sync)
            {
                _failures++;
                var limit = soft ? policy.SoftFailureRetryCount : policy.HardFailureRetryCount;
                if (_failures > limit)
                {
                    _logHelper.LogWarning($"{_tagName}: giving up after {_failures} network failures");
                    return;
                }

                CancelPending();
                // Linked to the caller's token, so cancelling the request also cancels the delay,
                // and the continuation then raises nothing.
                _pending = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
                token = _pending.Token;
            }

            _logHelper.LogInfo($"{_tagName}: retrying in {policy.WaitMillisecondsAfterReconnect} ms ({webException?.Status})");
            // Negative waits become 0, since Task.Delay rejects negatives other than -1 and would
            // wait forever for -1.
            Task.Delay(Math.Max(0, policy.WaitMillisecondsAfterReconnect), token).ContinueWith(t =>
            {
                if (!t.IsCanceled)
                {
                    RaiseNetworkReady();
                }
            }, TaskScheduler.Default);
        }

        private void OnNetworkAvailabilityChanged(object sender, bool available)
        {
            bool pending;
            lock (_sync)
            {
                pending = _pending != null && !_pending.IsCancellationRequested;
                if (available && pending)
                {
                    // Cancelling the timer here keeps its continuation from raising NetworkReady a
                    // second time.
                    CancelPending();
                }
            }

            if (available && pending)
            {
                RaiseNetworkReady();
            }
        }

        private void RaiseNetworkReady()
        {
            lock (_sync)
            {
                _pending = null;
            }

            NetworkReady?.Invoke(this, EventArgs.Empty);
        }

        private void CancelPending()
        {
            // Must run under _sync; every caller in this class holds it.
            _pending?.Cancel();
            _pending = null;
        }

        public void Dispose()
        {
            // Without this, the singleton monitor would keep this instance alive and keep calling
            // it after disposal.
            _monitor.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
            lock (_sync)
            {
                CancelPending();
            }
        }
    }
}
