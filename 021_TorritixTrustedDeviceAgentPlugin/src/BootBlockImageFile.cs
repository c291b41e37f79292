namespace Torritix.TrustedDevice.Agent.Plugin.ImageCapture
{
    using Torritix.TrustedDevice.Common.Interfaces;
    using System.IO;

    /// <summary>
    /// Interface for the image file latched for boot.
    /// </summary>
    internal class BootBlockImageFile : IBootBlockImageFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BootBlockImageFile"/> class.
        /// </summary>
        /// <param name="path">File path to the boot block image</param>
        internal BootBlockImageFile(string path)
        {
            this.ImagePath = path;
        }

        /// <summary>
        /// Copies the file, overwriting any existing file at the destination.
        /// </summary>
        /// <param name="path">Destination path for the copy operation.</param>
        public void CopyTo(string path)
        {
            // Overwrites any file already at the destination instead of throwing.
            File.Copy(this.ImagePath, path, overwrite: true);
        }

        /// <summary>
        /// Gets full path of the boot block image.
        /// </summary>
        public string ImagePath { get; }
    }
}
