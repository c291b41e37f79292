/*
 * Keeps named stores of named items on disk, one file per store holding a serialized dictionary
 * from item name to SecureDataInfo. Creating or opening a store turns its name and optional
 * product id into a file path and returns a context whose fresh Guid maps to that path in
 * _openStores. Every item call and DeleteStoreAsync resolves the path through PathOf, so it needs
 * a context from CreateStoreAsync or OpenStoreAsync that has not since been closed or deleted.
 * Each item call runs under SyncObject: it loads the whole file, changes the dictionary and, for a
 * change, rewrites the file through a temporary copy. Migration only checks that the store files
 * exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.PluginConditions;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.SecureStorage.Interfaces;

namespace DaldeLix.Plugin.SecureStorage
{
    /// <summary>
    /// The single-instance secure storage agent plug-in: named stores (per product id) of named items, each item
    /// kept as a <see cref="SecureDataInfo"/> whose bytes are protected with the data protection API, one file per
    /// store under the DaldeLix data folder (DALDELIX_DATA, else the common application data folder).
    /// </summary>
    [Plugin("5B4F0E55-7C1B-4C43-9C5E-2F0B7D3A9E61", "SecureStoragePlugin", Version = "1.0")]
    [Descriptor(Description = "Secure storage of named data items for the agent plug-ins")]
    public class SecureStoragePlugin : BaseAgentPlugin, IPublicSecureDataStorageAsync, IFrameworkPluginConditionNotification
    {
        /// <summary>
        /// Maps each handed-out store reference to its file path; every open adds a new entry, so
        /// several references may point to one file. Read and written only under SyncObject.
        /// </summary>
        private readonly Dictionary<Guid, string> _openStores = new Dictionary<Guid, string>();

        public SecureStoragePlugin(IAgent agent) : base(agent, "SecStore")
        {
            var root = Environment.GetEnvironmentVariable("DALDELIX_DATA");
            // Nothing is created on disk here; the folder is made by CreateStoreAsync when the
            // first store is created.
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DaldeLix");
            }
            StorageFolder = Path.Combine(root, "SecureStorage");
        }

        /// <summary>The stores need nothing more than their folder: once started, the plug-in runs.</summary>
        protected override void OnPluginStarting()
        {
            base.OnPluginStarting();
            PluginCondition = new PluginRunningCondition();
        }

        /// <summary>
        /// The condition is answered at once: callers (the device manager) wait for it while holding their own
        /// lock, which a continuation on another thread could not take.
        /// </summary>
        Task<PluginCondition> IFrameworkPluginConditionNotification.CurrentConditionAsync() => Task.FromResult(PluginCondition);

        /// <summary>Where the store files lie.</summary>
        public string StorageFolder { get; }

        /// <summary>
        /// Only HardwareSecurityType.None is reported as available; any other type yields false.
        /// </summary>
        public Task<bool> IsHardwareSecurityTypeAvailableAsync(HardwareSecurityType hwSecType) =>
            Task.FromResult(hwSecType == HardwareSecurityType.None);

        /// <summary>
        /// StorePath throws ArgumentException for a blank name or one with invalid file-name
        /// characters before the file is checked; no lock is taken here.
        /// </summary>
        public Task<bool> StoreExistsAsync(string storeName, Guid? productId) => Task.FromResult(File.Exists(StorePath(storeName, productId)));

        public Task<SecureStoreContext> CreateStoreAsync(string storeName, Guid? productId, SecurityContext context)
        {
            var path = StorePath(storeName, productId);
            lock (SyncObject)
            {
                // The existence check and the first write happen under one lock, so two creates of
                // the same name in this plug-in cannot both pass.
                if (File.Exists(path))
                {
                    throw new StoreAlreadyExistsException(storeName);
                }
                try
                {
                    // The store starts as an empty dictionary written to disk, so a later Load
                    // finds a readable file.
                    Directory.CreateDirectory(StorageFolder);
                    Save(path, new Dictionary<string, SecureDataInfo>());
                }
                catch (Exception e)
                {
                    throw new FailedToCreateStoreException(storeName, e);
                }
                // Creating also opens, so the caller gets a usable context without calling
                // OpenStoreAsync.
                return Task.FromResult(Open(path));
            }
        }

        public Task<SecureStoreContext> OpenStoreAsync(string storeName, Guid? productId, SecurityContext context)
        {
            var path = StorePath(storeName, productId);
            lock (SyncObject)
            {
                if (!File.Exists(path))
                {
                    throw new FailedToOpenStoreException(storeName, new FileNotFoundException(path));
                }
                return Task.FromResult(Open(path));
            }
        }

        public Task CloseStoreAsync(SecureStoreContext storeContext)
        {
            lock (SyncObject)
            {
                _openStores.Remove(storeContext.StoreReference);
            }
            return Task.CompletedTask;
        }

        public Task DeleteStoreAsync(SecureStoreContext storeContext)
        {
            lock (SyncObject)
            {
                // PathOf runs first, so an unopened context throws before anything is removed or
                // deleted. Only this context's entry is dropped; other contexts opened on the same
                // file stay in _openStores.
                var path = PathOf(storeContext);
                _openStores.Remove(storeContext.StoreReference);
                File.Delete(path);
            }
            return Task.CompletedTask;
        }

        public Task<bool> DataExistsAsync(SecureStoreContext storeContext, string dataName)
        {
            lock (SyncObject)
            {
                // The whole file is loaded just to test one key.
                return Task.FromResult(Load(PathOf(storeContext)).ContainsKey(dataName));
            }
        }

        /// <summary>Stores a copy of the item, so the caller may dispose its own.</summary>
        public Task SetDataAsync(SecureStoreContext storeContext, SecureDataInfo secureData)
        {
            lock (SyncObject)
            {
                var path = PathOf(storeContext);
                var items = Load(path);
                // Overwriting an item keeps its first Created time and refreshes Updated. A new
                // name gets Created and Updated from two separate DateTime.Now reads.
                var created = items.TryGetValue(secureData.Name, out var old) ? old.Created : DateTime.Now;
                items[secureData.Name] = new SecureDataInfo(secureData.Name, created, DateTime.Now, secureData.GetBytes());
                // The full dictionary is rewritten for every single change.
                Save(path, items);
            }
            return Task.CompletedTask;
        }

        /// <summary>Returns a copy of the item, which the caller disposes.</summary>
        public Task<SecureDataInfo> GetDataAsync(SecureStoreContext storeContext, string dataName)
        {
            lock (SyncObject)
            {
                var path = PathOf(storeContext);
                if (!Load(path).TryGetValue(dataName, out var item))
                {
                    // The store name in the exception comes from the file name, so for a product
                    // store it includes the "_" and the 32 hex digits of the product id.
                    throw new StoreDataNotFoundException(Path.GetFileNameWithoutExtension(path), dataName);
                }
                return Task.FromResult(new SecureDataInfo(item.Name, item.Created, item.Updated, item.GetBytes()));
            }
        }

        public Task DeleteDataAsync(SecureStoreContext storeContext, string dataName)
        {
            lock (SyncObject)
            {
                var path = PathOf(storeContext);
                var items = Load(path);
                // Remove returns false when the name is absent, and the file is then left
                // unwritten.
                if (!items.Remove(dataName))
                {
                    throw new StoreDataNotFoundException(Path.GetFileNameWithoutExtension(path), dataName);
                }
                Save(path, items);
            }
            return Task.CompletedTask;
        }

        public Task<IList<string>> GetDataNamesAsync(SecureStoreContext storeContext)
        {
            lock (SyncObject)
            {
                // ToList takes a snapshot, so later changes to the store do not alter the returned
                // list.
                return Task.FromResult<IList<string>>(Load(PathOf(storeContext)).Keys.ToList());
            }
        }

        /// <summary>
        /// Every item is protected the same way whatever the security context, so moving a store to another
        /// context leaves its file as it is: only the store's presence is checked.
        /// </summary>
        public Task MigrateStoreAsync(string databasePath, string storeName, string storeId, SecurityContext securityContext, CancellationToken cancellationToken) =>
            MigrateStoreAsync(databasePath, storeName, storeId, null, securityContext, cancellationToken);

        public Task MigrateStoreAsync(string databasePath, string storeName, string storeId, SecurityContext sourceSecurityContext,
            SecurityContext targetSecurityContext, CancellationToken cancellationToken)
        {
            // The store id is parsed as a Guid by ProductId; an id that does not parse leads to
            // the plain "<name>.store" path.
            if (!File.Exists(StorePath(storeName, ProductId(storeId))))
            {
                throw new FailedToOpenStoreException(storeName, new FileNotFoundException(storeName));
            }
            return Task.CompletedTask;
        }

        public Task MigrateStoresAsync(string databasePath, IList<IStoreMigrationInfo> stores, CancellationToken cancellationToken) =>
            MigrateStoresAsync(databasePath, stores, BatchExceptionHandling.AlwaysThrowOnExceptions, cancellationToken);

        public async Task MigrateStoresAsync(string databasePath, IList<IStoreMigrationInfo> stores, BatchExceptionHandling batchExceptionHandling, CancellationToken cancellationToken)
        {
            foreach (var store in stores)
            {
                // Cancellation is checked before each store, so stores finished earlier keep their
                // Completed status.
                cancellationToken.ThrowIfCancellationRequested();
                if (!File.Exists(StorePath(store.StoreName, ProductId(store.StoreId))))
                {
                    // The status is set before deciding whether to throw, so the failing store is
                    // marked even when the batch stops.
                    store.StoreMigrationStatus = StoreMigrationStatus.FailedSourceStoreDoesNotExist;
                    // Under the default AlwaysThrowOnExceptions from the shorter overload, the
                    // first missing store ends the batch, and later stores keep whatever status
                    // they had.
                    if (!batchExceptionHandling.HasFlag(BatchExceptionHandling.IgnoreSourceStoreDoesNotExist))
                    {
                        throw new FailedToOpenStoreException(store.StoreName, new FileNotFoundException(store.StoreName));
                    }
                    continue;
                }
                // MigrateStoreAsync checks the file again and throws if it has gone since the
                // check above.
                await MigrateStoreAsync(databasePath, store.StoreName, store.StoreId, store.SourceSecurityContext, store.TargetSecurityContext, cancellationToken).ConfigureAwait(false);
                store.StoreMigrationStatus = StoreMigrationStatus.Completed;
            }
        }

        /// <summary>
        /// A null or non-Guid id yields null, which StorePath treats as "no product id".
        /// </summary>
        private static Guid? ProductId(string storeId) => Guid.TryParse(storeId, out var id) ? id : (Guid?)null;

        private string StorePath(string storeName, Guid? productId)
        {
            if (string.IsNullOrWhiteSpace(storeName) || storeName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Invalid store name", nameof(storeName));
            }
            // Format "N" gives 32 hex digits without hyphens: "keys" with a product id becomes
            // "keys_" plus those digits plus ".store", and without one "keys.store".
            return Path.Combine(StorageFolder, productId.HasValue ? $"{storeName}_{productId.Value:N}.store" : storeName + ".store");
        }

        private SecureStoreContext Open(string path)
        {
            // A fresh Guid on every open means the reference is not the store's identity: opening
            // the same store twice yields two references.
            var context = new SecureStoreContext(Guid.NewGuid());
            _openStores[context.StoreReference] = path;
            return context;
        }

        private string PathOf(SecureStoreContext storeContext)
        {
            // A null context, or one that is closed, deleted or never opened, ends in
            // SecureStorageNotInitializedException.
            if (storeContext == null || !_openStores.TryGetValue(storeContext.StoreReference, out var path))
            {
                throw new SecureStorageNotInitializedException("The store is not open");
            }
            return path;
        }

        private static Dictionary<string, SecureDataInfo> Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                // The cast expects exactly the dictionary type that Save writes.
                return (Dictionary<string, SecureDataInfo>)new BinaryFormatter().Deserialize(stream);
            }
        }

        private static void Save(string path, Dictionary<string, SecureDataInfo> items)
        {
            // Serializing into a sibling .tmp file first means a failure while serializing leaves
            // the previous store file as it was.
            var tmp = path + ".tmp";
            using (var stream = File.Create(tmp))
            {
                new BinaryFormatter().Serialize(stream, items);
            }
            // File.Move(string, string) does not overwrite an existing target, so the old file is
            // deleted first; between the delete and the move, no store file exists under this
            // path.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(tmp, path);
        }
    }
}
