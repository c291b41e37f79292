/*
 * Copies the values of an old agent-data key under HKEY_LOCAL_MACHINE into a new key in a target
 * hive, then tries to delete the old key. Migrate acts only when the old key exists and the new
 * one does not, so once the new key exists later calls change nothing. Only the top key's values
 * are copied, with their kinds. A failed delete is logged but leaves the result true, while any
 * other exception is logged and makes Migrate return false.
 */
using System;
using DaldeLix.Interfaces;
using Microsoft.Win32;
using System.Runtime.Versioning;
using LORVENIA.Common;

namespace DaldeLix.Common
{
    /// <summary>
    /// class that executes a one time migration phase (TargetApplication hive) to restore application
    /// settings located on the same HKEY (HKEY_LOCAL_MACHINE) that they were deprecated after 12g
    /// </summary>
    [SupportedOSPlatform("windows")]
    internal class DataRegKeyMigrationHelper : IDataRegKeyMigrationHelper
    {
        /// <summary>
        /// Optional; every log call goes through ?. so a null logger just skips logging.
        /// </summary>
        private readonly ILog _Logger;
        private readonly IRegistryWrapper _targetRegistryWrapper;
        private readonly IRegistryKeysPathProvider _KeysPathProvider;
        /// <summary>
        /// The source hive is always local machine, whatever hive the injected target wrapper
        /// refers to.
        /// </summary>
        private readonly IRegistryWrapper _HKLMRegistryWrapper = RegistryWrapper.LocalMachine;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="targetAppRegistry">an IRegistryWrapper object that refers to target hive</param>
        public DataRegKeyMigrationHelper(
            IRegistryWrapper targetAppRegistry, 
            IRegistryKeysPathProvider keysPathProvider,
            ILog logger = null)
        {
            _Logger = logger;
            _targetRegistryWrapper = targetAppRegistry;
            _KeysPathProvider = keysPathProvider;
        }

        /// <summary>
        /// executes migration
        /// </summary>
        /// <returns>true if migration was successful and false otherwise</returns>
        public bool Migrate()
        {
            bool result = true;
            try
            {
                // An existing new key is never overwritten, and a missing old key leaves result
                // true with nothing done.
                if (_HKLMRegistryWrapper.SubKeyExists(_KeysPathProvider.OldRegKeyAgentDataPath) && 
                    !_targetRegistryWrapper.SubKeyExists(_KeysPathProvider.RegKeyAgentDataPath))
                {
                    // Opened read-only because only values are read here; DeleteOldRegKeyAgentData
                    // reopens it writable.
                    var source = _HKLMRegistryWrapper.OpenSubKey(_KeysPathProvider.OldRegKeyAgentDataPath, false);
                    var target = _targetRegistryWrapper.CreateSubKey(_KeysPathProvider.RegKeyAgentDataPath);
                    if (target == null)
                    {
                        // Thrown to reach the catch below, so a failed create returns false
                        // instead of copying into nothing.
                        throw new InvalidOperationException(
                            "There was an error creating " + _KeysPathProvider.RegKeyAgentDataPath + 
                            ". Migration will be aborted.");
                    }

                    CopyTo(source, target);
                    // The delete comes after the copy so the old data is removed only once it
                    // exists at the new location.
                    if (!DeleteOldRegKeyAgentData())
                    {
                        _Logger?.Error($"There was an error deleting {_KeysPathProvider.OldRegKeyAgentDataPath}. " +
                                       $"As the data was copied to new location {_KeysPathProvider.RegKeyAgentDataPath} migration result will not be affected.");
                    }

                    CloseAndDispose(source);
                    CloseAndDispose(target);
                }
            }
            catch (Exception ex)
            {
                _Logger?.Error(ex, $"Error migrating {_KeysPathProvider.OldRegKeyAgentDataPath} to {_KeysPathProvider.RegKeyAgentDataPath} in {_targetRegistryWrapper.Hive}.");
                result = false;
            }

            return result;
        }

        private static void CopyTo(RegistryKey source, RegistryKey target)
        {
            // Subkeys of the source are not visited; only its own values move.
            var values = source.GetValueNames();
            foreach (var valueName in values)
            {
                // Passing the source kind keeps the stored type, for example a DWORD stays a DWORD
                // instead of a type inferred from the boxed value.
                target.SetValue(valueName, source.GetValue(valueName), source.GetValueKind(valueName));
            }
        }

        private bool DeleteOldRegKeyAgentData()
        {
            bool result = true;
            try
            {
                using (var registryKey = _HKLMRegistryWrapper.OpenSubKey(_KeysPathProvider.OldRegKeyAgentDataPath, true))
                {
                    // With throwOnMissingSubKey true, a missing key throws and lands in the
                    // general catch, returning false.
                    registryKey.DeleteSubKeyTree(String.Empty/*deletes registryKey*/, true);
                }
            }
            catch (UnauthorizedAccessException uaEX)
            {
                // Access errors get their own message, apart from the general failure below.
                _Logger?.Error(uaEX, @"No rights to delete old " + _KeysPathProvider.OldRegKeyAgentDataPath);
                result = false;
            }
            catch (Exception ex)
            {
                _Logger?.Error(ex, @"Error deleting " + _KeysPathProvider.OldRegKeyAgentDataPath);
                result = false;
            }

            return result;
        }

        private static void CloseAndDispose(RegistryKey regKey)
        {
            // Close comes before Dispose; both keys are released only on the success path of
            // Migrate.
            regKey.Close();
            regKey.Dispose();
        }
    }
}
