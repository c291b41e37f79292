/*
 * Describes a single assembly file as a plugin source. The data struct turns the given path into a
 * full path, lowercased on Windows. Its Equals and GetHashCode compare only that path, so a
 * HashSet of these entries keeps one entry per file however the path was spelled. CreateSources
 * turns each entry whose file exists into a source that always yields that one file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DaldeLix.Common.PluginSource
{
    internal struct AssemblyPluginsData
    {
        public AssemblyPluginsData(string assemblyFilePath, IFilesystem filesystem = null)
        {
            _filesystem = filesystem ?? Common.Filesystem.Instance;
            try
            {
                if (!String.IsNullOrEmpty(assemblyFilePath))
                {
                    if (Platform.Instance.Family == Platform.Family.Windows)
                    {
                        // Lowercasing makes "C:\Plugins\A.dll" and "c:\plugins\a.dll" equal, so a
                        // HashSet keeps only one of them on Windows.
                        AssemblyFilePath = Path.GetFullPath(assemblyFilePath).ToLower();
                    }
                    else
                    {
                        AssemblyFilePath = Path.GetFullPath(assemblyFilePath);
                    }
                }
                else
                {
                    AssemblyFilePath = null;
                }
            }
            catch (Exception)
            {
                // An invalid path makes GetFullPath throw, and that leaves the path null, so
                // IsValid later rejects the entry instead of the constructor failing.
                AssemblyFilePath = null;
            }
        }

        public bool IsValid()
        {
            // A default-constructed struct has a null path, so the check short-circuits before it
            // can touch the null _filesystem.
            return !string.IsNullOrWhiteSpace(AssemblyFilePath) && _filesystem.FileExists(AssemblyFilePath);
        }

        public override int GetHashCode()
        {
            // Null paths hash to 0, which matches Equals treating two null paths as equal.
            return AssemblyFilePath?.GetHashCode() ?? 0;
        }

        public override bool Equals(object assemblyPluginsDataObject)
        {
            // A null, or an object of another type, is never equal.
            if (!(assemblyPluginsDataObject is AssemblyPluginsData))
            {
                return false;
            }
            return string.Equals(AssemblyFilePath, ((AssemblyPluginsData)assemblyPluginsDataObject).AssemblyFilePath);
        }

        public string AssemblyFilePath { get; }

        private readonly IFilesystem _filesystem;
    }

    internal sealed class AssemblyPlugins<T> : PluginSource<T>
        where T : IFrameworkPlugin
    {
        public static void CreateSources(ref IList<PluginSource<T>> pluginSources, ILog log, HashSet<AssemblyPluginsData> dataList)
        {
            // Entries whose file is missing are dropped silently and add nothing to the caller's
            // list.
            foreach (AssemblyPluginsData data in dataList)
                if (data.IsValid()) pluginSources.Add(new AssemblyPlugins<T>(log, data));
        }

        private AssemblyPlugins(ILog log, AssemblyPluginsData data)
            : base(log, typeof(T))
        {
            _data = data;
        }

        protected override IEnumerable<FileInfo> GetAssemblies()
        {
            // The file's existence was checked only when the source was created.
            return new List<FileInfo> { new FileInfo(_data.AssemblyFilePath) };
        }

        private readonly AssemblyPluginsData _data;
    }
}
