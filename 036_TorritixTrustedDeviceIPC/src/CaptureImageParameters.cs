/*
 * Carries the index of the image that a CaptureImage call should capture.
 */
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.IPC
{
    [DataContract]
    public class CaptureImageParameters
    {
        [DataMember]
        public int IndexOfImageToCapture { get; set; }
    }
}
