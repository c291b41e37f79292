namespace Torritix.TrustedDevice.Agent.Plugin.ImageCapture
{
    using Torritix.TrustedDevice.Common.Interfaces;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Used in case the default corrupt bios images is null/not available.
    /// </summary>
    public static class CorruptBiosImageStorage
    {
        /// <summary>
        /// Returns a list of bios images. Used in case the default corrupt bios image does not get populated.
        /// </summary>
        /// <returns>List of corrupt bios images.</returns>
        public static List<IBootBlockImageFile> GetCorruptBiosImages()
        {
            List<IBootBlockImageFile> files = new();
            var locations = BiosImageLocationEnumerable.GetCandidateImages();
            // The paths are sorted so that the same disk layout always gives the same order, which
            // keeps image indexes stable between calls.
            locations.Sort();
            foreach (string filePath in locations)
            {
                // Candidates whose file is missing are skipped, so the list can be empty.
                if (File.Exists(filePath))
                {
                    files.Add(new BootBlockImageFile(filePath));
                }
            }

            return files;
        }
    }
}
