using System;
using System.IO;

namespace Torritix.TrustedDevice.Common.Constants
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

    /// <summary>
    /// Folders of the agent's data.
    /// </summary>
    public static class SecureLogConfig
    {
        /// <summary>
        /// The machine-wide data folder of Torritix (ProgramData\Torritix on Windows).
        /// </summary>
        public static string TorritixDataFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Torritix");

        public static string EventLogFolder => Path.Combine(TorritixDataFolder, "TrustedDevice", "EventLogs");
    }
}
