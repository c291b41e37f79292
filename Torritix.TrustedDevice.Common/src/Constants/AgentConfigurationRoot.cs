using System.IO;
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
    }
}
