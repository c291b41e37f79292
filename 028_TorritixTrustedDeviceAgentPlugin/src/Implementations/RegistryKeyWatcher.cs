/*
 * Watches a registry key, and by default its subtree, for changes. It raises RegKeyUpdated once
 * for each change it sees. Start arms a one-shot change notification that signals an auto-reset
 * event, then starts a background thread. That thread waits on the event or on cancellation,
 * re-arms the notification after each signal, and raises the event. Stop and Dispose share
 * StopAndJoin, which cancels and joins the thread before releasing the cancellation source and
 * wait handle.
 */
using System;
using System.Threading;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Implementations
{
    public class RegistryKeyWatcher : IRegistryKeyWatcher, IDisposable
    {
        public RegistryKeyWatcher(ILogHelper logHelper, IRegistryKey registryKey, INativeRegistryNotify registryNotify, bool watchSubTree = true)
        {
            _logHelper = logHelper;
            _registryKey = registryKey;
            // Only registryNotify is null-checked; the other dependencies are used unchecked
            // later.
            _registryNotify = registryNotify ?? throw new ArgumentNullException(nameof(registryNotify));
            _watchSubTree = watchSubTree;

            _cancellationTokenSource = new CancellationTokenSource();
            // Auto-reset means each signal releases one wait and then clears itself, so a single
            // change is not handled twice.
            _registryChangeEventHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        }

        public event EventHandler<RegistryKeyUpdatedEventArgs> RegKeyUpdated;

        public void Start()
        {
            // Arms an asynchronous notification for name and value changes that signals the event
            // handle. The thread-agnostic flag keeps the registration from being tied to this
            // calling thread. A nonzero status means no thread is started.
            int status = _registryNotify.RegNotifyChangeKeyValue(_registryKey, _watchSubTree, REG_NOTIFY.CHANGE_NAME | REG_NOTIFY.CHANGE_LAST_SET | REG_NOTIFY.THREAD_AGNOSTIC, _registryChangeEventHandle, true);
            if (status == 0)
            {
                _waitThread = new ThreadHelper();
                _waitThread.StartThread(WaitLoop);
                _logHelper.LogDebug(message: $"Policy watcher monitoring {_registryKey.Name}");
            }
            else
            {
                _logHelper.LogError($"Failed to start policy watcher to monitor {_registryKey.Name} due to error {status}");
            }
        }

        public void Stop()
        {
            StopAndJoin();
        }

        private void StopAndJoin()
        {
            // The thread is cancelled and joined only if Start launched it, but the handles below
            // are released either way.
            if (_waitThread != null)
            {
                _cancellationTokenSource?.Cancel();
                _waitThread?.Join();
                _waitThread = null;
            }

            _cancellationTokenSource?.Dispose();
            _registryChangeEventHandle?.Dispose();
        }

        private CancellationToken _cancellationToken => _cancellationTokenSource.Token;

        private void WaitLoop()
        {
            while (!_cancellationToken.IsCancellationRequested)
            {
                // Blocks until a registry change or cancellation is signalled.
                WaitHandle.WaitAny(new[] { _registryChangeEventHandle, _cancellationToken.WaitHandle });
                // Cancellation wins even when a change was signalled at the same moment.
                if (_cancellationToken.IsCancellationRequested)
                {
                    return;        // Exit thread.
                }

                _logHelper.LogDebug($"{_registryKey.Name} has changed");
                // Re-arms before raising the event, so a change made while handlers run still
                // signals the next wait.
                RegisterForNextUpdate();
                // Handlers run on the wait thread, and Stop's join waits for them to return.
                RegKeyUpdated?.Invoke(this, new RegistryKeyUpdatedEventArgs());
            }
        }

        private void RegisterForNextUpdate()
        {
            int status = _registryNotify.RegNotifyChangeKeyValue(_registryKey, _watchSubTree, REG_NOTIFY.CHANGE_NAME | REG_NOTIFY.CHANGE_LAST_SET | REG_NOTIFY.THREAD_AGNOSTIC, _registryChangeEventHandle, true);
            if (status == 0)
            {
                _logHelper.LogDebug("Registered for next notification for " + _registryKey.Name);
            }
            else
            {
                _logHelper.LogError($"Failed to register for next notification from {_registryKey.Name} due to error {status}");
            }
        }

        #region IDisposable Support

        private readonly ILogHelper _logHelper;
        private readonly IRegistryKey _registryKey;
        private readonly INativeRegistryNotify _registryNotify;
        private readonly bool _watchSubTree;
        private readonly CancellationTokenSource _cancellationTokenSource;

        private ThreadHelper _waitThread;
        private EventWaitHandle _registryChangeEventHandle;
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            // This flag makes repeated Dispose calls do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    StopAndJoin();
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
