/*
 * Builds candidate paths for recovery BIOS images by asking WMI for the volumes marked as system
 * volumes, turning each volume name into a device path, and appending a fixed EFI recovery folder
 * and the configured file name. It does not check whether the files exist.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.ImageCapture
{
    using Torritix.TrustedDevice.Common;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Management;

    /// <summary>
    /// Used to gather a list of possible locations that contain Torritix Bios Images
    /// </summary>
    public static class BiosImageLocationEnumerable
    {
        /// <summary>
        /// Gets a list of paths that could contain Torritix Bios Images
        /// </summary>
        /// <returns>List of paths.</returns>
        public static List<string> GetCandidateImages()
        {
            List<string> candidateStrings = GetEFIPartitions();
            List<string> target = new List<string>();
            foreach (string candidateString in candidateStrings)
            {
                target.Add(Path.Combine(candidateString, "EFI", "Torritix", "BIOS", "Recovery", AgentConfiguration.DefaultOriginalBiosImageFileName));
            }

            return target;
        }

        private static List<string> GetEFIPartitions()
        {
            using (ManagementClass? mc = new ManagementClass("Win32_Volume"))
            {
                ManagementObjectCollection? moc = mc.GetInstances();
                List<string>? partitions = new List<string>();
                foreach (ManagementBaseObject? mo in moc)
                {
                    // Volumes whose SystemVolume property is missing or false are skipped; the
                    // cast assumes the property holds a bool.
                    if (mo["SystemVolume"] != null && (bool)mo["SystemVolume"])
                    {
                        object? name = mo["Name"];
                        if (name != null)
                        {
                            string bootVolumeName = name.ToString();
                            if (bootVolumeName.StartsWith(@"\\?\", StringComparison.InvariantCulture))
                            {
                                // Only names starting with \\?\ are kept, with that prefix swapped
                                // for \\.\, so \\?\Volume{id}\ becomes \\.\Volume{id}\.
                                partitions.Add(@"\\.\" + bootVolumeName.Substring(@"\\?\".Length));
                            }
                        }
                    }
                }

                // If no volume qualifies, this list is empty and GetCandidateImages returns an
                // empty list as well.
                return partitions;
            }
        }
    }
}
