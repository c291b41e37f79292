/*
 * Holds what CaptureImage sends back: a return code, the captured file's path, whether that file
 * is new, its SHA-256 hash as hex, and a next index.
 */
using Torritix.TrustedDevice.Common.Constants;
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.IPC
{
    [DataContract]
    public class CaptureImageResult
    {
        [DataMember]
        public ImageCaptureReturnCodes ReturnCode { get; set; }

        [DataMember]
        public string CapturedImageFilePath { get; set; }

        [DataMember]
        public bool CapturedImageIsNew { get; set; }

        [DataMember]
        public int IndexOfNextImageToCapture { get; set; }

        [DataMember]
        public string Sha256HashHex { get; set; }

    }
}
