using System;
using System.IO;

namespace Torritix.TrustedDevice.Common.Constants
{
    /// <summary>
    /// Folders of the agent's data.
    /// </summary>
    public static class SecureLogConfig
    {
        /// <summary>
        /// The machine-wide data folder of Torritix: ProgramData\Torritix (the common application data folder), or
        /// the folder TORRITIX_DATA names.
        /// </summary>
        public static string TorritixDataFolder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("TORRITIX_DATA");
                return string.IsNullOrEmpty(folder)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Torritix")
                    : folder;
            }
        }

        public static string EventLogFolder => Path.Combine(TorritixDataFolder, "TrustedDevice", "EventLogs");
    }
}
