using System;
using Torritix.TrustedDevice.Sel.Interfaces;
using System.Collections.Generic;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using System.IO;
using System.Linq;
using System.Text;
using Torritix.TrustedDevice.Common.Interfaces;
using DaldeLix.Interfaces;
namespace Torritix.TrustedDevice.Sel.Common.Utils
{
    /// <summary>
    /// Maps file paths onto a secure data store: the directory's last segment becomes a store named
    /// "SEL_" plus that segment, and each value is stored as hex(file name) + "_" + value name.
    /// </summary>
    public class SecureStorageRegistryAccessor : IRegistryAccessor, IDisposable
    {
        /// <summary>
        /// The plugin, security context, logger and store cache are static, so every instance
        /// shares the state set by the most recent InitializeAccessor call.
        /// </summary>
        private static ISecureDataStorageAsync _secureDataStoragePlugin = null;
        private readonly Guid _secureDataStorageId = new Guid("{DA17B382-72BE-4308-A48D-CB6287CE7769}");
        private static SecurityContext _securityContext = null;
        private static ILogHelper _logger = null;

        /// <summary>
        /// This overload always replaces the plugin, even when one is already set, and does not log
        /// whether the context was built.
        /// </summary>
        public static void InitializeAccessor(ISecureDataStorageAsync secureDataStoragePlugin, ILogHelper logger)
        {
            _logger = logger;
            _secureDataStoragePlugin = secureDataStoragePlugin;
            _securityContext = new SecurityContext(
                SecurityContextType.DataProtectionApi,
                EncryptionType.Aes,
                HardwareSecurityType.None);

        }
        public static void InitializeAccessor(IAgent agent, ILogHelper logger)
        {
            _logger = logger;

            // An existing plugin is kept, so a second call with a different agent does not swap
            // plugins; it only rebuilds the security context.
            if (agent != null && _secureDataStoragePlugin == null)
            {
                _secureDataStoragePlugin = (ISecureDataStorageAsync)agent.FindPluginByType(typeof(ISecureDataStorageAsync));

                if (_secureDataStoragePlugin == null)
                {
                    _logger?.LogError("InitializeAccessor: No plugin available to SecureStorage");
                }
            }
            
            if (_secureDataStoragePlugin != null)
            { 
                //Create the context object to pass in for encrypt / decrypt
                try
                {
                    _securityContext = new SecurityContext(
                        SecurityContextType.DataProtectionApi,
                        EncryptionType.Aes,
                        HardwareSecurityType.None);
                }
                catch (Exception e)
                {
                    _logger?.LogException("InitializeAccessor: Exception instantiating security context", e);
                }
                // Only reached when a plugin exists; if construction threw, a context from an
                // earlier call may still be set here and is used as is.
                if (_securityContext == null)
                {
                    _logger?.LogError("InitializeAccessor: Unable to instantiate security context");
                    return;
                }
                else
                {
                    _logger?.LogInfo("InitializeAccessor: Successfully instantiated security context");
                }
            }
            else
            {
                _logger?.LogError("InitializeAccessor: No agent available to SecureStorage");
            }
        }

        ~SecureStorageRegistryAccessor()
        {
            Dispose(false);
        }

        /// <summary>
        /// Only forgets the cached key; the store itself stays open in the shared cache.
        /// </summary>
        public void CloseKey(string filePath)
        {
            string registryPath = ConvertToRegistryPath(filePath);
            // Remove the store context to allow for it to be cleaned up.
            openKeys.Remove(registryPath);
        }

        public void CreateKey(string filePath)
        {
            if (_secureDataStoragePlugin == null)
                throw new InvalidOperationException("CreateKey: No plugin available to SecureStorage");

            string registryPath = ConvertToRegistryPath(filePath);
            // A key already opened by this instance is treated as created, with no storage call.
            if (openKeys.ContainsKey(registryPath))
                return;

            string storeName;
            SecureStoreContext storeContext = null;
            string dataName;

            // The value name only shapes the data name, which is not used here; just the store
            // name matters.
            ExtractStoreDataNames(filePath, "chunk_9999", out storeName, out dataName);

            //Create / Open the secure storage store
            try
            {
                storeContext = GetOrCreateStoreContext(storeName);
            }
            catch (Exception ex)
            {
                // this means SecureStore can not be created
                _logger?.LogException("CreateKey: Exception occurred attempting to open / create " + filePath, ex);
            }

            // put the SecureStoreContext in openkeys
            openKeys[registryPath] = storeContext ?? throw new InvalidOperationException("CreateKey: Failed to create secure storage key: " + filePath);

            // This ensures that there is at least one chunk in the file which is important for
            // later operations that expect this to exist.  Its value might not be used because
            // during the first write operation it is replaced with the serialized form of the data
            if (!KeyExists(filePath))
            {
                // Writes an empty first chunk so readers have something to find; Length and Read
                // stop at the first missing chunk.
                SetValue(filePath, "chunk_0", Array.Empty<byte>());
            }
        }


