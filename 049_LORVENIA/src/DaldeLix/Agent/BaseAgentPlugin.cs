using System;
using System.Reflection;
using System.Threading;
using DaldeLix.Common;
using LORVENIA.Resources;

namespace DaldeLix.Agent
{
    /// <summary>
    /// Base class for Agent Plugin
    /// </summary>
    public class BaseAgentPlugin : FrameworkThread, IAgentPlugin, IDisposable
    {
        private readonly string pluginDescription;
        private readonly string pluginApiVersion;
        private readonly string pluginId;
        private readonly string pluginName;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseAgentPlugin"/> class.
        /// </summary>
        protected BaseAgentPlugin(IAgent agent, string logId)
            : base(null)
        {
            Agent = agent;
            Log = agent.CreateLog(logId);
            SyncObject = new object();
            WakeUpEvent = new AutoResetEvent(false);
            // WaitOne(-1) waits with no timeout, so by default the loop runs another pass only
            // when WakeupPlugin sets the event; set a positive value in milliseconds for periodic
            // passes.
            ThreadSleepTime = -1;

            var info = PluginManager.GetPluginInfo(GetType());
            if (info != null)
            {
                pluginName = info.Name;
                pluginDescription = info.Description;
                pluginId = info.Id;
                pluginApiVersion = info.Version;
            }

            // ThreadName keeps the base class default when no plugin info is found for this type;
            // in that case the four plugin fields all stay null.
            if (pluginName != null)
                ThreadName = pluginName;
        }



        /// <summary>
        /// Handles the Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // tell GC we've already taken care of business.
            GC.SuppressFinalize(this);
        }

        #region IAgentPlugin Members

        /// <summary>
        /// Returns plugin information in a serializable format
        /// </summary>
        /// <returns></returns>
        public virtual AgentPluginInfo GetAgentPluginInfo()
        {
            var info = new AgentPluginInfo();

            // dont allow changes to anything while this part runs
            lock (SyncObject)
            {
                Guid guid;
                // TryParse leaves guid as Guid.Empty when pluginId is null or not a GUID, so the
                // info is still returned instead of throwing.
                Guid.TryParse(pluginId, out guid);

                info.PluginName = pluginName;
                info.PluginGuid = guid;

                info.PluginVersion = PluginFileVersion;
                info.PluginApiVersion = pluginApiVersion;
                info.PluginDescription = PluginDescription;
                // These virtual calls run while SyncObject is held, so overrides run inside this
                // lock.
                info.PluginEnabled = IsPluginEnabled();
                info.PluginState = GetPluginState();
                info.PoliciesEnforced = ArePoliciesEnforced();
            }

            return info;
        }

        /// <summary>
        /// Called by Agent after assembly has been fully loaded & plugin constructor completed.
        /// </summary>
        public void OnStartPlugin()
        {
            StartThread();
        }

        /// <summary>
        /// Called by the Agent when it is time for this plugin to stop.
        /// </summary>
        public void OnStopPlugin()
        {
            StopThread();
        }

        #endregion

        /// <summary>
        /// Called by thread when it starts; runs the plugin loop until the thread is aborting
        /// </summary>
        protected override void OnThreadStart()
        {
            try
            {
                OnPluginStarting();

                // Each pass processes, then sleeps. The AutoResetEvent stays signaled if it is set
                // during OnPluginProcess, so the next sleep returns at once and no wake-up is
                // lost.
                while (!ThreadAborting)
                {
                    OnPluginProcess();
                    OnPluginSleep(ThreadSleepTime);
                }

                // Reached only when the loop ends normally; an exception from any handler skips
                // OnPluginStopping and is only logged.
                OnPluginStopping();
            }
            catch (Exception ex)
            {
                if (Log != null) Log.Fatal("unhandled exception in BaseAgentPlugin - {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Called by thread when shutting down
        /// </summary>
        protected override void OnThreadStop()
        {
            // set event, and let thread continue and be aborted
            WakeupPlugin();
        }

        /// <summary>
        /// Returns pointer to the agent
        /// </summary>
        protected IAgent Agent { get; private set; }

        protected Log Log { get; private set; }

        /// <summary>
        /// GetExecutingAssembly returns the assembly containing this property's code, the one that
        /// declares BaseAgentPlugin, unless a subclass overrides it.
        /// </summary>
        protected virtual string PluginFileVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

        protected virtual string PluginDescription => pluginDescription;

        protected object SyncObject { get; private set; }

        protected int ThreadSleepTime { get; set; }

        protected AutoResetEvent WakeUpEvent { get; private set; }
        
        protected virtual bool ArePoliciesEnforced()
        {
            return true;
        }

        #region Virtual Methods & Handlers

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                WakeUpEvent.Close();
            }
        }

        protected virtual string GetPluginState()
        {
            return Resources.strActive;
        }

        protected virtual bool IsPluginEnabled()
        {
            return true;
        }

        /// <summary>
        /// Called by the plugin thread on each pass of its main loop.
        /// </summary>
        protected virtual void OnPluginProcess()
        {
        }

        /// <summary>
        /// Sleeps for a specified amount of time, then wakes the thread up
        /// Can have it wakeup sooner using the WakeupPlugin function below.
        /// </summary>
        protected virtual void OnPluginSleep(int sleepTime)
        {
            try
            {
                // Returns when the timeout elapses or the event is set; the event resets itself on
                // release, so one Set wakes one pass. Exceptions are ignored and the loop moves
                // on.
                WakeUpEvent.WaitOne(sleepTime);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by the plugin thread after its main loop has ended.
        /// </summary>
        protected virtual void OnPluginStopping()
        {
        }

        /// <summary>
        /// Called by the plugin thread, before it enters the main loop
        /// </summary>
        protected virtual void OnPluginStarting()
        {
        }

        /// <summary>
        /// Wakes the plugin up (to call OnPluginProcess)
        /// </summary>
        protected virtual void WakeupPlugin()
        {
            WakeUpEvent.Set();
        }
        #endregion
        
        protected bool SaveStateData(object data)
        {
            // new Guid throws when pluginId is null or not a GUID, unlike the TryParse in
            // GetAgentPluginInfo. ToString gives the lowercase hyphenated form, so "{ABC...}" and
            // "abc..." map to the same identifier.
            return Agent.SecureDataSave(Log, data, new Guid(pluginId).ToString());
        }
    }
}
