using System.IO;
using System.IO.Compression;
using System;

namespace RENBETIX.Core.BusinessLayer
{
    /// <summary>
    /// Helper class to zip and unzip files
    /// </summary>
    public static class ZipHelper
    {
        /// <summary>
        /// Extracts the specified zip file to a destination directory.
        /// Uses the ZipFile.ExtractToDirectory implementation by default.
        /// The directory is created if it does not exist.
        /// </summary>
        /// <param name="sourceArchiveFilePath">The path of the archive file, e.g. C:\temp\archive.zip</param><param name="destinationDirectoryPath">The target output path, e.g. C:\extracted</param>
        /// <exception cref="ArgumentNullException">In case the argument is missing</exception>
        public static void ExtractZipFileToDirectory(string sourceArchiveFilePath, string destinationDirectoryPath, bool overwriteFiles = true)
        {
            // A missing or blank path is reported as a null argument.
            if (string.IsNullOrWhiteSpace(sourceArchiveFilePath))
            {
                throw new ArgumentNullException(nameof(sourceArchiveFilePath));
            }

            if (string.IsNullOrWhiteSpace(destinationDirectoryPath))
            {
                throw new ArgumentNullException(nameof(destinationDirectoryPath));
            }

            // Checked up front so the error message names the archive path.
            if (!File.Exists(sourceArchiveFilePath))
            {
                throw new FileNotFoundException($"ExtractZipFile file not found. Path '{sourceArchiveFilePath}'");
            }


            // Creates the destination folder if needed; with overwriteFiles false an existing file
            // with the same name makes the call throw.
            ZipFile.ExtractToDirectory(sourceArchiveFilePath, destinationDirectoryPath, overwriteFiles);
        }

    }
}