        /// <summary>
        /// Failures inside the store are logged and swallowed, and the open key is dropped either
        /// way.
        /// </summary>
        public void DeleteKey(string filePath)
        {
            if (_secureDataStoragePlugin == null)
                throw new InvalidOperationException("DeleteKey: No plugin available to SecureStorage");

            string registryPath = ConvertToRegistryPath(filePath);
            
            //Retrieve store and dat name from full file path
            ExtractStoreDataNames(filePath, "", out string storeName, out string dataName);

            //Get or open the secure storage store context
            try
            {
                SecureStoreContext storeContext = GetOrOpenStoreContext(storeName);
                if (storeContext != null)
                {
                    //Find all data items within the store matching this file path, and delete
                    var dataNames = _secureDataStoragePlugin.GetDataNamesAsync(storeContext).GetAwaiter().GetResult();
                    if (dataNames != null)
                    {
                        foreach (var name in dataNames)
                        {
                            // Prefix matching with the trailing underscore removes only this
                            // file's values, not other files whose hex name is a longer run of the
                            // same digits.
                            if (name.StartsWith(dataName, StringComparison.OrdinalIgnoreCase))
                            {
                                _secureDataStoragePlugin.DeleteDataAsync(storeContext, name).GetAwaiter().GetResult();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                _logger?.LogException("DeleteKey: Exception occurred attempting to delete up " + filePath, ex);
            }
            // Clean up open key
            openKeys.Remove(registryPath);
        }

        public void DeleteDirectoryKey(string directoryName)
        {
            if (_secureDataStoragePlugin == null)
                throw new InvalidOperationException("DeleteDirectoryKey: No plugin available to SecureStorage");

            string registryDirPath = ConvertToRegistryDirectoryPath(directoryName);
            
            //Retrieve store and dat name from full file path
            ExtractStoreDirectoryNames(directoryName, out string storeName);

            //Get or open the secure storage store context
            try
            {
                SecureStoreContext storeContext = GetOrOpenStoreContext(storeName);
                if (storeContext != null)
                {
                    //Delete the whole store and everything in it
                    _secureDataStoragePlugin.DeleteStoreAsync(storeContext).GetAwaiter().GetResult();
                    // The context is dropped from the cache without CloseStoreAsync, since the
                    // store was just deleted.
                    lock (_storeContextCache)
                    {
                        _storeContextCache.Remove(storeName);
                    }
                }
            }
            catch (Exception ex) {
                _logger?.LogException("DeleteDirectoryKey: Exception occurred attempting to delete up " + directoryName, ex);
            }
            // Clean up the open keys of the directory's files, which hold the deleted store
            foreach (string key in openKeys.Keys.Where(k => k.StartsWith(registryDirPath + @"\", StringComparison.OrdinalIgnoreCase)).ToList())
                openKeys.Remove(key);
        }

        /// <summary>
        /// The exception message here says DeleteDirectoryKey, but the check belongs to
        /// DirectoryExists.
        /// </summary>
        public bool DirectoryExists(string directoryName)
        {
            bool exists = false;

            if (_secureDataStoragePlugin == null)
                throw new InvalidOperationException("DeleteDirectoryKey: No plugin available to SecureStorage");

            ExtractStoreDirectoryNames(directoryName, out string storeName);

            //check if store exists
            try
            {
                // Errors count as "not found" and return false.
                exists = _secureDataStoragePlugin.StoreExistsAsync(storeName, _secureDataStorageId).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                // this means the store does not exist
                _logger?.LogException("DirectoryExists: Exception occurred attempting to open / create " + directoryName, ex);
            }

            return exists;
        }

        public IEnumerable<string> EnumerateSubKeyNames(string directoryName)
        {
            if (_secureDataStoragePlugin == null)
                throw new InvalidOperationException("EnumerateSubKeyNames: No plugin available to SecureStorage");

            //Remove filename section to retrieve the path to folder
            ExtractStoreDirectoryNames(directoryName, out string storeName);

            //Find unique file names
            List<String> uniqueFileNames = new List<String>();

            //Get or open the secure storage store context
            try
            {
                SecureStoreContext storeContext = GetOrOpenStoreContext(storeName);
                if (storeContext != null)
                {
                    //Find all data items within the store
                    var dataNames = _secureDataStoragePlugin.GetDataNamesAsync(storeContext).GetAwaiter().GetResult();
                    if (dataNames != null)
                    {
                        foreach (var name in dataNames)
                        {
                            string thisName = null;
                            // Chunked names are decoded back from hex into the file name; names
                            // without "_chunk_" are returned unchanged.
                            if (name.Contains("_chunk_", StringComparison.OrdinalIgnoreCase))
                            {
                                thisName = name.Substring(0, name.IndexOf("_chunk_", StringComparison.OrdinalIgnoreCase));
                                //Name is hex string, convert to real name
                                byte[] encodedBytes = Convert.FromHexString(thisName);
                                thisName = Encoding.UTF8.GetString(encodedBytes);
                            }
                            else
                            {
                                //No chunk in name, just the name
                                thisName = name;
                            }

                            // File names are de-duplicated case-insensitively, since each file has
                            // many chunk entries.
                            if (thisName != null && 
                                !uniqueFileNames.Any(n => n.Equals(thisName, StringComparison.OrdinalIgnoreCase)))
                            {
                                //Not already in list
                                uniqueFileNames.Add(thisName);
                            }
                        }
                    }
                }
                //No files found in this directory == not found
                if (uniqueFileNames.Count == 0)
                {
                    // This is caught by the handler just below, so callers get an empty list, not
                    // an exception.
                    throw new DirectoryNotFoundException("EnumerateSubKeyNames: Key " + directoryName + " does not exist in the registry.");
                }
            }
            catch (Exception ex) {
                _logger?.LogException("EnumerateSubKeyNames: Exception occurred attempting to enumerate " + directoryName, ex);
            }

            // Return the list of unique file names
            return uniqueFileNames.AsEnumerable();
        }


        /// <summary>
        /// Returns null when the value is missing and on any storage error, so a failed read looks
        /// like the end of the data.
        /// </summary>
        public byte[] GetValue(string filePath, string valueName)
        {
            if (_secureDataStoragePlugin == null)
                throw new InvalidOperationException("GetValue: No plugin available to SecureStorage");

            string registryPath = ConvertToRegistryPath(filePath);

            //Retrieve store and data name from full file path, using value name
            ExtractStoreDataNames(filePath, valueName, out string storeName, out string dataName);

            // Opens the key using the registry path as if it were a file path; that works because
            // the path keeps the same last two segments.
            EnsureKeyOpen(registryPath);

            byte[] returnValue = null;
            try
            {
                try
                {
                    SecureStoreContext storeContext = openKeys[registryPath];
                    if (_secureDataStoragePlugin.DataExistsAsync(storeContext, dataName).GetAwaiter().GetResult())
                    {
                        // The data info is disposed once its bytes are copied out.
                        using (SecureDataInfo secureDataInfo = _secureDataStoragePlugin.GetDataAsync(storeContext, dataName).GetAwaiter().GetResult())
                        {
                            returnValue = secureDataInfo.GetBytes();
                        }
                    }
                    else
                    {
                        returnValue = null;
                    }
                }
                catch (StoreDataNotFoundException)
                {
                    returnValue = null;
                }
                catch (Exception ex)
                {
                    _logger?.LogException($"GetValue: Exception occurred attempting to retrieve {filePath}:{valueName}",ex);
                    returnValue = null;
                }
            }
            catch (Exception ex)
            {
                _logger?.LogException($"GetValue: Exception occurred attempting to retrieve {filePath}:{valueName} from registry", ex);
                returnValue = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Does not check the plugin first, unlike the other members; an empty store or a missing
        /// store gives false.
        /// </summary>
        public bool KeyExists(string filePath)
        {
            bool exists = false;

            //Retrieve store and dat name from full file path
            ExtractStoreDataNames(filePath, "", out string storeName, out string dataName);
            
            //Get or open the secure storage store context
            try
            {
                SecureStoreContext storeContext = GetOrOpenStoreContext(storeName);
                if (storeContext != null)
                {
                    //Find all data items within the store matching this file path, and see if any exist
                    var dataNames = _secureDataStoragePlugin.GetDataNamesAsync(storeContext).GetAwaiter().GetResult();
                    if (dataNames != null)
                    {
                        foreach ( var name in dataNames)
                        {
                            if (name.StartsWith(dataName, StringComparison.OrdinalIgnoreCase))
                            {
                                exists = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch(Exception ex) {
                _logger?.LogException("KeyExists: Exception occurred attempting to check " + filePath, ex);
            }
            return exists;
        }

        public void OpenKey(string filePath)
        {
            if (_secureDataStoragePlugin == null)
                throw new InvalidOperationException("OpenKey: No plugin available to SecureStorage");

            string registryPath = ConvertToRegistryPath(filePath);
            if (openKeys.ContainsKey(registryPath))
                return;

            // The value name only affects the unused data name here.
            ExtractStoreDataNames(filePath, "chunk_9999", out string storeName, out string dataName);

            //Open the secure storage store or make sure it exists
            SecureStoreContext storeContext = null;
            try
            {
                storeContext = GetOrOpenStoreContext(storeName);
            }
            catch (Exception ex)
            {
                _logger?.LogException("OpenKey: Exception occurred attempting to open " + filePath, ex);
            }
            // put the SecureStoreContext in openkeys
            openKeys[registryPath] = storeContext ?? throw new InvalidOperationException("OpenKey: Failed to open secure storage key: " + filePath);
        }

        /// <summary>
        /// Write errors are logged and passed on, so callers can tell that a write failed.
        /// </summary>
        public void SetValue(string filePath, string valueName, byte[] data)
        {
            if (_secureDataStoragePlugin == null)
                throw new InvalidOperationException("SetValue: No plugin available to SecureStorage");

            string registryPath = ConvertToRegistryPath(filePath);

            //Retrieve store and data name from full file path, using value name
            ExtractStoreDataNames(filePath, valueName, out string storeName, out string dataName);

            EnsureKeyOpen(registryPath);

            //Retrieve SecureStoreContext for this data
            SecureStoreContext storeContext = openKeys[registryPath];
            
            //Create data and add to store; null data removes the value
            try
            {
                if (data == null)
                {
                    _secureDataStoragePlugin.DeleteDataAsync(storeContext, dataName).GetAwaiter().GetResult();
                    return;
                }
                SecureDataInfo secureDataStorageData = new SecureDataInfo(dataName, data);
                _secureDataStoragePlugin.SetDataAsync(storeContext, secureDataStorageData).GetAwaiter().GetResult();
            }
            catch(Exception ex)
            {
                _logger?.LogException("SetValue: Exception occurred attempting to write data to " + filePath, ex);
                throw;
            }
        }

        private void EnsureKeyOpen(string keyName)
        {
            if (!openKeys.ContainsKey(keyName))
                OpenKey(keyName);
        }
        
        /// <summary>
        /// Returns null when the store does not exist, and does not create it; only non-null
        /// contexts are cached. The cache is shared by all accessors (plug-ins open queues at
        /// once), so it is used under its lock.
        /// </summary>
        private SecureStoreContext GetOrOpenStoreContext(string storeName)
        {
            lock (_storeContextCache)
            {
                //Already there, just return it
                if (_storeContextCache.TryGetValue(storeName, out SecureStoreContext cachedStoreContext))
                {
                    return cachedStoreContext;
                }
                //Does it exist? then open it from storage
                if (!_secureDataStoragePlugin.StoreExistsAsync(storeName, _secureDataStorageId).GetAwaiter().GetResult())
                { 
                    //file dne
                    return null;
                }
                _logger?.LogInfo("GetOrOpenStoreContext: Opening Secure Data Storage " + storeName);
                SecureStoreContext storeContext = _secureDataStoragePlugin.OpenStoreAsync(storeName, _secureDataStorageId, _securityContext).GetAwaiter().GetResult();
                if (storeContext != null)
                {
                    _storeContextCache[storeName] = storeContext;
                }
                return storeContext;
            }
        }

        /// <summary>
        /// Opens the store if it exists and creates it otherwise; the result is cached under the
        /// sanitized store name.
        /// </summary>
        private SecureStoreContext GetOrCreateStoreContext(string storeName)
        {
            lock (_storeContextCache)
            {
                //Already there, just return it
                if (_storeContextCache.TryGetValue(storeName, out SecureStoreContext cachedStoreContext))
                {
                    return cachedStoreContext;
                }

                //Create or get it from storage
                SecureStoreContext storeContext = null;
                //Does it already exist? then open it from storage
                if (_secureDataStoragePlugin.StoreExistsAsync(storeName, _secureDataStorageId).GetAwaiter().GetResult())
                {
                    _logger?.LogInfo("GetOrCreateStoreContext: Opening Secure Data Storage " + storeName);

                    storeContext = _secureDataStoragePlugin.OpenStoreAsync(storeName, _secureDataStorageId, _securityContext).GetAwaiter().GetResult();
                }
                else
                {
                    //Create a new store
                    _logger?.LogInfo("GetOrCreateStoreContext: Creating Secure Data Storage " + storeName );
                    storeContext = _secureDataStoragePlugin.CreateStoreAsync(storeName, _secureDataStorageId, _securityContext).GetAwaiter().GetResult();
                }

                if (storeContext != null)
                {
                    _storeContextCache[storeName] = storeContext;
                }

                return storeContext;
            }
        }

        /// <summary>
        /// The store is removed from the cache even if closing it throws.
        /// </summary>
        private void CloseAndRemoveStoreContext(string storeName)
        {
            lock (_storeContextCache)
            {
                if (_storeContextCache.TryGetValue(storeName, out SecureStoreContext cachedStoreContext))
                {
                    try
                    {
                        _logger?.LogInfo("GetOrCreateStoreContext: Closing Secure Data Storage " + storeName);
                        _secureDataStoragePlugin.CloseStoreAsync(cachedStoreContext).Wait();
                    }
                    catch (Exception ex)
                    {
                        _logger?.LogException("CloseAndRemoveStoreContext: Exception closing store " + storeName, ex);    
                    }
                    _storeContextCache.Remove(storeName);
                }
            }
        }


        /// <summary>
        /// Keeps only the last directory segment and the file name, e.g. "C:\\Logs\\App\\a.log"
        /// gives "Software\\Torritix\\SecureEventLogs\\App\\a.log".
        /// </summary>
        private static string ConvertToRegistryPath(string filePath)
        {
            // Extract the store name from the file path
            string dataName = Path.GetFileName(filePath);
            string dirName = Path.GetDirectoryName(filePath);
            // Throws on a path with no directory, because GetDirectoryName then returns null or
            // empty.
            string storeNamePart = dirName.Substring(dirName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            string registryPath = @"Software\Torritix\SecureEventLogs\" + storeNamePart + @"\" + dataName;
            return registryPath;
        }

        private static string ConvertToRegistryDirectoryPath(string directoryPath)
        {
            // Extract the store name from the file path
            string dirName = Path.GetFileName(directoryPath);
            string storeName = dirName.Substring(dirName.LastIndexOfAny(new[] { '\\', '/' }) + 1);

            string registryPath = @"Software\Torritix\SecureEventLogs\" + storeName;
            return registryPath;
        }

        /// <summary>
        /// Removes colons, spaces and periods, so "My Log.v1" and "MyLogv1" map to the same store.
        /// </summary>
        private static void SanitizeStoreName(ref string storeName)
        {
            //Replace data name characters that are not Windows friendly
            // Remove colons
            storeName = storeName.Replace(":", "");

            // Remove blank spaces
            storeName = storeName.Replace(" ", "");

            // Remove fullstops
            storeName = storeName.Replace(".", "");
        }

        private static void ExtractStoreDataNames(string filePath, string valueName, out string storeName, out string dataName)
        {
            // Extract the store name from the file path
            String dataNamePart = Path.GetFileName(filePath);
            string dirNamePart = Path.GetDirectoryName(filePath);
            // This runs before the empty check, so a null directory throws here before the
            // fallback below is reached.
            string storeNamePart = dirNamePart.Substring(dirNamePart.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            if (string.IsNullOrEmpty(dirNamePart))
            {
                storeNamePart = dataNamePart;
            }

            // Sanitize the store name
            SanitizeStoreName(ref storeNamePart);

            //  Prepend SEL with underscore
            storeName = "SEL" + "_" + storeNamePart;

            // Extract the data name from the file path value name
            //Hex the data name incase it has unwanted chars
            dataNamePart = Convert.ToHexString(Encoding.UTF8.GetBytes(dataNamePart)); 
            //Append the valuename
            dataName = dataNamePart + "_" + valueName;
        }

        /// <summary>
        /// Uses the last segment of the directory path as the store name; the same sanitizing makes
        /// names match those from ExtractStoreDataNames.
        /// </summary>
        private static void ExtractStoreDirectoryNames(string directoryPath, out string storeName)
        {
            // Extract the store name from the file path
            string dirName = Path.GetFileName(directoryPath);
            string storeNamePart = dirName.Substring(dirName.LastIndexOfAny(new[] { '\\', '/' }) + 1);

            // Sanitize the store name
            SanitizeStoreName(ref storeNamePart);

            // Prepend SEL with underscore
            storeName = "SEL" + "_" + storeNamePart;
        }



       
        // To detect redundant calls
        private bool _disposedValue;

        /// <summary>
        /// Only clears this instance's open keys; the shared store cache and open stores are left
        /// as they are.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    openKeys.Clear();
                }
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private readonly Dictionary<string, SecureStoreContext> openKeys = new Dictionary<string, SecureStoreContext>();
        private static readonly Dictionary<string, SecureStoreContext> _storeContextCache = new Dictionary<string, SecureStoreContext>();
    }
}
