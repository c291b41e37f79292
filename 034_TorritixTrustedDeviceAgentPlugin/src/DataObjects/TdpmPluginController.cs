using System;
using System.Collections.Generic;
using System.Threading;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.TDPM.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.TDPM.DataObjects
{
    /// <summary>
    /// Tracks a single module, matched by its guid. The instance lock guards setting the module,
    /// changing the state and reading the last status. Events are raised outside that lock, except
    /// the StateChanged that KickStart raises.
    /// </summary>
    public class TdpmPluginController: ITdpmPluginController
    {
        private readonly IAgent _agent;
        private readonly ILogHelper _logHelper;
        private readonly Guid _pluginId;
        private ITrustedDevicePluginBase _plugin;
        private readonly bool _optional;
        private readonly object _syncobject = new object();
        /// <summary>
        /// Uninitialized means no status has been read yet. The first notification is then always
        /// processed, even if the module also reports Uninitialized.
        /// </summary>
        private ManagerState _lastReadState = ManagerState.Uninitialized;

        #region State Dictionary
        // This is the possible state transitions
        // Note that if we are in the failed state, we can not transition to any other state - TimedOut can become failed later
        private static readonly Dictionary<Tuple<TdpmPluginControllerState, ManagerState>, TdpmPluginControllerState> _stateChanges
            = new Dictionary<Tuple<TdpmPluginControllerState, ManagerState>, TdpmPluginControllerState>
            {
                // Transitions from Initializing 
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initializing, ManagerState.Started), TdpmPluginControllerState.Initialized },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initializing, ManagerState.Stopped), TdpmPluginControllerState.Failed },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initializing, ManagerState.FailedToStart), TdpmPluginControllerState.Failed },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initializing, ManagerState.Starting), TdpmPluginControllerState.Initializing },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initializing, ManagerState.SystemStarted), TdpmPluginControllerState.Failed },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initializing, ManagerState.Stopping), TdpmPluginControllerState.Stopping },
            
                // Transitions from Stopping
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Stopping, ManagerState.Started), TdpmPluginControllerState.Failed },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Stopping, ManagerState.Stopped), TdpmPluginControllerState.Stopped },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Stopping, ManagerState.FailedToStart), TdpmPluginControllerState.Failed },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Stopping, ManagerState.Stopping), TdpmPluginControllerState.Stopping },
            
                // Transitions from Initial
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initial, ManagerState.SystemStarted), TdpmPluginControllerState.Initial },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initial, ManagerState.Started), TdpmPluginControllerState.Initialized },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initial, ManagerState.Starting), TdpmPluginControllerState.Initial },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initial, ManagerState.Stopped), TdpmPluginControllerState.Failed },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initial, ManagerState.FailedToStart), TdpmPluginControllerState.Failed },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initial, ManagerState.Stopping), TdpmPluginControllerState.Failed },
            
                // Transitions from Initialized
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initialized, ManagerState.Started), TdpmPluginControllerState.Initialized },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initialized, ManagerState.Stopped), TdpmPluginControllerState.Failed },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initialized, ManagerState.FailedToStart), TdpmPluginControllerState.Failed },
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Initialized, ManagerState.Stopping), TdpmPluginControllerState.Stopping },
            
                // Transitions from Failed
                { new Tuple <TdpmPluginControllerState, ManagerState>(TdpmPluginControllerState.Failed, ManagerState.FailedToStart), TdpmPluginControllerState.Failed }
            };
        #endregion

        #region Properties
        public bool InitializationAttempted { get; private set; }

        public event PluginEventHandler PluginDiscovered;

        public event PluginStateChangeEventHandler StateChanged;

        public event PluginEventHandler PluginFailed;

        public event PluginEventHandler AgentStopDetected;

        public ITrustedDevicePluginBase Plugin
        {
            get => _plugin;
            private set => _plugin = value;
        }
        public bool IsOptional => _optional;

        public bool IsPresent => (Plugin != null);

        public string PluginGuid => _pluginId.ToString();

        /// <summary>
        /// A missing module reads as Unresponsive. Unresponsive is not in the transition table, so
        /// a notification while the module is absent would be a failure, but NotifyStateChange
        /// ignores absent modules.
        /// </summary>
        public ManagerState CurrentState => Plugin?.Status ?? ManagerState.Unresponsive;

        public TdpmPluginControllerState State { get; private set; }

        public int RegisterTimeout { get; }

        public int PollingInterval { get; }
        #endregion

        /// <summary>
        /// Dumps the values of the plugin
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{this.PluginGuid} available: {this.Plugin != null} optional:{IsOptional}";
        }

        #region Constructors
        /// <summary>
        /// Creates an instance of a plugin controller
        /// </summary>
        /// <param name="agent">The agent we are starting</param>
        /// <param name="registerTimeout">The default maximum time to wait for the plugin to register</param>
        /// <param name="pollingInterval">The tdpm polling interval</param>
        /// <param name="logHelper">A log helper instance</param>
        /// <param name="pluginId">The guid of the plugin</param>
        /// <param name="optional">Indicates whether the plugin is optional</param>
        public TdpmPluginController(IAgent agent, int registerTimeout, int pollingInterval, ILogHelper logHelper, Guid pluginId, bool optional)
        {
            // agent and logHelper are required. A null pluginId is impossible because Guid is a
            // value type.
            _agent = agent ?? throw new ArgumentNullException(nameof(agent));
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _pluginId = pluginId;
            _optional = optional;
            PollingInterval = pollingInterval;
            RegisterTimeout = registerTimeout;
        }

        /// <summary>
        /// Creates an instance of the plugin controller
        /// </summary>
        /// <param name="agent">Instance of the agent</param>
        /// <param name="registerTimeout">The maximum time to wait for registration</param>
        /// <param name="pollingInterval">The tdpm polling interval</param>
        /// <param name="logHelper">A log helper instance</param>
        /// <param name="pluginId">The plugin guid</param>
        /// <param name="optional">Indicates whether the plugging is optional</param>
        /// <param name="plugin">Instance of a loaded plugin</param>
        public TdpmPluginController(IAgent agent, int registerTimeout, int pollingInterval, ILogHelper logHelper, Guid pluginId, bool optional, ITrustedDevicePluginBase plugin) : 
            this(agent, registerTimeout, pollingInterval, logHelper, pluginId, optional)
        {
            // A null module is allowed here and means the module has not been found yet. SetPlugin
            // itself rejects null.
            if (plugin != null) 
                SetPlugin(plugin);
        }
        #endregion 

        /// <summary>
        /// Asks the agent only while no module is held. Once set, the module is never replaced, and
        /// a result that is not a trusted-device module is ignored.
        /// </summary>
        public ITrustedDevicePluginBase FindPlugin()
        {
            if (this.Plugin == null)
            {
                // Assigns directly, so unlike SetPlugin this raises no PluginDiscovered event and
                // does not mark the module as registered.
                if (_agent.FindPluginByGuid(_pluginId) is ITrustedDevicePluginBase tmp)
                    Plugin = tmp;
            }
            return Plugin;
        }

        /// <summary>Sets a plugin on the controller</summary>
        /// <param name="plugin">Plugin to set</param>
        public void SetPlugin(ITrustedDevicePluginBase plugin)
        {
            if (plugin == null)
                throw new ArgumentNullException(nameof(plugin));
            // Passing the same instance again is allowed and does nothing after the checks.
            if (this.Plugin != null && this.Plugin != plugin)
                throw new InvalidOperationException("Plugin controller is already controlling a different plugin");
            // A module that is not an IAgentPlugin also fails this check and is rejected.
            if (!ComparePluginToId(plugin as IAgentPlugin, _pluginId))
                throw new ArgumentOutOfRangeException(nameof(plugin), "Plugin does not match ID");

            var discover = false;
            // The null check is repeated under the lock so that, when two callers race, only one
            // of them raises the discovery.
            lock (_syncobject)
            {
                if (this.Plugin == null)
                {
                    this.Plugin = plugin;
                    discover = true;
                }
            }

            // Registration and the event run outside the lock, so handlers may call back into this
            // controller.
            if (discover)
            {
                plugin.SetTdpmRegistered();
                PluginDiscovered?.Invoke(this,new EventArgs());
            }
        }

        /// <summary>
        /// Checks whether a plugin matches a particular ID
        /// </summary>
        /// <param name="plugin">Plugin to check</param>
        /// <param name="id">Plugin ID</param>
        /// <returns>True if the plugin matches the ID</returns>
        private static bool ComparePluginToId(IAgentPlugin plugin, Guid id)
        {
            if (plugin == null)
                return false;
            return plugin.GetAgentPluginInfo().PluginGuid.Equals(id);
        }

        /// <summary>Start a plugin</summary>
        /// <param name="token">Token to check for cancellation</param>
        /// <returns>True if plugin started</returns>
        public bool InitializePlugin(CancellationToken token)
        {
            // The wait counts time, not iterations. Example: polling 500 and timeout 2000 give a
            // TimedOut after about 2500 ms, because the check happens before the last sleep.
            var timedOut = false;
            var timer = 0;
            var timeout = RegisterTimeout;
            InitializationAttempted = true;

            _logHelper.LogDebug("Initializing plugin " + this.PluginGuid);
            lock (_syncobject)
            {
                // An absent optional module counts as started, so its absence does not block
                // start-up.
                if (this.IsOptional && !this.IsPresent)
                {
                    _logHelper.LogDebug("InitializePlugin optional plugin is absent for: " + this.PluginGuid);
                    return true;
                }
            }

            do
            {
                // While the module is missing, the loop keeps waiting for it to be discovered, up
                // to RegisterTimeout.
                if (this.Plugin != null)
                {
                    // When the controller sees that the plugin is present,
                    // it updates its state to Initializing so that it can watch for errors
                    KickStart();
                    // Once the module is present, the deadline becomes the module's own start
                    // timeout. The time already waited still counts toward it.
                    timeout = this.Plugin.PluginStartTimeout;
                    // Leaves the loop as soon as a status notification has moved the state out of
                    // Initializing, whether to success or failure.
                    if (State != TdpmPluginControllerState.Initializing)
                        break;
                }

                timedOut = (timer >= timeout);
                // Cancellation is also reported as TimedOut and raises PluginFailed.
                if (timedOut || token.IsCancellationRequested)
                {
                    State = TdpmPluginControllerState.TimedOut;
                    StateChanged?.Invoke(this, new PluginStateChangeEventArgs(this.CurrentState,State));
                    PluginFailed?.Invoke(this, new EventArgs());
                }

                // Wait before checking again
                Thread.Sleep(PollingInterval);
                // The counter assumes each sleep lasts exactly PollingInterval milliseconds.
                timer += PollingInterval;
            } while (State == TdpmPluginControllerState.Initializing || State == TdpmPluginControllerState.Initial);

            if (this.Plugin == null)
            {
                _logHelper.LogError("InitializePlugin - missing handle to plugin " + this.PluginGuid);
            }
            if (timedOut)
            {
                _logHelper.LogError("InitializePlugin - pluginInitialization timed out.");
                // Just log it... TDPM will attempt to restart after this
                _logHelper.LogError("InitializePlugin - initialization failed for plugin " + this.PluginGuid);
            }

            // Only Initialized counts as success. TimedOut, Failed and Stopping all return false.
            return State == TdpmPluginControllerState.Initialized;
        }

        /// <summary>
        /// Starts the module only from Initial or Stopped, so repeated loop passes do not call
        /// InitializePlugin on the module again.
        /// </summary>
        private void KickStart()
        {
            lock (_syncobject)
            {
                if (CanStart())
                {
                    _logHelper.LogDebug($"{nameof(InitializePlugin)} - initializing plugin {this.Plugin?.PluginGuid}");
                    // The state is set before the module is told to start, so that a status
                    // notification arriving during InitializePlugin is read against Initializing.
                    this.State = TdpmPluginControllerState.Initializing;
                    StateChanged?.Invoke(this, new PluginStateChangeEventArgs(this.CurrentState, State));
                    this.Plugin.InitializePlugin();
                }
            }
        }

        /// <summary>
        /// Check if the plugin is in a state that is acceptable to start it from
        /// </summary>
        /// <returns></returns>
        private bool CanStart()
        {
            return (State == TdpmPluginControllerState.Initial || State == TdpmPluginControllerState.Stopped);
        }

        /// <summary>Stops the plugin with the given token</summary>
        /// <param name="token">Token to check for cancellation</param>
        /// <returns>True if success</returns>
        public bool StopPlugin(CancellationToken token)
        {
            int timer = 0;

            _logHelper.LogDebug("StopPlugin called for " + this.PluginGuid);
            // A module that was never found counts as already stopped.
            if (this.Plugin == null)
            {
                _logHelper.LogInfo("StopPlugin " + this.PluginGuid + " is not present");
                return true;
            }

            _logHelper.LogDebug($"{nameof(StopPlugin)} {this.PluginGuid} State: {this.State} CurrentState: {this.CurrentState}");

            // Let us assume that the stop blows through initializing - and just set it to stopped
            // If the stop times out we override that with timed out or failed
            var expected = this.State;

            if (CanStop() && !token.IsCancellationRequested)
            {
                expected = TdpmPluginControllerState.Stopped;
                // The module is told to cancel before the stop call. Stopping is set before the
                // stop call so that the module's status notifications during the stop are read
                // against Stopping.
                this.Plugin.SetCancellation();
                this.State = TdpmPluginControllerState.Stopping;
                StateChanged?.Invoke(this, new PluginStateChangeEventArgs(this.CurrentState, State));

                _logHelper.LogDebug("StopPlugin " + this.PluginGuid + " Calling stop plugin");
                try
                {
                    this.Plugin.StopPlugin();
                }
                catch (Exception ex)
                {
                    _logHelper.LogException(nameof(StopPlugin), ex);
                    // A throwing stop ends in Failed, so the wait loop is skipped and the method
                    // returns false.
                    this.State = TdpmPluginControllerState.Failed;
                }           

                // Waits for NotifyStateChange to move the state to Stopped or Failed. A timeout or
                // cancellation sets TimedOut, which ends the loop.
                while (State == TdpmPluginControllerState.Stopping)
                {
                    if (timer > this.Plugin.PluginStopTimeout || token.IsCancellationRequested)
                    {
                        State = TdpmPluginControllerState.TimedOut;
                        StateChanged?.Invoke(this, new PluginStateChangeEventArgs(this.CurrentState, State));
                    }

                    // Wait the polling interval
                    Thread.Sleep(PollingInterval);
                    timer += PollingInterval;
                }
            }
            else _logHelper.LogInfo($"Skipping stop of {this.PluginGuid} because CanStop is {CanStop()} or Token is cancelled {token.IsCancellationRequested}");

            _logHelper.LogDebug($"{nameof(StopPlugin)} {this.PluginGuid} finish State: {this.State} CurrentState: {this.CurrentState}");

            // Returns true only if the stop ended in Stopped, or if no stop was attempted and the
            // state did not change.
            if (State != expected)
            {
                _logHelper.LogError($"{nameof(StopPlugin)} -  Failed to stop plugin, GUID={this.PluginGuid} State: {this.State}");
                return false;
            }
            return true;
        }

        /// <summary>
        /// After a TimedOut, a further stop is not attempted.
        /// </summary>
        private bool CanStop()
        {
            return (State != TdpmPluginControllerState.TimedOut);
        }

        public void NotifyStateChange()
        {
            PluginStateChangeEventArgs args = null;
            var signalFailed = false;
            var signalStopping = false;

            lock (_syncobject)
            {
                if (this.Plugin != null)
                {
                    _logHelper.LogDebug($"Status change notification received for {this.PluginGuid} while in {this.State}, new plugin state {this.CurrentState}");

                    // A repeated status is ignored, so each status change moves the state at most
                    // once.
                    if (_lastReadState != this.CurrentState
                        ||
                        _lastReadState == ManagerState.Uninitialized)
                    {
                        // Get the transition
                        var transition = new Tuple<TdpmPluginControllerState, ManagerState>(this.State, this.CurrentState);
                        if (_stateChanges.ContainsKey(transition))
                        {
                            this.State = _stateChanges[transition];
                        }
                        else
                        {
                            _logHelper.LogError($"{this.State}, {this.CurrentState}: setting failed for {this.PluginGuid}");
                            this.State = TdpmPluginControllerState.Failed;
                        }

                        args = new PluginStateChangeEventArgs(this.CurrentState, this.State);
                        // Both flags are worked out before the last status is updated, so they
                        // compare against the previous status.
                        signalFailed = (this.State == TdpmPluginControllerState.Failed && SignalFailed());
                        signalStopping = (this.State == TdpmPluginControllerState.Stopping && SignalStopping());

                        // Set the read state
                        _lastReadState = this.CurrentState;
                    }
                }
            }

            // The signals get raised when the read state has changed and we either CAN fail - from one of the interesting states - and...
            // If the current state is failed - we will have moved to some other state
            // If the current state is stopping - we should have moved to stopped (or started, or to failed)
            // If the current state is started - we should set Registered
            // When the agent sees: Fail/Stop/Register - it should call NotifyStateChange - which will set the state if it can

            if (signalStopping)
            {
                AgentStopDetected?.Invoke(this, new EventArgs());
            }

            if (args != null)
            {
                StateChanged?.Invoke(this, args);
            }

            // This has to be last (in case this.Stop is called in policy)
            if (signalFailed)
            {
                PluginFailed?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The failure is raised only if the previous status was one of these. This keeps a module
        /// that was already stopped or had failed to start from being reported twice.
        /// </summary>
        private bool SignalFailed()
        {
            return (_lastReadState == ManagerState.SystemStarted || _lastReadState == ManagerState.Started || _lastReadState == ManagerState.Starting || _lastReadState == ManagerState.Stopping || _lastReadState == ManagerState.Uninitialized);
        }

        /// <summary>
        /// Raised only when the module newly enters the stopping status, not on a repeated Stopping
        /// report.
        /// </summary>
        private bool SignalStopping()
        {
            return _lastReadState != ManagerState.Stopping;
        }
    }
}
