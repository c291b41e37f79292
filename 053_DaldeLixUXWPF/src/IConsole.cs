namespace DaldeLix.UX.WPF
{
    using System;
    using System.Drawing;

    using DaldeLix.Common;

    using DaldeLix.Interfaces;

    using Microsoft.Win32;

    using Notification.Interfaces;

    public interface IConsole : IPluginManagerExposer, IToasterNotificationExposer
    {
        string CompanyName { get; }

        string ProductName { get; }

        string ProductRegKey { get; }

        string UserDisplayName { get; }

        string UserLogonName { get; }

        IOobeDetection OobeDetection { get; }

        IPersistObject PersistObject { get; }

        string ConsoleDataDirectory { get; }

        RegistryKey RegKeyAppProduct { get; }

        IConsoleConfig ConsoleConfig { get; }

        void RaiseEvent(string eventName, object sender, EventManagerArgs e);

        void RegisterForEvent(string eventName, EventManagerHandler handler);

        void UnregisterForEvent(string eventName, EventManagerHandler handler);

        void ShowHomePage();

        void ShowPlugin(IConsolePagePlugin plugin);

        void ShowPluginById(string id);

        ILog CreateLog(string subSystemId);
    }

    public interface IConsoleConfig
    {
        Icon AppIcon { get; }

        Image MastheadAppIcon { get; }

        string CompanyName { get; }

        string ProductName { get; }

        string ProductDisplayName { get; }

        string SuiteName { get; set; }

        string HeaderText { get; }

        LogFileWriter.RolloverScheme LogFileScheme { get; }

        string PluginRegistryKeyName { get; }

        bool AutoLoadPlugins { get; set; }

        string[] PluginWildcards { get; }

        byte[][] ValidCertificateHashes { get; }

        string WindowText { get; }

        bool IsEnabledEnhancedWindowTitle { get; set; }

        PluginValidationSchema PluginValidationSchema { get; }

        string LogPrefixName { get; set; }

        string LogRootFolder { get; set; }

        DaldeLix.Common.Factories.PluginLoaderType ConsolePluginLoaderType { get;  }

        OOBEAction OobeAction { get; }

        QuietPeriodAction QuietPeriodAction { get; }

        int OobeQuietPeriodDurationInMinutes { get; }

        Type ExternalConsolePluginType { get; }

        Guid ConsoleUniqueGuid { get; }

        /// <summary>
        /// Empty-string values (that is, "folder") are treated as "All Folders" and, if present, take precedence over other entries.<br/>
        /// If this property is non-Null (even if empty), it overrides values set in the registry.<br/>
        /// This property is not a documented extensibility point, but instead mainly exists for complex unit tests.
        /// </summary>
        string[] CertificateStores { get; set; }

        System.Collections.Generic.List<IPluginSource> CustomPluginSources { get; set; }

        /// <summary>Default Home Page [Section Area] plugin priority - default is 10. Overriden by any prioritized Home Page plugins.</summary>
        int DefaultHomePagePluginPrioritizationPriority { get; set; }

        DisplayLanguageEnum DisplayLanguage { get; }
    }
}
