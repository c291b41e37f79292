/*
 * Holds an agent's settings as settable properties whose defaults the parameterless constructor
 * fills in. The public constructors chain through it, so the defaults taken from the entry
 * assembly apply first and the arguments then overwrite them. Several name and path properties
 * keep only an override field and compute their value on each read. They form a chain from
 * ProductName through AgentDataDirectory to LogDirectory, so changing a base value moves every
 * unset property that depends on it.
 */
namespace DaldeLix.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Xml.Serialization;
    using DaldeLix.Common.Factories;

    /// <summary>
    /// Configuration of an agent. Names default from the entry program's assembly attributes; plug-ins must be
    /// signed by a listed certificate unless the validation schema says otherwise. The agent hands it to its
    /// user process as XML (root "Config").
    /// </summary>
    [XmlRoot("Config")]
    public class AgentConfig : IAgentConfig
    {
        private string productName;
        private string serviceName;
        private string logPrefixName;
        private string agentDataDirectory;
        private string logRootFolder;
        private string logDirectory;

        /// <summary>
        /// A null or empty companyName leaves the company taken from the entry assembly, or the
        /// fixed fallback name.
        /// </summary>
        public AgentConfig(string companyName, Guid agentUniqueGuid, Guid userProcessMutexGuid)
            : this()
        {
            if (!string.IsNullOrEmpty(companyName))
            {
                CompanyName = companyName;
            }

            AgentUniqueGuid = agentUniqueGuid;
            UserProcessMutexGuid = userProcessMutexGuid;
        }

        public AgentConfig(Guid agentUniqueGuid, Guid userProcessMutexGuid)
            : this(null, agentUniqueGuid, userProcessMutexGuid)
        {
        }

        /// <summary>
        /// XML serialization constructor.
        /// </summary>
        protected AgentConfig()
        {
            // The entry assembly can be null, so every read below uses null-conditional access and
            // may yield null.
            var entry = Assembly.GetEntryAssembly();
            CompanyName = entry?.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;
            // An assembly without a company attribute, or with an empty one, falls back to a fixed
            // name.
            if (string.IsNullOrEmpty(CompanyName))
            {
                CompanyName = "DaldeLix";
            }

            // This writes to the field, not the property, so a null here still lets the
            // ProductName getter fall back later.
            productName = entry?.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            ProductVersion = entry?.GetName().Version?.ToString();
            // Collections start empty rather than null, so readers can enumerate them without a
            // check.
            PluginWildcards = new string[0];
            ValidCertificateHashes = new byte[0][];
            CertificateStores = new string[0];
            CustomPluginSources = new List<IPluginSource>();
            PluginIsolationExclusions = new string[0];
            PluginValidationSchema = PluginValidationSchema.HashAndTrustedCert;
            AgentPluginLoaderType = PluginLoaderType.LoadAllStartAll;
            UserProcessPluginLoaderType = PluginLoaderType.LoadAllStartAll;
            AutoLoadPlugins = true;
            AllowRegistryPluginLoading = true;
            StopAgentOnShutdown = true;
        }

        public string CompanyName { get; set; }

        public string ProductName
        {
            // Unlike ServiceName and LogPrefixName, an empty string also counts as unset here; the
            // fallback is the entry assembly's name, else Agent.
            get => string.IsNullOrEmpty(productName) ? Assembly.GetEntryAssembly()?.GetName().Name ?? "Agent" : productName;
            set => productName = value;
        }

        public string ProductVersion { get; set; }

        public string ServiceName
        {
            // Only null falls back; an empty string that was set is returned as it is.
            get => serviceName ?? ProductName;
            set => serviceName = value;
        }

        public string LogPrefixName
        {
            get => logPrefixName ?? ProductName;
            set => logPrefixName = value;
        }

        public string AgentDataDirectory
        {
            // This is computed on each read: with company DaldeLix and product Agent, it gives
            // CommonApplicationData combined with DaldeLix and Agent.
            get => agentDataDirectory ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CompanyName, ProductName);
            set => agentDataDirectory = value;
        }

        public string LogRootFolder
        {
            get => logRootFolder ?? AgentDataDirectory;
            set => logRootFolder = value;
        }

        public string LogDirectory
        {
            // With nothing overridden, the logs go to a Logs folder below AgentDataDirectory,
            // reached through LogRootFolder.
            get => logDirectory ?? Path.Combine(LogRootFolder, "Logs");
            set => logDirectory = value;
        }

        public bool AllowUnelevatedExecution { get; set; }

        public bool MultiSessionAgent { get; set; }

        public bool StopAgentOnShutdown { get; set; }

        public LogFile.RolloverScheme LogFileScheme { get; set; }

        public string[] PluginWildcards { get; set; }

        /// <summary>
        /// XmlIgnore leaves this, and ExternalAgentPluginType, out of the XML form of the
        /// configuration.
        /// </summary>
        [XmlIgnore]
        public List<IPluginSource> CustomPluginSources { get; set; }

        public byte[][] ValidCertificateHashes { get; set; }

        public string[] CertificateStores { get; set; }

        public string UserProcessExecutable { get; set; }

        [XmlIgnore]
        public Type ExternalAgentPluginType { get; set; }

        public Guid UserProcessMutexGuid { get; set; }

        public PluginValidationSchema PluginValidationSchema { get; set; }

        public Guid AgentUniqueGuid { get; set; }

        public PluginLoaderType AgentPluginLoaderType { get; set; }

        public PluginLoaderType UserProcessPluginLoaderType { get; set; }

        public bool AutoLoadPlugins { get; set; }

        public bool AllowRegistryPluginLoading { get; set; }

        public bool AllowPIIInfoInLogs { get; set; }

        public bool AllowPluginIsolation { get; set; }

        public string[] PluginIsolationExclusions { get; set; }
    }
}
