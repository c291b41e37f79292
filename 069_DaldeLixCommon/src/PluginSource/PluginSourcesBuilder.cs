using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace DaldeLix.Common.PluginSource
{
    /// <summary>
    /// Collects the places plug-ins of type T are loaded from: assemblies, folders with wildcards, and registry
    /// keys whose sub-keys name a DllPath.
    /// </summary>
    public sealed class PluginSourcesBuilder<T>
        where T : IFrameworkPlugin
    {
        private readonly ILog log;
        private readonly HashSet<AssemblyPluginsData> assemblies = new HashSet<AssemblyPluginsData>();
        private readonly List<DirectoryPluginsData> directories = new List<DirectoryPluginsData>();
        private readonly List<RegistryPluginsData> registryKeys = new List<RegistryPluginsData>();

        public PluginSourcesBuilder(ILog log)
        {
            this.log = log;
        }

        public PluginSourcesBuilder<T> AddAssembly(string assemblyFilePath)
        {
            assemblies.Add(new AssemblyPluginsData(assemblyFilePath));
            return this;
        }

        public PluginSourcesBuilder<T> AddDirectory(string directory, IEnumerable<string> wildcards)
        {
            if (directory != null)
            {
                directories.Add(new DirectoryPluginsData(directory, wildcards, typeof(T)));
            }

            return this;
        }

        /// <summary>
        /// A folder whose DLLs matching the wildcards hold plug-ins of the given type (which implements T).
        /// </summary>
        public PluginSourcesBuilder<T> AddDirectory(string directory, IEnumerable<string> wildcards, Type externalInterfaceType)
        {
            if (directory != null)
            {
                directories.Add(new DirectoryPluginsData(directory, wildcards, externalInterfaceType ?? typeof(T)));
            }

            return this;
        }

        /// <summary>
        /// A registry key whose sub-keys name DLLs holding plug-ins of the given type (which implements T).
        /// </summary>
        public PluginSourcesBuilder<T> AddRegistry(RegistryKey registryKey, Type externalInterfaceType)
        {
            registryKeys.Add(new RegistryPluginsData(registryKey, externalInterfaceType ?? typeof(T)));
            return this;
        }

        public PluginSourcesBuilder<T> AddRegistry(RegistryKey registryKey)
        {
            registryKeys.Add(new RegistryPluginsData(registryKey, typeof(T)));
            return this;
        }

        public List<PluginSource<T>> Build()
        {
            IList<PluginSource<T>> sources = new List<PluginSource<T>>();
            AssemblyPlugins<T>.CreateSources(ref sources, log, assemblies);
            DirectoryPlugins<T>.CreateSources(ref sources, log, directories);
            RegistryPlugins<T>.CreateSources(ref sources, log, registryKeys);
            return (List<PluginSource<T>>)sources;
        }
    }
}
