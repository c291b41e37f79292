/*
 * Holds the settings a console application is built with. The constructor fixes the identity
 * values: the unique Guid, the product name and the company name. From the company name it also
 * derives the default plug-in file pattern, and it sets the default plug-in, logging and
 * out-of-box choices. Every other value can be set afterwards. Since CompanyName is read-only, the
 * derived pattern can only change by replacing PluginWildcards itself. ProductDisplayName reads
 * through to ProductName until a non-empty value is stored.
 */
namespace DaldeLix.UX.WPF.Console
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using DaldeLix.Common;
    using DaldeLix.Common.Factories;

    /// <summary>
    /// The configuration of a console application (WPF): its identity, where its plug-ins come from and how they
    /// must be signed, its log, and its out-of-box behaviour. The constructor gives every text a value (empty
    /// unless noted).
    /// </summary>
    public class ConsoleConfig : IConsoleConfig
    {
        /// <summary>
        /// Backing value for ProductDisplayName; while it stays empty or null the getter returns
        /// ProductName instead.
        /// </summary>
        private string productDisplayName = string.Empty;

        public ConsoleConfig(Guid consoleUniqueGuid, string productName, string companyName)
        {
            // The Guid and both names are get-only, so what is set here stays for the object's
            // whole life.
            ConsoleUniqueGuid = consoleUniqueGuid;
            // A null product name is stored as empty, so neither ProductName nor the display-name
            // fallback ever returns null.
            ProductName = productName ?? string.Empty;
            // A null or empty company name is replaced by a fixed default, so the plug-in pattern
            // built next always has a company prefix.
            CompanyName = string.IsNullOrEmpty(companyName) ? "Torritix" : companyName;
            // Built once from CompanyName, e.g. "Torritix.*.Console.Plugins*.dll".
            PluginWildcards = new[] { CompanyName + ".*.Console.Plugins*.dll" };
            // Defaults: plug-ins load automatically, must be IConsolePlugin types, are checked by
            // hash and trusted certificate, and are all loaded and started. Logs roll over daily,
            // and there is no out-of-box or quiet-period action.
            PluginRegistryKeyName = "ConsolePlugins";
            AutoLoadPlugins = true;
            ExternalConsolePluginType = typeof(IConsolePlugin);
            PluginValidationSchema = PluginValidationSchema.HashAndTrustedCert;
            ConsolePluginLoaderType = PluginLoaderType.LoadAllStartAll;
            LogFileScheme = LogFileWriter.RolloverScheme.SingleDaily;
            OobeAction = OOBEAction.None;
            QuietPeriodAction = QuietPeriodAction.None;
            DisplayLanguage = DisplayLanguageEnum.DotNetDefault;
        }

        public Icon AppIcon { get; set; }

        public Image MastheadAppIcon { get; set; }

        public string CompanyName { get; }

        public string ProductName { get; }

        /// <summary>
        /// An unset or empty display name falls back to ProductName.
        /// </summary>
        public string ProductDisplayName
        {
            get => string.IsNullOrEmpty(productDisplayName) ? ProductName : productDisplayName;
            set => productDisplayName = value;
        }

        public string SuiteName { get; set; } = string.Empty;

        public string HeaderText { get; set; } = string.Empty;

        public LogFileWriter.RolloverScheme LogFileScheme { get; set; }

        public string PluginRegistryKeyName { get; set; }

        public bool AutoLoadPlugins { get; set; }

        public string[] PluginWildcards { get; set; }

        /// <summary>
        /// The constructor does not set this, so it is null until assigned, as are
        /// CertificateStores, CustomPluginSources and both icons.
        /// </summary>
        public byte[][] ValidCertificateHashes { get; set; }

        public string WindowText { get; set; } = string.Empty;

        public bool IsEnabledEnhancedWindowTitle { get; set; }

        public PluginValidationSchema PluginValidationSchema { get; set; }

        public string LogPrefixName { get; set; } = string.Empty;

        public string LogRootFolder { get; set; } = string.Empty;

        public PluginLoaderType ConsolePluginLoaderType { get; set; }

        public OOBEAction OobeAction { get; set; }

        public QuietPeriodAction QuietPeriodAction { get; set; }

        /// <summary>
        /// Left at 0 unless set.
        /// </summary>
        public int OobeQuietPeriodDurationInMinutes { get; set; }

        public Type ExternalConsolePluginType { get; set; }

        public Guid ConsoleUniqueGuid { get; }

        public string[] CertificateStores { get; set; }

        public List<IPluginSource> CustomPluginSources { get; set; }

        public int DefaultHomePagePluginPrioritizationPriority { get; set; }

        public DisplayLanguageEnum DisplayLanguage { get; set; }
    }
}
