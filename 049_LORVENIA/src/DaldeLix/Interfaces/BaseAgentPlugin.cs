/*
 * Gives agent plugins a worker thread that runs a start, repeated process-and-sleep, stop cycle,
 * plus metadata read from class attributes. OnStartPlugin and OnStopPlugin call FrameworkThread's
 * StartThread and StopThread. The thread body calls OnPluginStarting, then OnPluginProcess and
 * OnPluginSleep until ThreadAborting, then OnPluginStopping. Stopping sets the shared
 * AutoResetEvent so a sleeping loop ends its wait early. SyncObject guards the plugin condition
 * and the info snapshot, and each condition change raises PluginConditionChangeHandler.
 */
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.Extensions;
using DaldeLix.Common.PluginConditions;
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace DaldeLix.Interfaces
{
    public class BaseAgentPlugin : FrameworkThread, IAgentPlugin, IFrameworkPluginConditionNotification, IDisposable
    {
        private readonly string pluginApiVersion;

        private readonly string pluginDescription;

        private readonly string pluginId;

        private readonly string pluginName;

        private PluginCondition pluginCondition;

        /// <summary>
        /// Name, description, id and version come from PluginAttribute if present, otherwise from
        /// the legacy PluginInfo attribute, both looked up with inheritance; with neither, all four
        /// stay null.
        /// </summary>
        protected BaseAgentPlugin(IAgent agent, string logId) : base(null)
        {
            Agent = agent;
            Log = agent.CreateLogger(logId, typeof(BaseAgentPlugin));
            SyncObject = new object();
            WakeUpEvent = new AutoResetEvent(false); // Initialize as false
            // With -1, WaitOne blocks until WakeupPlugin sets the event, so a plugin that never
            // lowers this runs OnPluginProcess once per wake-up.
            ThreadSleepTime = -1; // Infinite sleep in case threads plugins don't provide a change
            var pluginAttribute = (PluginAttribute)GetType().GetCustomAttribute(typeof(PluginAttribute), true);
            
            if (pluginAttribute != null)
            {
                pluginName = pluginAttribute.Name;
                pluginDescription = pluginAttribute.Description;
                pluginId = pluginAttribute.Id;
                pluginApiVersion = pluginAttribute.Version;
            }
            else
            {
                var legacyPluginInfo = (PluginInfo)GetType().GetCustomAttribute(typeof(PluginInfo), true);

                if (legacyPluginInfo != null)
                {
                    pluginName = legacyPluginInfo.Name;
                    pluginDescription = legacyPluginInfo.Description;
                    pluginId = legacyPluginInfo.Id;
                    pluginApiVersion = legacyPluginInfo.Version;
                }
            }

            // An empty or missing description falls back to DescriptorAttribute, and stays null if
            // that attribute is absent too.
            if (string.IsNullOrEmpty(pluginDescription))
            {
                var attribute = (DescriptorAttribute)GetType().GetCustomAttribute(typeof(DescriptorAttribute), true);
                pluginDescription = attribute?.Description;
            }

            // ThreadName keeps the base class default unless an attribute supplied a name.
            if (pluginName != null)
            {
                ThreadName = pluginName;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected bool SaveStateData(object data)
        {
            // The id is passed through new Guid, which throws if it is null or not a GUID, whereas
            // GetAgentPluginInfo tolerates that. Log is passed only if it is a Log instance,
            // otherwise null.
            return Agent.SecureDataSave(Log as Log, data, new Guid(pluginId).ToString());
        }

        public virtual AgentPluginInfo GetAgentPluginInfo()
        {
            var pluginInfo = new AgentPluginInfo();

            // The snapshot is built under the same lock that guards condition changes, and any
            // overrides called here run while it is held.
            lock (SyncObject)
            {
                Guid parsedGuid;

                // An id that does not parse leaves PluginGuid at its default value.
                if (Guid.TryParse(pluginId, out parsedGuid))
                {
                    pluginInfo.PluginGuid = parsedGuid;
                }

                pluginInfo.PluginName = pluginName;
                pluginInfo.PluginVersion = PluginFileVersion;
                pluginInfo.PluginApiVersion = pluginApiVersion;
                pluginInfo.PluginDescription = PluginDescription;
                pluginInfo.PluginEnabled = IsPluginEnabled();
                pluginInfo.PluginState = GetPluginState();
                pluginInfo.PoliciesEnforced = ArePoliciesEnforced();
            }

            return pluginInfo;
        }

        public void OnStartPlugin()
        {
            StartThread();
        }

        public void OnStopPlugin()
        {
            StopThread();
        }

        protected override void OnThreadStart()
        {
            try
            {
                OnPluginStarting();

                // ThreadAborting is checked only between iterations, so a stop takes effect after
                // the current OnPluginProcess returns and the sleep ends.
                while (!ThreadAborting)
                {
                    OnPluginProcess();
                    OnPluginSleep(ThreadSleepTime);
                }

                OnPluginStopping();
            }
            catch (Exception e)
            {
                // An exception from any hook ends the loop and is only logged; OnPluginStopping is
                // then not reached, so the condition is not set to stopped.
                Log?.Fatal("unhandled exception in BaseAgentPlugin - {0}", e.ToString());
            }
        }

        protected override void OnThreadStop()
        {
            // Wakes the loop so it sees ThreadAborting without waiting out ThreadSleepTime.
            WakeupPlugin();
        }

        protected IAgent Agent { get; private set; }

        /// <summary>
        /// GetExecutingAssembly returns the assembly holding this base class code, so subclasses in
        /// other assemblies get their own version only by overriding this.
        /// </summary>
        protected virtual string PluginFileVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

        protected virtual string PluginDescription => pluginDescription;

        protected virtual PluginCondition PluginCondition
        {
            get
            {
                lock (SyncObject)
                {
                    return pluginCondition;
                }
            }
            set
            {
                lock (SyncObject)
                {
                    pluginCondition = value;
                    // The event is raised while the lock is still held and carries
                    // EventArgs.Empty, so handlers read the new value through the property or
                    // CurrentConditionAsync.
                    PluginConditionChangeHandler?.AsyncFireAndForget(this, EventArgs.Empty, CancellationToken.None, Log);
                }
            }
        }

        protected object SyncObject { get; private set; }

        protected int ThreadSleepTime { get; set; }

        protected AutoResetEvent WakeUpEvent { get; private set; }

        protected virtual bool ArePoliciesEnforced()
        {
            return true;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the wake event is released here; the worker thread is not stopped by
                // Dispose.
                WakeUpEvent.Close();
            }
        }

        protected virtual string GetPluginState()
        {
            return string.Empty;
        }

        protected virtual bool IsPluginEnabled()
        {
            return true;
        }

        protected virtual void OnPluginProcess()
        {
        }

        protected virtual void OnPluginSleep(int sleepTime)
        {
            try
            {
                // Returns early when WakeupPlugin sets the event. Being auto-reset, one Set
                // releases one wait, and a Set made while not waiting makes the next wait return
                // at once.
                WakeUpEvent.WaitOne(sleepTime);
            }
            catch (Exception)
            {
                // not sure why this method is throwing exceptions (maybe thread being destroyed, etc), but we're not going to do anything about it.
            }
        }

        protected virtual void OnPluginStopping()
        {
            // Assigning through the property, not the field, is what raises the condition change
            // event.
            PluginCondition = new PluginStoppedCondition();
        }

        protected virtual void OnPluginStarting()
        {
            PluginCondition = new PluginStartedCondition();
        }

        // If a plugin is sleeping and something asks it to wake up, setting the WakeUp() event will "break" a sleeping
        // thread out of the sleep, so if you don't want to wait for the sleeping thread to time out, use this
        // method to wake the sleeping thread
        protected virtual void WakeupPlugin()
        {
            WakeUpEvent.Set();
        }

        //
        // Summary:
        //     For "push" plugins, this event is the way to get the condition to the sideband.
        public event EventHandler PluginConditionChangeHandler;

        public async Task<PluginCondition> CurrentConditionAsync()
        {
            // Reads the property on a thread-pool task, so waiting for SyncObject happens off the
            // caller's thread.
            return await Task.Run(() => PluginCondition);
        }
    }
}
