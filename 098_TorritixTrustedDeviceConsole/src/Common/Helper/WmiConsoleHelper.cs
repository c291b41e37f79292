namespace Torritix.TrustedDevice.Console.Common.Helper
{
    using System;
    using System.Linq;
    using System.Management;
    using System.Text.RegularExpressions;
    using Torritix.TrustedDevice.Common.Helpers;

    /// <summary>
    /// The device details of the console's side bar, read with WMI: model (Win32_ComputerSystem), service tag
    /// (Win32_BIOS serial number), Windows version (Win32_OperatingSystem) and the installed Trusted Device
    /// version (the installer's registry value, see <see cref="RegistryInformation"/>).
    /// </summary>
    public class WmiConsoleHelper
    {
        /// <summary>
        /// Semantic version 2.0 core, with an optional fourth number (Windows file versions) and pre-release/build
        /// parts.
        /// </summary>
        private static readonly Regex Semver = new Regex(@"^(0|[1-9]\d*)\.(0|[1-9]\d*)\.(0|[1-9]\d*)(\.(0|[1-9]\d*))?(-[0-9A-Za-z.-]+)?(\+[0-9A-Za-z.-]+)?$");

        public string GetSystemModel() => Query("Win32_ComputerSystem", "Model");

        public string GetServiceTag() => Query("Win32_BIOS", "SerialNumber");

        /// <summary>
        /// "Microsoft Windows 11 Pro 10.0.22631" (caption and build version).
        /// </summary>
        public string GetOsVersion()
        {
            var caption = Query("Win32_OperatingSystem", "Caption");
            var version = Query("Win32_OperatingSystem", "Version");
            return string.Join(" ", new[] { caption, version }.Where(s => !string.IsNullOrWhiteSpace(s)));
        }

        /// <summary>
        /// The installed version; <paramref name="isSemverValid"/> tells whether it is a well-formed version.
        /// </summary>
        public string GetApplicationVersion(out bool isSemverValid)
        {
            var version = new RegistryInformation().ApplicationInstallerVersion()?.Trim() ?? string.Empty;
            isSemverValid = Semver.IsMatch(version);
            return version;
        }

        private static string Query(string wmiClass, string property)
        {
            using (var searcher = new ManagementObjectSearcher($"SELECT {property} FROM {wmiClass}"))
            using (var results = searcher.Get())
            {
                foreach (ManagementBaseObject item in results)
                {
                    using (item)
                    {
                        var value = item[property]?.ToString()?.Trim();
                        if (!string.IsNullOrEmpty(value))
                        {
                            return value;
                        }
                    }
                }
            }

            return string.Empty;
        }
    }
}
