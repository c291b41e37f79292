/*
 * Presents the console to its plug-ins by forwarding each IConsole member to an injected service:
 * settings to the configuration, registry key and data folder to the form application, navigation
 * to the show-plugin manager, named events to the event manager, and logs to the log factory. It
 * keeps only the references it is given, and the user names come from the process environment on
 * each read.
 */
namespace DaldeLix.UX.WPF
{
    using System;
    using DaldeLix.Common;
    using DaldeLix.UX.WPF.Notification.Interfaces;
    using Microsoft.Win32;

    /// <summary>
    /// The console as its plug-ins see it (IConsole): the configuration, the running application's keys and
    /// folders, the plug-ins, navigation, toasts, named events and logs of the console.
    /// </summary>
    internal sealed class ConsoleShim : IConsole
    {
        private readonly IFormApplication formApplication;
        private readonly IShowPluginManager showPluginManager;
        private readonly IEventManager eventManager;
        private readonly ILogFactory logFactory;

        /// <summary>
        /// Arguments are stored as given; a null one shows only when a member that forwards to it
        /// is used, and OobeDetection stays null when none is passed.
        /// </summary>
        public ConsoleShim(
            IConsoleConfig consoleConfig,
            IFormApplication formApplication,
            IPluginManager pluginManager,
            IShowPluginManager showPluginManager,
            IToasterNotification toasterNotification,
            IEventManager eventManager,
            IPersistObject persistObject,
            ILogFactory logFactory,
            IOobeDetection oobeDetection = null)
        {
            ConsoleConfig = consoleConfig;
            this.formApplication = formApplication;
            PluginManager = pluginManager;
            this.showPluginManager = showPluginManager;
            ToasterNotification = toasterNotification;
            this.eventManager = eventManager;
            PersistObject = persistObject;
            this.logFactory = logFactory;
            OobeDetection = oobeDetection;
        }

        public IConsoleConfig ConsoleConfig { get; }

        public IPluginManager PluginManager { get; }

        public IToasterNotification ToasterNotification { get; }

        public IPersistObject PersistObject { get; }

        public IOobeDetection OobeDetection { get; }

        public string CompanyName => ConsoleConfig.CompanyName;

        public string ProductName => ConsoleConfig.ProductName;

        public string ProductRegKey => formApplication.ProductRegKey;

        public RegistryKey RegKeyAppProduct => formApplication.RegKeyAppProduct;

        public string ConsoleDataDirectory => formApplication.ConsoleDataDirectory;

        public string UserDisplayName => Environment.UserName;

        public string UserLogonName => Environment.UserDomainName + "\\" + Environment.UserName;

        /// <summary>
        /// Builds a fresh logger under the subsystem "Events" on every raise and hands it to the
        /// event manager with the sender and arguments.
        /// </summary>
        public void RaiseEvent(string eventName, object sender, EventManagerArgs e) => eventManager.RaiseEvent(eventName, sender, e, logFactory.CreateLogger("Events", typeof(ConsoleShim)));

        public void RegisterForEvent(string eventName, EventManagerHandler handler) => eventManager.RegisterForEvent(eventName, handler);

        public void UnregisterForEvent(string eventName, EventManagerHandler handler) => eventManager.UnregisterForEvent(eventName, handler);

        public void ShowHomePage() => showPluginManager.ShowHomePage();

        public void ShowPlugin(IConsolePagePlugin plugin) => showPluginManager.ShowPlugin(plugin);

        public void ShowPluginById(string id) => showPluginManager.ShowPluginById(id);

        /// <summary>
        /// Each log carries the caller's subsystem id but ConsoleShim as its type.
        /// </summary>
        public ILog CreateLog(string subSystemId) => logFactory.CreateLogger(subSystemId, typeof(ConsoleShim));
    }
}
