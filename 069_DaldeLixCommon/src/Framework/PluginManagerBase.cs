/*
 * Keeps the registry of loaded plug-ins, decides whether a plug-in file's Authenticode signers are
 * trusted, and loads plug-ins from plug-in sources. LoadPlugins walks each source's files, checks
 * trust and loads the assembly under a FileLock, and filters its types through GetPluginTypes. It
 * hands each type to CreateEntry, which calls the creation procedure and adds the plug-in to the
 * shared list. Every access to that list locks it, and the lookups filter a Snapshot copy, so no
 * lock is held while they run. Events report what one load, start or stop call changed.
 */
namespace DaldeLix.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using DaldeLix.Common.Annotations;
    using DaldeLix.Common.Interfaces;

    /// <summary>
    /// Holds the loaded plug-ins of a process and checks the trust of plug-in files: a file is admitted when
    /// one of its Authenticode signers (all of them for RequireUniqueAndValidCertificates) has a certificate
    /// whose SHA-1 hash is trusted, that is listed in the configuration or installed in a trusted-publisher store
    /// (TrustedPublisher or one of the named certificate stores).
    /// </summary>
    public abstract class PluginManagerBase : IPluginManager
    {
        /// <summary>
        /// The registry of loaded plug-ins, which is also its own lock object; it is read and
        /// written only under lock(plugins).
        /// </summary>
        private readonly List<PluginEntry> plugins = new List<PluginEntry>();

        protected PluginManagerBase(IEnumerable<byte[]> trustedCertificateHashes, PluginValidationSchema validationSchema, IEnumerable<string> certificateStores = null, ILog log = null)
        {
            // Null hashes are dropped and a null sequence gives an empty list, so the trust check
            // compares without null tests.
            TrustedCertificateHashes = trustedCertificateHashes?.Where(h => h != null).ToList() ?? new List<byte[]>();
            ValidationSchema = validationSchema;
            CertificateStores = certificateStores?.ToArray() ?? new string[0];
            Log = log;
        }

        public event EventHandler<PluginsLoadedEventArgs> PluginsLoaded;

        public event EventHandler<PluginsStartedEventArgs> PluginsStarted;

        public event EventHandler<PluginsStoppedEventArgs> PluginsStopped;

        public PluginValidationSchema ValidationSchema { get; }

        public int Count
        {
            get
            {
                lock (plugins)
                {
                    return plugins.Count;
                }
            }
        }

        protected ILog Log { get; set; }

        protected List<byte[]> TrustedCertificateHashes { get; }

        protected string[] CertificateStores { get; }

        /// <summary>
        /// Returns the same instance so the call can wrap a constructor argument. It throws
        /// ArgumentNullException for null and ArgumentException when no CreatePlugin procedure is
        /// set.
        /// </summary>
        public static IPluginManagerConfig ValidatePluginManagerConfig(IPluginManagerConfig pluginManagerConfig)
        {
            if (pluginManagerConfig == null)
            {
                throw new ArgumentNullException(nameof(pluginManagerConfig));
            }

            if (pluginManagerConfig.CreatePluginProc == null)
            {
                throw new ArgumentException("the configuration names no CreatePlugin procedure", nameof(pluginManagerConfig));
            }

            return pluginManagerConfig;
        }

        public IFrameworkPlugin FindPluginByGuid(Guid guid)
        {
            return Snapshot().FirstOrDefault(e => e.Guid == guid)?.Plugin;
        }

        public IFrameworkPlugin FindPluginById(string id)
        {
            // An id that is not a Guid gives null instead of throwing.
            return Guid.TryParse(id, out var guid) ? FindPluginByGuid(guid) : null;
        }

        public IFrameworkPlugin FindPluginByType(Type interfaceType)
        {
            return FindPluginByType(interfaceType, PluginResolution.ByInterface);
        }

        public IFrameworkPlugin FindPluginByType(Type interfaceType, PluginResolution resolution)
        {
            return FindPluginsByType(interfaceType, resolution).FirstOrDefault();
        }

        public T FindPluginByType<T>(PluginResolution resolution = PluginResolution.ByInterface)
        {
            var plugin = FindPluginByType(typeof(T), resolution);
            // T need not be a plug-in interface; a match that is not a T, or no match, gives
            // default(T).
            return plugin is T t ? t : default;
        }

        public List<IFrameworkPlugin> FindPluginsByType(Type interfaceType)
        {
            return FindPluginsByType(interfaceType, PluginResolution.ByInterface);
        }

        public List<IFrameworkPlugin> FindPluginsByType(Type interfaceType, PluginResolution resolution)
        {
            if (interfaceType == null)
            {
                return new List<IFrameworkPlugin>();
            }

            // Only ExactMatch compares the runtime class exactly. Every other resolution,
            // including ByRequiredType, FindFirst and ReturnNullWhenNotFound, accepts any plug-in
            // assignable to the type. Example: for class Bar : IFoo, ExactMatch with IFoo finds
            // nothing, while ByInterface finds Bar.
            var found = Snapshot().Where(e => resolution == PluginResolution.ExactMatch
                ? e.Plugin.GetType() == interfaceType
                : interfaceType.IsInstanceOfType(e.Plugin));
            if (resolution == PluginResolution.PreferInstalled)
            {
                // OrderBy is stable, so installed plug-ins come first and each group keeps its
                // load order.
                found = found.OrderBy(e => e.IsInstalled ? 0 : 1);
            }

            return found.Select(e => e.Plugin).ToList();
        }

        /// <summary>
        /// The info stored at load time wins; a plug-in not in the registry falls back to its class
        /// attribute, and a null plug-in gives null.
        /// </summary>
        public PluginInfo GetPluginInfo(IFrameworkPlugin plugin)
        {
            return Snapshot().FirstOrDefault(e => ReferenceEquals(e.Plugin, plugin))?.Info
                   ?? plugin?.GetType().GetCustomAttribute<PluginInfo>(true);
        }

        public bool IsAssemblySignedAndTrusted(string assemblyPath, bool throwExceptions)
        {
            // AllowInvalid skips the signature check altogether, even for unsigned files.
            if (ValidationSchema == PluginValidationSchema.AllowInvalid)
            {
                return true;
            }

            try
            {
                var signers = SigningHelper.GetSigningInfo(assemblyPath);
                var trustedHashes = GetTrustedHashes();
                // A signer is trusted when its certificate's SHA-1 hash equals one of the trusted
                // hashes byte for byte.
                Func<SigningInfo, bool> isTrusted = signer =>
                    signer.Certificate != null && trustedHashes.Any(hash => hash.SequenceEqual(signer.Certificate.GetCertHash()));

                // The Count test is needed because All on an empty list is true and would admit an
                // unsigned file under RequireUniqueAndValidCertificates. Every other schema needs
                // only one trusted signer.
                var trusted = signers.Count > 0 &&
                              (ValidationSchema == PluginValidationSchema.RequireUniqueAndValidCertificates ? signers.All(isTrusted) : signers.Any(isTrusted));
                if (!trusted)
                {
                    Log?.Warning("{0} is {1}", assemblyPath, signers.Count == 0 ? "not signed" : "signed with an untrusted certificate");
                }

                return trusted;
            }
            catch (Exception e)
            {
                Log?.Error("trust check of {0} failed - {1}", assemblyPath, e.Message);
                // Callers that pass false get false on any failure, so an unreadable file counts
                // as untrusted.
                if (throwExceptions)
                {
                    throw;
                }

                return false;
            }
        }

        /// <summary>
        /// Stops nothing itself: it only raises PluginsStopped with the list as given and returns
        /// that list unchanged.
        /// </summary>
        public virtual List<IFrameworkPlugin> StopPlugins(List<IFrameworkPlugin> pluginsToStop)
        {
            OnPluginsStopped(pluginsToStop);
            return pluginsToStop;
        }

        /// <summary>
        /// Matches by reference and reports whether anything was removed; the plug-in is not
        /// stopped.
        /// </summary>
        public bool RemovePlugin(IFrameworkPlugin plugin)
        {
            lock (plugins)
            {
                return plugins.RemoveAll(e => ReferenceEquals(e.Plugin, plugin)) > 0;
            }
        }

        public void RemoveAllPlugins()
        {
            lock (plugins)
            {
                plugins.Clear();
            }
        }

        /// <summary>
        /// Loads the trusted assemblies of the sources and creates each plug-in class of plug-in type T (a class
        /// carrying a valid PluginInfo attribute) through createPlugin. A plug-in id already loaded is skipped.
        /// The new plug-ins are returned in start order (PluginAttribute.OrderGroup).
        /// </summary>
        protected List<IFrameworkPlugin> LoadPlugins(Type pluginType, IEnumerable<IPluginSource> sources, CreatePlugin createPlugin, AbortCallback abortCallback, CancellationToken cancellationToken)
        {
            var loaded = new List<PluginEntry>();
            // On Windows, paths compare case-insensitively, so one file reached through two
            // sources with different casing is loaded once.
            var files = new HashSet<string>(Platform.Instance.Family == Platform.Family.Windows ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);

            foreach (var source in sources ?? Enumerable.Empty<IPluginSource>())
            {
                foreach (var file in source.GetPluginAssemblies())
                {
                    // Cancellation is checked before each file, outside the try, so it ends the
                    // whole load.
                    cancellationToken.ThrowIfCancellationRequested();
                    if (!files.Add(file.FullName))
                    {
                        continue;
                    }

                    try
                    {
                        Assembly assembly;
                        using (new FileLock(file.FullName))
                        {
                            // The trust check and Assembly.LoadFrom run in the same FileLock
                            // scope; continue leaves that scope and moves to the next file.
                            if (!IsAssemblySignedAndTrusted(file.FullName, false))
                            {
                                Log?.Error("plug-in file {0} is not trusted - skipped", file.FullName);
                                continue;
                            }

                            assembly = Assembly.LoadFrom(file.FullName);
                        }

                        // The source's own plug-in type can narrow the types further, since a
                        // class must be assignable to both.
                        foreach (var type in GetPluginTypes(assembly, pluginType, source.PluginType))
                        {
                            // IsInstalled comes from the source and is what PreferInstalled sorts
                            // on; a duplicate id or a failed creation gives null.
                            var entry = CreateEntry(type, createPlugin, source.IsInstalled);
                            if (entry != null)
                            {
                                loaded.Add(entry);
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // Rethrown so that cancellation from inside the try is not logged or
                        // offered to abortCallback as a file failure.
                        throw;
                    }
                    catch (Exception e)
                    {
                        Log?.Error("loading plug-ins from {0} failed - {1}", file.FullName, e.Message);
                        // When abortCallback returns true, the error ends the load. Plug-ins
                        // created from earlier files stay in the registry, but no PluginsLoaded
                        // event is raised.
                        if (abortCallback?.Invoke() == true)
                        {
                            throw;
                        }
                    }
                }
            }

            // Plug-ins without a PluginAttribute sort as Normal. OrderBy is stable, so within one
            // order group plug-ins keep the order in which their files and types were read.
            var ordered = loaded.OrderBy(e => (e.Info as PluginAttribute)?.OrderGroup ?? PluginOrderGroupType.Normal).Select(e => e.Plugin).ToList();
            // Raised even when nothing new was loaded, with an empty list.
            OnPluginsLoaded(ordered);
            return ordered;
        }

        protected void OnPluginsLoaded(List<IFrameworkPlugin> changed) => PluginsLoaded?.Invoke(this, new PluginsLoadedEventArgs(changed));

        protected void OnPluginsStarted(List<IFrameworkPlugin> changed) => PluginsStarted?.Invoke(this, new PluginsStartedEventArgs(changed));

        protected void OnPluginsStopped(List<IFrameworkPlugin> changed) => PluginsStopped?.Invoke(this, new PluginsStoppedEventArgs(changed));

        /// <summary>
        /// GetPluginTypes has already checked that the attribute exists and that its Id parses as a
        /// Guid, so info is not null and new Guid does not throw.
        /// </summary>
        private PluginEntry CreateEntry(Type type, CreatePlugin createPlugin, bool isInstalled)
        {
            var info = type.GetCustomAttribute<PluginInfo>(true);
            var guid = new Guid(info.Id);
            lock (plugins)
            {
                // A plug-in whose id is already registered is not created again; the first one
                // loaded keeps its place.
                if (plugins.Any(e => e.Guid == guid))
                {
                    Log?.Warning("plug-in {0} ({1}) is already loaded", info.Name, info.Id);
                    return null;
                }
            }

            try
            {
                var plugin = createPlugin(type);
                if (plugin == null)
                {
                    // A creation procedure may decline a type by returning null, and that is not
                    // logged.
                    return null;
                }

                var entry = new PluginEntry(plugin, info, guid, isInstalled);
                lock (plugins)
                {
                    plugins.Add(entry);
                }

                Log?.Info("loaded plug-in \"{0}\" {1} Id={2}", info.Name, info.Version, info.Id);
                return entry;
            }
            catch (Exception e)
            {
                // The inner exception's message is logged when there is one, so a wrapping
                // exception shows its cause.
                Log?.Error("creating plug-in \"{0}\" failed - {1}", info.Name, (e.InnerException ?? e).Message);
                return null;
            }
        }

        private static IEnumerable<Type> GetPluginTypes(Assembly assembly, Type pluginType, Type sourceType)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // When some types fail to load, the ones that did load are still searched; the
                // failed ones come back as null and are dropped.
                types = e.Types.Where(t => t != null).ToArray();
            }

            // A null source type leaves the loader's plug-in type alone to decide. The separate
            // Guid parse keeps new Guid in CreateEntry from throwing even if a derived attribute
            // overrides IsValid with a looser test.
            return types.Where(t => t.IsClass && !t.IsAbstract && pluginType.IsAssignableFrom(t) && (sourceType ?? pluginType).IsAssignableFrom(t)
                                    && t.GetCustomAttribute<PluginInfo>(true)?.IsValid() == true && Guid.TryParse(t.GetCustomAttribute<PluginInfo>(true).Id, out _));
        }

        /// <summary>
        /// Built again for every trust check, so certificates added to or removed from the stores
        /// count from the next file on.
        /// </summary>
        private List<byte[]> GetTrustedHashes()
        {
            var hashes = new List<byte[]>(TrustedCertificateHashes);
            var stores = new List<X509Store>
            {
                new X509Store(StoreName.TrustedPublisher, StoreLocation.CurrentUser),
                new X509Store(StoreName.TrustedPublisher, StoreLocation.LocalMachine)
            };
            // Named stores are opened in LocalMachine only.
            stores.AddRange(CertificateStores.Select(name => new X509Store(name, StoreLocation.LocalMachine)));

            foreach (var store in stores)
            {
                try
                {
                    // OpenExistingOnly makes a missing store throw, so it is skipped instead of
                    // being created; Close runs either way.
                    store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                    hashes.AddRange(store.Certificates.Cast<X509Certificate2>().Select(c => c.GetCertHash()));
                }
                catch (Exception)
                {
                    // a store that does not exist trusts nobody
                }
                finally
                {
                    store.Close();
                }
            }

            return hashes;
        }

        private List<PluginEntry> Snapshot()
        {
            lock (plugins)
            {
                return new List<PluginEntry>(plugins);
            }
        }

        /// <summary>
        /// Immutable record of one loaded plug-in, holding the Guid parsed once from its attribute.
        /// </summary>
        private sealed class PluginEntry
        {
            public PluginEntry(IFrameworkPlugin plugin, PluginInfo info, Guid guid, bool isInstalled)
            {
                Plugin = plugin;
                Info = info;
                Guid = guid;
                IsInstalled = isInstalled;
            }

            public IFrameworkPlugin Plugin { get; }
            public PluginInfo Info { get; }
            public Guid Guid { get; }
            public bool IsInstalled { get; }
        }
    }

    /// <summary>
    /// A plug-in manager for a process that creates its plug-ins itself and starts them on its own terms (the
    /// user process).
    /// </summary>
    public sealed class PluginManager : PluginManagerBase
    {
        /// <summary>
        /// No certificate stores and no log are given here, so trust rests on the given hashes and
        /// the TrustedPublisher stores; the log is set on each load.
        /// </summary>
        public PluginManager(IEnumerable<byte[]> validCertificateHashes, PluginValidationSchema validationSchema)
            : base(validCertificateHashes, validationSchema)
        {
        }

        public List<IFrameworkPlugin> LoadPluginsFromSources(IEnumerable<IPluginSource> pluginSources, CreatePlugin createPlugin, ILog log)
        {
            Log = log;
            // With no abort callback a failing file is skipped and never ends the load, and with
            // no token the load cannot be cancelled.
            return LoadPlugins(typeof(IFrameworkPlugin), pluginSources, createPlugin, null, CancellationToken.None);
        }
    }
}
