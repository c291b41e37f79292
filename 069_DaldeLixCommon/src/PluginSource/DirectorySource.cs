using DaldeLix.Common.File;
using System.Collections.Generic;
using System.Linq;

namespace DaldeLix.Common.PluginSource
{
    /// <summary>
    /// This source will enumerate a directory tree for assemblies so that they may be scanned for plugins.
    /// </summary>
    /// <typeparam name="T">An <see cref="IFrameworkPlugin"/> to retrieve</typeparam>
    internal sealed class DirectorySource<T>
        : PluginSource<T>
        where T : IFrameworkPlugin
    {
        /// <summary>
        /// Used to configure a new <see cref="DirectorySource{T}"/>.
        /// </summary>
        private readonly DirectorySourceData _data;

        /// <summary>
        /// Creates sources based upon the data provided.
        /// </summary>
        /// <param name="pluginSources">An empty list, but will get populated with created plugin sources</param>
        /// <param name="log">A way for the plugin sources to log messages.</param>
        /// <param name="dataList">The data used to create the plugin sources.</param>
        public static void CreateSources(ref List<PluginSource<T>> pluginSources, ILog log, List<DirectorySourceData> dataList)
        {
            // A separate list is needed because a ref List<PluginSource<T>> cannot be passed where
            // a ref List<IPluginSource> is expected. Any items already in pluginSources are
            // discarded when it is replaced below.
            List<IPluginSource> sources = new List<IPluginSource>();

            CreateSources(ref sources, log, dataList);

            // Each item was created as DirectorySource<T>, so the "as" cast never yields null
            // here. The caller's list is replaced by a new one rather than appended to.
            pluginSources = sources.Select(p => p as PluginSource<T>).ToList();
        }


        /// <summary>
        /// Creates sources based upon the data provided.
        /// </summary>
        /// <param name="pluginSources">An empty list, but will get populated with created plugin sources</param>
        /// <param name="log">A way for the plugin sources to log messages.</param>
        /// <param name="dataList">The data used to create the plugin sources.</param>
        public static void CreateSources(ref List<IPluginSource> pluginSources, ILog log, List<DirectorySourceData> dataList)
        {
            // A null dataList throws; an empty one adds nothing and leaves pluginSources
            // unchanged.
            foreach (var d in dataList)
            {
                // Invalid entries are skipped silently, so a source is only ever built from data
                // that passed IsValid.
                if (d.IsValid())
                {
                    pluginSources.Add(new DirectorySource<T>(log, d));
                }
            }
        }

        /// <summary>
        /// Create a new <see cref="DirectorySource{T}"/>
        /// </summary>
        /// <param name="log">A way for the plugin source to log messages.</param>
        /// <param name="data">Data used for enumerating the directories.</param>
        private DirectorySource(ILog log, DirectorySourceData data)
            : base(log, data.ExternalInterfaceType)
        {
            // The data is kept whole so GetAssemblies can read the directory and wildcards each
            // time it runs.
            _data = data;
        }

        /// <summary>
        /// Enumerate a directory (or a series of them) for assemblies.
        /// </summary>
        /// <returns>An enumerable of assemblies to load and check for plugins</returns>
        protected override IEnumerable<System.IO.FileInfo> GetAssemblies()
        {
            // Wildcards is copied to a new array on every call.
            return GetAssembliesInternal(_data.ExternalInterfaceType, _data.Directory, _data.Wildcards.ToArray());
        }
    }
}
