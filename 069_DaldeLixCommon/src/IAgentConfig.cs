namespace DaldeLix.Common
{
    using System;
    using System.Collections.Generic;
    using DaldeLix.Common.Factories;

    public interface IAgentConfig
    {
        /// <summary>
        /// Paths and names used for data and logging.
        /// </summary>
        string AgentDataDirectory { get; set; }
        string CompanyName { get; set; }
        string LogPrefixName { get; set; }
        string LogRootFolder { get; set; }
        string LogDirectory { get; set; }
        string ProductName { get; set; }
        string ProductVersion { get; set; }

        #region Configuration properties

        /// <summary>
        /// Flag to allow unelevated plugins to load for the agent.
        /// </summary>
        bool AllowUnelevatedExecution { get; set; }

        /// <summary>
        /// True to allow a framework agent to be shared by multiple user sessions.
        /// </summary>
        bool MultiSessionAgent { get; set; }

        /// <summary>
        /// StopAgentOnShutdown indicates if the Agent should attempt to perform a clean exit when the machine is shutting down.
        /// </summary>
        bool StopAgentOnShutdown { get; set; }

        /// <summary>
        /// The log file scheme to follow (rollover by date or by size)
        /// </summary>
        LogFile.RolloverScheme LogFileScheme { get; set; }

        /// <summary>
        /// Name of Agent service.
        /// </summary>
        string ServiceName { get; set; }
        ///<summary>
        /// An array of plugin wildcards or assembly file names to search for. This allows users to search 
        /// for one or more plugins in different formats. Ex: DAS defines one search criteria of *.Security.Das.* - ALL
        /// DAS plugin assemblies meet this definition.
        ///</summary>
        string[] PluginWildcards { get; set; }
        /// <summary>
        /// Plugin sources added alongside the wildcard search.
        /// </summary>
        List<IPluginSource> CustomPluginSources { get; set; }
        /// <summary>
        /// Array of registered certificate file hashes that are required for plugin assembly signing validation. 
        /// This defines the only certifiacte file hashes that can be used to sign DLLs. An example 
        /// would be the SRS and EMS development certificates signing thier respective products. To add 
        /// an additional certificate hash, add it here. Microsoft and DWSP certificates are also valid 
        /// plugin signing certificates and include their hashes in this list.
        /// </summary>
        byte[][] ValidCertificateHashes { get; set; }

        /// <summary>
        /// Array of stores.
        /// </summary>
        string[] CertificateStores { get; set; }

        /// <summary>
        /// The UserProcess path to launch.
        /// </summary>
        string UserProcessExecutable { get; set; }

        /// <summary>
        /// The plugintype dynamically loaded by .
        /// </summary>
        Type ExternalAgentPluginType { get; set; }

        /// <summary>
        /// The UserProcess mutex to assume.
        /// </summary>
        Guid UserProcessMutexGuid { get; set; }

        /// <summary>
        /// The Plugin Validation Schema.
        /// </summary>
        PluginValidationSchema PluginValidationSchema { get; set; }

        /// <summary>
        /// Framework agent unique identifier is used by add-on ContentLoader plugin 
        /// to validate whether a mounted content should be loaded into this framework.
        /// Set this setting when content needs to be loaded into specific agents instead of all.
        /// </summary>
        Guid AgentUniqueGuid { get; }

        /// <summary>
        /// Determines whether or not plugin is can be loaded in Agent.
        /// </summary>
        PluginLoaderType AgentPluginLoaderType { get; set; }

        /// <summary>
        /// Determines whether or not plugin is can be loaded in user process.
        /// </summary>
        PluginLoaderType UserProcessPluginLoaderType { get; set; }

        /// <summary>
        /// Switches for loading and isolating plugins. PluginIsolationExclusions is read together
        /// with AllowPluginIsolation.
        /// </summary>
        bool AutoLoadPlugins { get; set; }
        bool AllowRegistryPluginLoading { get; set; }
        bool AllowPIIInfoInLogs { get; set; }
        bool AllowPluginIsolation { get; set; }
        string[] PluginIsolationExclusions { get; set; }

        #endregion
    }
}
