using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DaldeLix.Common
{
    /// <summary>
    /// A place plug-in assemblies are found (the program's own assembly, a folder, the registry...).
    /// </summary>
    public interface IPluginSource
    {
        /// <summary>The plug-in type the framework asked for.</summary>
        Type InterfaceType { get; }

        /// <summary>The type the classes of this source must implement (InterfaceType or one derived from it).</summary>
        Type PluginType { get; }

        /// <summary>True for sources an installer registered (the registry).</summary>
        bool IsInstalled { get; }

        /// <summary>The assembly files to scan for plug-in classes.</summary>
        IEnumerable<FileInfo> GetPluginAssemblies();
    }
}

namespace DaldeLix.Common.PluginSource
{
    /// <summary>
    /// Base of the plug-in sources of plug-in type T.
    /// </summary>
    public abstract class PluginSource<T> : IPluginSource
        where T : IFrameworkPlugin
    {
        protected PluginSource(ILog log, Type externalInterfaceType)
        {
            Log = log;
            PluginType = externalInterfaceType ?? typeof(T);
        }

        public Type InterfaceType => typeof(T);

        public Type PluginType { get; }

        public virtual bool IsInstalled => false;

        protected ILog Log { get; }

        public IEnumerable<FileInfo> GetPluginAssemblies() => GetAssemblies();

        protected abstract IEnumerable<FileInfo> GetAssemblies();

        /// <summary>
        /// The files of a folder that match the wildcards, when the external type implements T.
        /// </summary>
        protected IEnumerable<FileInfo> GetAssembliesInternal(Type externalInterfaceType, string directory, string[] wildcards)
        {
            if (externalInterfaceType == null || !InterfaceType.IsAssignableFrom(externalInterfaceType))
            {
                Log?.Error($"external type {externalInterfaceType} must implement {InterfaceType}");
                return Enumerable.Empty<FileInfo>();
            }

            var files = new List<FileInfo>();
            foreach (var wildcard in wildcards ?? new string[0])
            {
                if (string.IsNullOrEmpty(wildcard))
                {
                    continue;
                }

                try
                {
                    files.AddRange(new DirectoryInfo(directory).GetFiles(wildcard));
                }
                catch (Exception ex)
                {
                    Log?.Debug("exception parsing wildcard {0} - {1}", wildcard, ex.Message);
                }
            }

            return files;
        }
    }
}
