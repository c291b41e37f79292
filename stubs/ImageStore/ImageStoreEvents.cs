// Stand-in for the event records of the image store agent plug-in (Torritix.TrustedDevice.Agent.Plugin.ImageStore):
// what the store reports into the image capture event queue about a newly stored image and about the end of the
// legacy store migration. Only the members their readers (the SIEM integration, 031) use.
using System;
using System.Collections.Generic;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.ImageStore.Events
{
    /// <summary>
    /// An image was added to the store.
    /// </summary>
    public class SecureImageStoreNewImageEvent : SecureEventRecord
    {
        public string FilePath { get; set; }

        public string ImageFormat { get; set; }

        public string HashType { get; set; } = "SHA256";

        public List<byte> Hash { get; set; } = new List<byte>();
    }

    /// <summary>
    /// The images of the legacy store were copied into this one.
    /// </summary>
    public class SecureImageStoreLegacyMigrationCompleteEvent : SecureEventRecord
    {
    }
}
