using System;
using System.Collections.Generic;
using Microsoft.Win32;
using DaldeLix.Common;
using DaldeLix.UserProcess;

namespace DaldeLix.Agent
{
    /// <summary>
    /// Members follow the agent lifecycle with explicit values, so the numbers stay the same when
    /// the value is stored or passed as an int.
    /// </summary>
    public enum AgentState
    {
        /// <summary>
        /// None equals default(AgentState), the value of an unset field.
        /// </summary>
        None = 0,
        Created = 1,
        Starting = 2,
        Started = 3,
        Stopping = 4,
        Stopped = 5
    }

    /// <summary>
    /// This interface exposes the Agent client to IAgentPlugins
    /// </summary>
    public interface IAgent
    {
        /// <summary>
        /// File modified date/time of the agent program
        /// </summary>
        string AgentAssemblyBuildDate { get; }

        /// <summary>
        /// File version of the agent program
        /// </summary>
        string AgentAssemblyFileVersion { get; }

        /// <summary>
        /// Where the data files are kept
        /// </summary>
        string AgentDataDirectory { get; }

        /// <summary>
        /// Company name (From Agent's AssemblyInfo.cs)
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// True when the reboot prompt window/toaster is active
        /// </summary>
        bool IsRebootDialogActive { get; }

        /// <summary>
        /// True when the Agent is already running
        /// </summary>
        bool IsStarted { get; }

        /// <summary>
        /// Returns True when the User Process is running.
        /// </summary>
        bool IsUserProcessRunning { get; }

        /// <summary>
        /// Contains numeric enum value representing the client's Operating System - uses Windows OSVERSIONINFO constants for OsPlatform & OsVersion
        /// </summary>
        OpSysType OsType { get; }

