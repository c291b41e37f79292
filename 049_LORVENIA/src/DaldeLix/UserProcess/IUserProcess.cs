using System;
using System.Collections.Generic;
using DaldeLix.Common;

namespace DaldeLix.UserProcess
{
    /// <summary>
    /// Exposes the UserProcess to user process plugins
    /// </summary>
    public interface IUserProcess
    {
        /// <summary>
        /// Company name (From Agent's AssemblyInfo.cs)
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// Product name (From Agent's AssemblyInfo.cs)
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Product version (From Agent's AssemblyInfo.cs)
        /// </summary>
        string ProductVersion { get; }

        /// <summary>
        /// The service name (From Agent's AssemblyInfo.cs, 'MainServiceName')
        /// </summary>
        string ServiceName { get; }

        /// <summary>
        /// Same shape as IAgent.CreateLog, so plugin code can log the same way in either process.
        /// RaiseEvent below has no broadcast parameter, unlike IAgent.RaiseEvent, so events raised
        /// here take no broadcast choice.
        /// </summary>
        Log CreateLog(string id);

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
        /// Signals a UserProcess Event (event manager implementation)
        /// </summary>
        /// <param name="eventName">Event to raise/signal</param>
        /// <param name="sender">Sender information</param>
        /// <param name="e">Parameters passed in</param>
        void RaiseEvent(string eventName, object sender, EventManagerArgs e);

        /// <summary>
        /// Subscribes to a UserProcess Event (event manager implementation)
        /// </summary>
        /// <param name="eventName">Event to subscribe to</param>
        /// <param name="handler">Event handler</param>
        void RegisterForEvent(string eventName, EventManagerHandler handler);
    }
}
