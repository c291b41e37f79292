using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;

namespace DaldeLix.Interfaces
{
    /// <summary>
    /// Host contract every plugin receives. Through its base interfaces it also supplies the plugin
    /// manager, agent config, logger creation and application settings, so an implementation must
    /// provide all four.
    /// </summary>
    public interface IAgent : IPluginManagerExposer, IAgentConfigExposer, ILogFactory, IApplicationSettingsExposer
    {
        /// <summary>
        /// Build date and file version come back as strings, so callers that compare or sort them
        /// must parse them first.
        /// </summary>
        string AgentAssemblyBuildDate { get; }

        string AgentAssemblyFileVersion { get; }

        /// <summary>
        /// This returns the Agent's App-specific data directory where your 3rd party products
        /// can store plug-ins or any other data they want.
        /// </summary>
        string AgentDataDirectory { get; }

        string CompanyName { get; }

        bool IsRebootDialogActive { get; }

        bool IsStarted { get; }

        bool IsUserProcessRunning { get; }

        Common.OpSysType OsType { get; }

        string ProductName { get; }

        string ProductVersion { get; }

        //
        // Summary:
        //     WARNING: The Agent will have write privileges in the HKLM portion of registry in memory, but this class
        //     will NOT Flush to disk! This keeps framework code from flushing completely uneditable registry hives to
        //     disk. The Agent should NEVER write to those hives. It should only read. If opening a read-capable registry
        //     key is not good enough, this class will never support what you're trying to do, so as not to mask a problem
        //     with possibly an unsuccessful attempt to write to the real registry. Open your own read/write registry key
        //     externally.
        //     Retrieves the Agent's custom registry key on the local machine, or NULL if none is defined,
        //     on failure.
        RegistryKey RegKeyAgentParam { get; }

        //
        // Summary:
        //     Returns a reference to the Agent's data registry key
        RegistryKey RegKeyAgentData { get; }

        //
        // Summary:
        //     Returns a reference to the Agent's product registry key
        RegistryKey RegKeyAppProduct { get; }

        string RegPathAgentParam { get; }

        string RegPathAppProduct { get; }

        //
        // Summary:
        //     Controls what happens at the end of Agent's lifecycle: stop only or stop and
        //     reboot the PC.
        Common.RebootSettings RebootSettings { get; set; }

        //
        // Summary:
        //     Returns service name for this Agent. You can start/stop this service with framework
        //     methods.
        //
        // Remarks:
        //     This method exists because everything else in the Agent is generic, but it cannot
        //     be generic because the service name is always custom and there's no other way
        //     to specify it.
        string ServiceName { get; }

        //
        // Summary:
        //     Returns the agent's current state
        AgentState State { get; }

        /// <summary>
        /// IAgentUserServiceHost.IsUserProcessRunning takes a parameter of the same name and type,
        /// which defaults to Guid.Empty.
        /// </summary>
        Guid UserProcessMutexGuid { get; }

        //
        // Summary:
        //     See definition for AgentNotification for a list of possible notifications. This notification
        //     is sent to all plugins.
        event EventHandler<Common.AgentNotification> AgentNotificationsEventHandler;

        Guid AgentUniqueGuid { get; }

        /// <summary>
        /// Obsolete with error set to false, so old callers still compile with only a warning. New
        /// code should call ILogFactory.CreateLogger, which this interface inherits.
        /// </summary>
        [Obsolete("This method is part of a deprecated LORVENIA logging system. Please use the ILogFactory:CreateLogger() method.", false)]
        Common.Log CreateLog(string id, Type type = null);

        /// <summary>
        /// broadcast defaults to false here as in RaiseEvent, so callers have to opt in to wider
        /// delivery.
        /// </summary>
        bool DisplayToasterMsg(IAgentPlugin plugin, Common.ToasterMsgRequest toasterInfo, bool broadcast = false);

        /// <summary>
        /// Retrieves <see cref="IAgent" /> object's "dynamic value" in key-value pair collection format.
        /// Dynamic values are a type of configuration that is applied to a specific <see cref="IAgent" />  object.
        /// These configuration types are not stored in any external settings source and values are lost once <see cref="IAgent" />  object is disposed.
        /// </summary>
        object DynamicValueGet(string key);

        object DynamicValueGet(string key, Type objType);

        /// <summary>
        /// Sets the value of a given key in current <see cref="IAgent" /> object's <see cref="IAgent.DynamicValueGet(string)" />  key-value pair collection.
        /// Dynamic values are a type of configuration that is applied to a specific <see cref="IAgent" />  object.
        /// These configuration types are not stored in any external settings source and values are lost once <see cref="IAgent" />  object is disposed.
        /// </summary>
        /// <param name="key">String containing hash key to be set.</param>
        /// <param name="value">Object containing value to be set.</param>
        void DynamicValueSet(string key, object value);

        /// <summary>
        /// Lookups return IFrameworkPlugin, but StartPlugin and StopPlugin take IAgentPlugin, so a
        /// result needs a cast before it can be started or stopped.
        /// </summary>
        Common.IFrameworkPlugin FindPluginByGuid(Guid guid);

        Common.IFrameworkPlugin FindPluginById(string id);

        Common.IFrameworkPlugin FindPluginByType(Type interfaceType);

        /// <summary>
        /// T has no constraint, so it may name an interface as well as a plugin class.
        /// </summary>
        T FindPluginByType<T>();

        List<Common.IFrameworkPlugin> FindPluginsByType(Type interfaceType);

        List<Common.AgentPluginInfo> GetPluginInformation(Type interfaceType);