        /// <summary>
        /// Product name (From Agent's AssemblyInfo.cs)
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Product version (From Agent's AssemblyInfo.cs)
        /// </summary>
        string ProductVersion { get; }

        /// <summary>
        /// HKLM\Software\LORVENIA\Agent\Parameters open RegKey node
        /// </summary>
        RegistryKey RegKeyAgentParam { get; }

        /// <summary>
        /// HKLM\Software\{Company Name}\{Product Name} open RegKey node
        /// </summary>
        RegistryKey RegKeyAppProduct { get; }

        /// <summary>
        /// Returns HKLM\Software\LORVENIA\Agent\Parameters string value
        /// </summary>
        string RegPathAgentParam { get; }

        /// <summary>
        /// Returns HKLM\Software\{Company Name}\{Product Name} string value
        /// </summary>
        string RegPathAppProduct { get; }

        /// <summary>
        /// Passthrough for reboot configuration to the UI/Client component
        /// </summary>
        RebootSettings RebootSettings { get; set; }

        /// <summary>
        /// The service name (From Agent's AssemblyInfo.cs, 'MainServiceName')
        /// </summary>
        string ServiceName { get; }

        /// <summary>
        /// Current state of the agent
        /// </summary>
        AgentState State { get; }

        /// <summary>
        /// Returns a Log object connected to Agent logging system
        /// </summary>
        /// <param name="id">Log Id, identifier</param>
        Log CreateLog(string id);

        /// <summary>
        /// Requests user process to display Toaster msg on user's desktop
        /// </summary>
        bool DisplayToasterMsg(IAgentPlugin plugin, ToasterMsgRequest toasterInfo);

        /// <summary>
        /// Gets a value from Dynamic Key Store
        /// </summary>
        /// <param name="key">Key identifier</param>
        object DynamicValueGet(string key);

        /// <summary>
        /// Gets a value from Dynamic Key Store, and Casts it as a valid .NET Type
        /// </summary>
        /// <param name="key">Object identifier</param>
        /// <param name="objType">System Object Type</param>
        object DynamicValueGet(string key, Type objType);

        /// <summary>
        /// Sets a value into Dynamic Key Store
        /// </summary>
        /// <param name="key">Key identifier</param>
        /// <param name="value">Object value</param>
        void DynamicValueSet(string key, object value);

        /// <summary>
        /// Find loaded plugin by GUID, this is more efficient than by ID
        /// </summary>
        /// <param name="guid">Guid to search for</param>
        IFrameworkPlugin FindPluginByGuid(Guid guid);

        /// <summary>
        /// Find loaded plugin by ID
        /// </summary>
        /// <param name="id">ID to search for</param>
        IFrameworkPlugin FindPluginById(string id);

        /// <summary>
        /// Find loaded plugin(s) by type
        /// </summary>
        /// <param name="interfaceType">Type to search for</param>
        IFrameworkPlugin FindPluginByType(Type interfaceType);

        /// <summary>
        /// Find loaded plugin(s) by type
        /// </summary>
        /// <param name="interfaceType">Type to search for</param>
        List<IFrameworkPlugin> FindPluginsByType(Type interfaceType);

        /// <summary>
        /// Returns a list of loaded plugin information for a plugin type (or null if not found)
        /// </summary>
        /// <param name="interfaceType"></param>
        List<AgentPluginInfo> GetPluginInformation(Type interfaceType);

        /// <summary>
        /// Gets a RegKey Boolean value from HKLM\Software\Torritix Data Protection\Agent Parameters
        /// </summary>
        /// <param name="valueName">Value name to get</param>
        bool GetRegKeyBoolean(string valueName);

        /// <summary>
        /// Gets a RegKey Int value from HKLM\Software\Torritix Data Protection\Agent Parameters
        /// </summary>
        /// <param name="valueName">Value name to get</param>
        int GetRegKeyInt(string valueName);

        /// <summary>
        /// Gets a RegKey String value from HKLM\Software\Torritix Data Protection\Agent Parameters
        /// </summary>
        /// <param name="valueName">Value name to get</param>
        string GetRegKeyString(string valueName);

        /// <summary>
        /// Determines if a windows service is installed.
        /// </summary>
        /// <param name="serviceName"></param>
        bool IsWindowsServiceInstalled(string serviceName);

        /// <summary>
        /// Determines if a windows service is running.
        /// </summary>
        /// <param name="serviceName"></param>
        bool IsWindowsServiceRunning(string serviceName);

        /// <summary>
        /// Let the Agent know the plugin state/status has changed.
        /// This will cause a notification event to be signaled for others who want state change notification information
        /// </summary>
        void NotifyPluginStateChanged();

        /// <summary>
        /// Signals an Agent Event (event manager implementation)
        /// </summary>
        /// <param name="eventName">Event to raise/signal</param>
        /// <param name="sender">Sender information</param>
        /// <param name="e">Parameters passed in</param>
        void RaiseEvent(string eventName, object sender, EventManagerArgs e, bool broadcast = false);

        /// <summary>
        /// Subscribes to a Agent Event (event manager implementation)
        /// </summary>
        /// <param name="eventName">Event to subscribe to</param>
        /// <param name="handler">Event handler</param>
        void RegisterForEvent(string eventName, EventManagerHandler handler);

        /// <summary>
        /// Cancel a pending system restart
        /// </summary>
        bool RequestCancelReboot();

        /// <summary>
        /// Request a system restart
        /// </summary>
        bool RequestSystemRestart(string prompt);

        /// <summary>
        /// Request a system shutdown
        /// </summary>
        bool RequestSystemShutdown(string prompt);

        /// <summary>
        /// The identifier names one stored item. BaseAgentPlugin.SaveStateData uses the plugin GUID
        /// string, so each plugin has its own slot.
        /// </summary>
        void SecureDataDelete(Log log, string identifier);

        /// <summary>
        /// Load with the same identifier that was used with SecureDataSave; t is the type expected
        /// back, and the result must be cast by the caller.
        /// </summary>
        object SecureDataLoad(Log log, Type t, string identifier);

        /// <summary>
        /// The throwExceptions flag makes the caller choose between a thrown exception and the
        /// plain return value on failure.
        /// </summary>
        object SecureDataLoad(Log log, Type t, string identifier, bool throwExceptions);
        
        /// <summary>
        /// Returns whether the save succeeded; BaseAgentPlugin.SaveStateData passes this result
        /// straight to its caller.
        /// </summary>
        bool SecureDataSave(Log log, object o, string identifier);

        bool SecureDataSave(Log log, object o, string identifier, bool throwExceptions);

        /// <summary>
        /// Pairs with SecureFileSave, keyed by file name rather than by identifier.
        /// </summary>
        object SecureFileLoad(Log logFile, Type t, string fileName);

        /// <summary>
        /// Securely saves to application data folder
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="o"></param>
        /// <param name="fileName"></param>
        bool SecureFileSave(Log logFile, object o, string fileName);

        /// <summary>
        /// Sends a message to an agent plugin
        /// </summary>
        /// <param name="pluginGuid"></param>
        /// <param name="msg"></param>
        /// <param name="o1"></param>
        object SendAgentPluginMessage(Guid pluginGuid, int msg, object o1);

        /// <summary>
        /// Send a request to UserProcess
        /// </summary>
        /// <param name="request">Request type</param>
        /// <param name="data">Request data</param>
        bool SendUserProcessRequest(UserProcessRequest request, UserProcessRequestData data);

        /// <summary>
        /// Starts a plugin
        /// </summary>
        bool StartPlugin(IAgentPlugin plugin);

        /// <summary>
        /// Called by the executable, actually starts the user process immediately if the user's session is active otherwise runs a task
        /// </summary>            
        bool StartUserProcess();

        /// <summary>
        /// Start the named windows service.  
        /// </summary>
        /// <param name="serviceName">The name of the service</param>
        /// <param name="maxSecondsToWait">Number of seconds to wait for the service to start.</param>
        /// <returns>True if windows service was started or was already running. False if unable to start the service.</returns>
        bool StartWindowsService(string serviceName, int maxSecondsToWait = 5);
    }
}
