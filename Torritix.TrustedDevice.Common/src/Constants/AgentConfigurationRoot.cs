using System;
using System.IO;
using Microsoft.Win32;
using Torritix.TrustedDevice.Common.Constants;

namespace Torritix.TrustedDevice.Common
{
    /// <summary>
    /// Registry keys and folders of the trusted-device agent.
    /// </summary>
    public static class AgentConfiguration
    {
        /// <summary>
        /// HKLM key of the agent's configuration and registry overrides.
        /// </summary>
        public const string ConfigRegistryKey = @"Software\Torritix\TrustedDevice";

        /// <summary>
        /// Value (under the BIOS verification key) holding the id of the last verified BIOS layout.
        /// </summary>
        public const string CachedBiosIdRegistryValueName = "CachedBiosId";

        public const string DefaultOriginalBiosImageFileName = "OriginalBiosImage.bin";

        /// <summary>
        /// Set only by tests that run without the secure image store.
        /// </summary>
        public static bool SuppressLORVENIASecureStoreForTest { get; set; }

        /// <summary>
        /// Folder of the captured BIOS images.
        /// </summary>
        public static string ImageCaptureStoragePath => Path.Combine(SecureLogConfig.TorritixDataFolder, "TrustedDevice", "ImageCapture", "Images");

        /// <summary>
        /// BIOS event capture: also log attributes whose value did not change (DWORD ShouldLogUnchangedAttributes under
        /// ConfigRegistryKey, non-zero = on; default off).
        /// </summary>
        public static bool ShouldLogUnchangedAttributes => ReadFlag(nameof(ShouldLogUnchangedAttributes));

        /// <summary>BIOS event capture: write readable change messages next to the event records.</summary>
        public static bool ShouldLogEventLogPrettyMessages => ReadFlag(nameof(ShouldLogEventLogPrettyMessages));

        /// <summary>BIOS event capture: log attributes that were there before and are missing now.</summary>
        public static bool ShouldLogNewMissingAttributes => ReadFlag(nameof(ShouldLogNewMissingAttributes));

        /// <summary>BIOS event capture: log changes for which no event code is known.</summary>
        public static bool ShouldLogEventUndeterminedCodes => ReadFlag(nameof(ShouldLogEventUndeterminedCodes));

        /// <summary>BIOS event capture: log event codes whose value did not change.</summary>
        public static bool ShouldLogEventCodeUnchanged => ReadFlag(nameof(ShouldLogEventCodeUnchanged));

        private static bool ReadFlag(string valueName)
        {
            try
            {
                using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (var key = baseKey.OpenSubKey(ConfigRegistryKey, false))
                {
                    var value = key?.GetValue(valueName);
                    return value is int number ? number != 0 : value is string text && (text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
