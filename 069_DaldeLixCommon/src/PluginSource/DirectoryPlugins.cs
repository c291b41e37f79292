/*
 * Describes a plugin source made of a directory and a set of file-name wildcards. The data struct
 * resolves the directory to a full path, or null if that fails. CreateSources keeps only entries
 * whose directory exists and whose wildcard list is not null. At enumeration time, GetAssemblies
 * first requires the external interface type to be assignable to InterfaceType. It then expands
 * each wildcard into matching files and concatenates the results.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DaldeLix.Common.PluginSource
{
    internal struct DirectoryPluginsData
    {
        public DirectoryPluginsData(string directory, IEnumerable<string> wildcards, Type externalInterfaceType, IFilesystem filesystem = null)
        {
            _filesystem = filesystem ?? Common.Filesystem.Instance;
            try
            {
                // A null or malformed directory makes GetFullPath throw, which is caught here and
                // leaves Directory null.
                Directory = Path.GetFullPath(directory);
            }
            catch (Exception)
            {
                Directory = null;
            }
            Wildcards = wildcards;
            ExternalInterfaceType = externalInterfaceType;
        }

        public bool IsValid()
        {
            // An empty but non-null wildcard list is valid and simply yields no files.
            return !String.IsNullOrWhiteSpace(Directory) && _filesystem.DirectoryExists(Directory) && Wildcards != null;
        }

        public string Directory { get; }
        public IEnumerable<string> Wildcards { get; }
        public Type ExternalInterfaceType { get; }

        private readonly IFilesystem _filesystem;
    }

    internal sealed class DirectoryPlugins<T> : PluginSource<T>
        where T : IFrameworkPlugin
    {
        public static void CreateSources(ref IList<PluginSource<T>> pluginSources, ILog log, List<DirectoryPluginsData> dataList)
        {
            foreach (DirectoryPluginsData data in dataList)
                if (data.IsValid()) pluginSources.Add(new DirectoryPlugins<T>(log, data));
        }

        private DirectoryPlugins(ILog log, DirectoryPluginsData data)
            : base(log, data.ExternalInterfaceType)
        {
            _data = data;
        }

        protected override IEnumerable<FileInfo> GetAssemblies()
        {
            List<FileInfo> r = new List<FileInfo>();
            // If the external type is not assignable to InterfaceType, the error is logged and no
            // files are returned, rather than an exception being thrown.
            if (!InterfaceType.IsAssignableFrom(_data.ExternalInterfaceType))
            {
                Log?.Error($"external type {_data.ExternalInterfaceType} must implement {InterfaceType}");
                return r;
            }
            foreach (string wildcard in _data.Wildcards)
                if (!string.IsNullOrEmpty(wildcard))
                    try
                    {
                        // "*.dll" has no directory part, so the configured directory is searched.
                        // "C:\x\*.Plugin.dll" searches C:\x with the pattern "*.Plugin.dll"
                        // instead.
                        string directory = Path.GetDirectoryName(wildcard);
                        if (string.IsNullOrEmpty(directory)) directory = _data.Directory;
                        string pattern = Path.GetFileName(wildcard);
                        var dirInfo = new DirectoryInfo(directory);
                        // Only the top level of the directory is searched. A file matched by two
                        // wildcards is added twice.
                        var fileInfoArray = dirInfo.GetFiles(pattern);
                        r.AddRange(fileInfoArray);
                    }
                    catch (Exception ex)
                    {
                        // A failing wildcard, such as one whose directory is missing, is logged at
                        // debug level and the remaining wildcards are still processed.
                        Log?.Debug("exception parsing wildcard {0} - {1}", new object[] { wildcard, ex.Message });
                    }
            return r;
        }

        private readonly DirectoryPluginsData _data;
    }
}
