using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// Base of every trusted-device plug-in. The agent starts the plug-in's thread (BaseAgentPlugin); this
    /// class maps that life cycle onto the hooks the plug-ins override: InitializePlugin when the thread
    /// starts, DelayedStartupNotification once the delay set by SetDelayedStartNotification has passed, and
    /// StopPlugin when the thread stops. It also holds what the plug-ins share: the log helper, the manager
    /// state, the primary action, the task factory, the shutdown token, the data sources the plug-in provides
    /// and the look-ups of the plug-ins they work with.
    /// </summary>
    public class TrustedDevicePluginBase : BaseAgentPlugin, ITrustedDevicePluginBase
    {
        private readonly object _stateLock = new object();
        private readonly List<IDataSource> _sources = new List<IDataSource>();
        private ManagerState _managerState = ManagerState.Uninitialized;
        private volatile ManagerState _status = ManagerState.SystemStarted;
        private ICancellableTaskWrapper _delayedStartTask;
        private bool _disposed;

        // Where the agent is with this plug-in: not started by it, thread started (InitializePlugin pending or
        // running), InitializePlugin returned.
        private const int NotStartedByAgent = 0;
        private const int Initializing = 1;
        private const int Initialized = 2;
        private volatile int _startPhase = NotStartedByAgent;

        // Which plug-in each plug-in is waiting for (WaitForPluginInitialization), to see waits that go round.
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<TrustedDevicePluginBase, TrustedDevicePluginBase> WaitingFor =
            new System.Collections.Concurrent.ConcurrentDictionary<TrustedDevicePluginBase, TrustedDevicePluginBase>();

        public TrustedDevicePluginBase(IAgent agent, Guid pluginGuid, ILogHelper logHelper = null, string logId = null, ITaskFactory taskFactory = null)
            : base(agent, logId)
        {
            PluginGuid = pluginGuid;
            LogHelper = logHelper ?? new LogHelper(agent?.CreateLogger(logId, GetType()));
            TaskFactory = taskFactory ?? new TaskFactoryWrapper();
            CancelTokenSource = new CancellationTokenSource();
        }

        #region ITrustedDevicePluginBase

        IAgent ITrustedDevicePluginBase.Agent => Agent;

        public ILogHelper LogHelper { get; set; }

        public Guid PluginGuid { get; protected set; }

        public CancellationTokenSource CancelTokenSource { get; private set; }

        public CancellationToken PluginShutdownCancelToken => CancelTokenSource.Token;

        public bool IsPluginStopped { get; private set; }

        /// <summary>
        /// Where the plug-in is in its life cycle, as the plug-in manager (TDPM) reads it: SystemStarted (loaded),
        /// Starting, Started, FailedToStart (InitializePlugin threw or set FailedToStart or InitializingFailed),
        /// Stopping, Stopped. The state of its work that the plug-in sets is GetManagerState.
        /// </summary>
        public ManagerState Status => _status;

        public virtual int PluginStartTimeout { get; set; } = 60000;

        public virtual int PluginStopTimeout { get; set; } = 30000;

        /// <summary>
        /// True once the plug-in manager (TDPM) controls this plug-in.
        /// </summary>
        public bool IsTdpmRegistered { get; private set; }

        public virtual void InitializePlugin()
        {
        }

        public virtual void StopPlugin()
        {
        }

        /// <summary>
        /// The plug-in manager starts a plug-in that the agent did not start, or one it stopped; one the agent
        /// starts is started once.
        /// </summary>
        void ITrustedDevicePluginBase.InitializePlugin()
        {
            if (_startPhase == NotStartedByAgent || _status == ManagerState.Stopped)
            {
                Start(false);
            }
        }

        void ITrustedDevicePluginBase.StopPlugin()
        {
            SetStatus(ManagerState.Stopping);
            StopPlugin();
            SetStatus(ManagerState.Stopped);
        }

        public void SetTdpmRegistered()
        {
            IsTdpmRegistered = true;
        }

        public void SetCancellation()
        {
            try
            {
                CancelTokenSource.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        #endregion

        /// <summary>
        /// Information the agent reports for this plug-in; the plug-ins fill it in their constructor.
        /// </summary>
        public AgentPluginInfo PluginInfo { get; set; }

        public IPrimaryAction PrimaryAction { get; set; }

        public ITaskFactory TaskFactory { get; set; }

        /// <summary>
        /// Raised after Status changed.
        /// </summary>
        public event EventHandler<ManagerState> StatusChanged;

        public override AgentPluginInfo GetAgentPluginInfo()
        {
            return PluginInfo ?? base.GetAgentPluginInfo();
        }

        /// <summary>
        /// Called once the startup delay set by SetDelayedStartNotification has passed.
        /// </summary>
        public virtual void DelayedStartupNotification(CancellationToken cancellationToken)
        {
        }

        public void SetManagerState(ManagerState state)
        {
            lock (_stateLock)
            {
                if (_managerState == state)
                {
                    return;
                }

                LogHelper?.LogDebug($"Manager state {_managerState} -> {state}");
                _managerState = state;
            }
        }

        private void SetStatus(ManagerState status)
        {
            if (_status != status)
            {
                _status = status;
                StatusChanged?.Invoke(this, status);
            }
        }

        public ManagerState GetManagerState()
        {
            lock (_stateLock)
            {
                return _managerState;
            }
        }

        /// <summary>
        /// Runs a plug-in step; an exception is reported (RaiseException) and passed on. The finally action
        /// runs in every case.
        /// </summary>
        public void InvokeFunction(Action action, Action finallyAction = null)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                RaiseException(ex);
                throw;
            }
            finally
            {
                finallyAction?.Invoke();
            }
        }

        public T InvokeFunction<T>(Func<T> function)
        {
            try
            {
                return function();
            }
            catch (Exception ex)
            {
                RaiseException(ex);
                throw;
            }
        }

        /// <summary>
        /// Marks the start of a method whose handled exceptions its [ExceptionHandling] attributes list; it
        /// must be called inside the method's try block.
        /// </summary>
        public void ExceptionHandlerSetup()
        {
        }

        public void RaiseException(Exception exception)
        {
            RaiseException(exception?.Message, exception);
        }

        public void RaiseException(string message)
        {
            RaiseException(message, null);
        }

        public void RaiseException(string message, Exception exception)
        {
            LogHelper?.LogException($"{GetType().Name}: {message}", exception);
        }

        /// <summary>
        /// DelayedStartupNotification is called once the delay has passed, unless the plug-in is shut down
        /// first. A later call replaces a pending one.
        /// </summary>
        public void SetDelayedStartNotification(TimeSpan delay)
        {
            _delayedStartTask?.Cancel();
            _delayedStartTask = TaskFactory.StartTask(token =>
            {
                // "The agent and all other initialization is complete": when the agent started this plug-in,
                // the delay counts from the moment the agent has started and the trusted-device plug-ins it
                // started have returned from InitializePlugin (at most PluginStartTimeout).
                if (_startPhase != NotStartedByAgent && Agent != null)
                {
                    WaitUntil(() => Agent.IsStarted && !PeersInitializing(), token);
                }

                if (delay > TimeSpan.Zero && token.WaitHandle.WaitOne(delay))
                {
                    return;
                }

                if (token.IsCancellationRequested)
                {
                    return;
                }

                try
                {
                    DelayedStartupNotification(PluginShutdownCancelToken);
                }
                catch (Exception ex)
                {
                    LogHelper?.LogException("DelayedStartupNotification failed", ex);
                }
            }, PluginShutdownCancelToken);
        }

        /// <summary>
        /// The plug-in with this id, as T; null (and an error logged) when it is not loaded or is no T. Like the
        /// other look-ups below, it waits for a plug-in the agent is still starting (WaitForPluginInitialization).
        /// </summary>
        public T AcquireInterfaceFromPlugin<T>(string pluginId) where T : class
        {
            var plugin = Agent?.FindPluginByGuid(new Guid(pluginId)) as T;
            if (plugin == null)
            {
                LogHelper?.LogError($"Failed to acquire {typeof(T).Name} from plugin {pluginId}");
            }

            WaitForPluginInitialization(plugin);
            return plugin;
        }

        /// <summary>
        /// The policy proxy (a core plug-in: the agent starts it first), once it has initialized, so the policy
        /// the caller reads next is there.
        /// </summary>
        public ITrustedDevicePolicyProxy GetPolicyProxy()
        {
            var proxy = Agent?.FindPluginByType<ITrustedDevicePolicyProxy>();
            WaitForPluginInitialization(proxy);
            return proxy;
        }

        /// <summary>
        /// The agent starts its plug-ins side by side, each on its own thread. When the plug-in is a trusted-device
        /// plug-in whose InitializePlugin is still to return, this waits for it (at most PluginStartTimeout, or
        /// until this plug-in shuts down), so what it offers is ready. It does not wait for a plug-in that waits,
        /// directly or through others, for this one.
        /// </summary>
        protected void WaitForPluginInitialization(object plugin)
        {
            if (!(plugin is TrustedDevicePluginBase other) || ReferenceEquals(other, this) || other._startPhase != Initializing)
            {
                return;
            }

            var steps = 0;
            for (var waited = other; waited != null && steps < 1000; WaitingFor.TryGetValue(waited, out waited), steps++)
            {
                if (ReferenceEquals(waited, this))
                {
                    return;
                }
            }

            WaitingFor[this] = other;
            try
            {
                WaitUntil(() => other._startPhase != Initializing, PluginShutdownCancelToken);
            }
            finally
            {
                WaitingFor.TryRemove(this, out _);
            }
        }

        public IDataAggregator GetDataAggregator()
        {
            var aggregator = Agent?.FindPluginByType<IDataAggregatorPlugin>();
            WaitForPluginInitialization(aggregator);
            return aggregator;
        }

        public IDataCollector GetDataCollector()
        {
            var aggregator = Agent?.FindPluginByType<IDataAggregatorPlugin>();
            WaitForPluginInitialization(aggregator);
            return aggregator;
        }

        /// <summary>
        /// The id of the trusted-device plug-in manager (TDPM, 034).
        /// </summary>
        public const string TdpmPluginId = "C640F049-D70A-4775-B8C8-756F827AB3D3";

        /// <summary>
        /// The trusted-device plug-in manager (TDPM), which follows the plug-ins its policy lists and restarts
        /// failed ones; null when it is not loaded.
        /// </summary>
        public ITrustedDevicePluginBase GetTdpmInstance()
        {
            return AcquireInterfaceFromPlugin<ITrustedDevicePluginBase>(TdpmPluginId);
        }

        #region Data provider

        public Guid DataProviderId => PluginGuid;

        public IEnumerable<IDataSource> Sources
        {
            get
            {
                lock (_sources)
                {
                    return _sources.ToList();
                }
            }
        }

        public event EventHandler<DataSourceChangedEventArgs> Updated;

        public void AddSource(IDataSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            lock (_sources)
            {
                if (_sources.Contains(source))
                {
                    return;
                }

                _sources.Add(source);
            }

            Updated?.Invoke(this, new DataSourceChangedEventArgs(DataProviderId, source, true));
        }

        public void RemoveSource(IDataSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            lock (_sources)
            {
                if (!_sources.Remove(source))
                {
                    return;
                }
            }

            Updated?.Invoke(this, new DataSourceChangedEventArgs(DataProviderId, source, false));
        }

        #endregion

        #region Thread life cycle

        /// <summary>
        /// The agent starts the plug-in: its thread runs InitializePlugin.
        /// </summary>
        public override void StartThread()
        {
            _startPhase = Initializing;
            base.StartThread();
        }

        protected override void OnPluginStarting()
        {
            base.OnPluginStarting();
            IsPluginStopped = false;
            _startPhase = Initializing;
            Start(true);
        }

        /// <summary>
        /// Runs InitializePlugin with its status; when the agent starts the plug-in, an exception is logged, else
        /// (the plug-in manager starts it) passed on.
        /// </summary>
        private void Start(bool byAgent)
        {
            if (CancelTokenSource.IsCancellationRequested)
            {
                // started again after a stop
                CancelTokenSource = new CancellationTokenSource();
            }

            SetStatus(ManagerState.Starting);
            try
            {
                InitializePlugin();
            }
            catch (Exception ex)
            {
                LogHelper?.LogException("InitializePlugin failed", ex);
                if (GetManagerState() != ManagerState.FailedToStart)
                {
                    SetManagerState(ManagerState.InitializingFailed);
                }

                if (!byAgent)
                {
                    throw;
                }
            }
            finally
            {
                var state = GetManagerState();
                SetStatus(state == ManagerState.FailedToStart || state == ManagerState.InitializingFailed ? ManagerState.FailedToStart : ManagerState.Started);
                if (byAgent)
                {
                    _startPhase = Initialized;
                }
            }
        }

        /// <summary>
        /// True while another trusted-device plug-in the agent started has not returned from InitializePlugin.
        /// </summary>
        private bool PeersInitializing()
        {
            var peers = Agent?.FindPluginsByType(typeof(TrustedDevicePluginBase)) ?? new List<IFrameworkPlugin>();
            return peers.OfType<TrustedDevicePluginBase>().Any(p => !ReferenceEquals(p, this) && p._startPhase == Initializing);
        }

        /// <summary>
        /// Waits until the condition holds, at most PluginStartTimeout or until the token is cancelled.
        /// </summary>
        private void WaitUntil(Func<bool> condition, CancellationToken token)
        {
            var end = DateTime.UtcNow.AddMilliseconds(PluginStartTimeout);
            while (!condition())
            {
                if (DateTime.UtcNow >= end)
                {
                    LogHelper?.LogWarning("Gave up waiting for the other plug-ins to start");
                    return;
                }

                if (token.WaitHandle.WaitOne(50))
                {
                    return;
                }
            }
        }

        protected override void OnPluginStopping()
        {
            SetCancellation();
            try
            {
                SetStatus(ManagerState.Stopping);
                StopPlugin();
            }
            catch (Exception ex)
            {
                LogHelper?.LogException("StopPlugin failed", ex);
            }
            finally
            {
                IsPluginStopped = true;
                SetStatus(ManagerState.Stopped);
                base.OnPluginStopping();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    SetCancellation();
                    _delayedStartTask?.Dispose();
                    (PrimaryAction as IDisposable)?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
