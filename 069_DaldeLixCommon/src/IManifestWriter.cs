namespace DaldeLix.Common
{
    using System;

    /// <summary>
    /// One of the requisite interfaces to create a logging system,  ManifestWriter provides a method to 
    /// write ManifestEntry objects in a particular format.
    /// </summary>
    public interface IManifestWriter : IDisposable
    {
        /// <summary>
        /// Write an entry to a specific resource.
        /// </summary>
        /// <param name="manifestEntry">A manifest entry to be written</param>
        [Obsolete("This will be discarded in future releases")]
        void WriteToManifest(ManifestEntry manifestEntry);
    }
}