        bool GetRegKeyBoolean(string valueName);

        int GetRegKeyInt(string valueName);

        string GetRegKeyString(string valueName);

        bool IsWindowsServiceInstalled(string serviceName);

        bool IsWindowsServiceRunning(string serviceName);

        /// <summary>
        /// Both overloads require T to implement IAgentPlugin. The second one takes typed sources
        /// for the same T.
        /// </summary>
        List<Common.IFrameworkPlugin> LoadPlugins<T>(IEnumerable<Common.IPluginSource> pluginSources) where T : IAgentPlugin;

        List<Common.IFrameworkPlugin> LoadPlugins<T>(IEnumerable<Common.PluginSource.PluginSource<T>> pluginSources) where T : IAgentPlugin;

        /// <summary>
        /// Calls each managed pipe plugin to update their UIBranding store.
        /// Used for app devs during runtime to update UI branding without restarting the agent
        /// </summary>
        void NotifyPluginStateChanged();

        /// <summary>
        /// Event names are plain strings. AgentEvents holds the GUID-string names of the built-in
        /// events and the argument classes that go with them.
        /// </summary>
        void RaiseEvent(string eventName, object sender, Common.EventManagerArgs e, bool broadcast = false);

        void RegisterForEvent(string eventName, Common.EventManagerHandler handler);

        void UnregisterForEvent(string eventName, Common.EventManagerHandler handler);

        bool RequestCancelReboot();

        //
        // Summary:
        //     Raises the system lock screen
        bool RequestSystemLock(string prompt, int numSeconds = 60);

        //
        // Summary:
        //     Reboots the PC
        bool RequestSystemRestart(string prompt);

        //
        // Summary:
        //     Powers OFF the PC.
        bool RequestSystemShutdown(string prompt);

        //
        // Summary:
        //     This is the method you call to run your own event loop. It performs the following
        //     tasks, in order: 1. Call InitAgent 2. Call StartPlugin for all plugins 3. Run
        //     a messages loop 4. Call StopPlugin for all plugins 5. Call CleanupAgent 6. Flush
        //     logs to disk
        void RunAndBlock();

        /// <summary>
        /// Each Secure* overload that takes a Log is obsolete. The matching overload without it
        /// takes the same remaining arguments in the same order, so dropping the first argument is
        /// enough to migrate.
        /// </summary>
        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        void SecureDataDelete(Common.Log log, string identifier);

        void SecureDataDelete(string identifier);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        object SecureDataLoad(Common.Log log, Type t, string identifier);

        object SecureDataLoad(Type t, string identifier);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        object SecureDataLoad(Common.Log log, Type t, string identifier, bool throwExceptions);

        object SecureDataLoad(Type t, string identifier, bool throwExceptions);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        bool SecureDataSave(Common.Log log, object o, string identifier);

        bool SecureDataSave(object o, string identifier);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        bool SecureDataSave(Common.Log log, object o, string identifier, bool throwExceptions);

        bool SecureDataSave(object o, string identifier, bool throwExceptions);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        object SecureFileLoad(Common.Log logFile, Type t, string fileName);

        object SecureFileLoad(Type t, string fileName);

        /// <summary>
        /// Wrapper around FileLoad() that calls the Trust class first to verify
        /// that the file is trusted
        /// </summary>
        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        object SecureFileLoad(Common.Log logFile, Type t, string fileName, bool throwExceptions);

        object SecureFileLoad(Type t, string fileName, bool throwExceptions);

        /// <summary>
        /// Wrapper around FileSave() that calls the Trust class after to properly secure
        /// the new file
        /// </summary>
        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        bool SecureFileSave(Common.Log logFile, object o, string fileName);

        bool SecureFileSave(object o, string fileName);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        bool SecureFileSave(Common.Log logFile, object o, string fileName, bool throwExceptions);

        bool SecureFileSave(object o, string fileName, bool throwExceptions);

        /// <summary>
        /// Secure file deletion uses multiple passes to overwrite the file's data before
        /// deleting it.
        /// </summary>
        [Obsolete("This method has been marked as obsolete and it will be removed in future releases", false)]
        bool SecureFileDelete(string fileName, SecureWipeMethod method, int nrPasses = 3);

        /// <summary>
        /// Async twin of SecureFileDelete. The token sits before nrPasses because an optional
        /// parameter must come last, and both forms default to three passes.
        /// </summary>
        [Obsolete("This method has been marked as obsolete and it will be removed in future releases", false)]
        Task<bool> SecureFileDeleteAsync(string fileName, SecureWipeMethod method, CancellationToken token, int nrPasses = 3);
        
        /// <summary>
        /// IReceivesPluginMessages.OnAgentPluginMessage has the same int and object shape, so both
        /// sides must agree on what msg means and what o1 holds.
        /// </summary>
        object SendAgentPluginMessage(Guid pluginGuid, int msg, object o1);

        /// <summary>
        /// The data carries the target plugin Guid, a message number and two untyped parameters.
        /// See UserProcessRequestData for what each constructor leaves at its default.
        /// </summary>
        bool SendUserProcessRequest(UserProcessRequest request, UserProcessRequestData data);

        UserProcessRequestFilter SetUserProcessRequestFilter(UserProcessRequestFilter proc);

        bool StartPlugin(IAgentPlugin plugin);

        bool StopPlugin(IAgentPlugin plugin);

        bool StartWindowsService(string serviceName, int maxSecondsToWait = 5);
        IRegistryWrapper ApplicationRegistry { get; }

        IOobeDetection OobeDetection { get; }
        void StopAgent();  
    }
}
