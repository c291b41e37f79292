/*
 * Holds the location of a captured image and whether it is a new capture.
 */
namespace Torritix.TrustedDevice.LocalConsole.Common.DataObjects
{
    public class CapturedImage
    {
        public string FilePath { get; set; } = "";
        public bool IsNewCapture { get; set; }
    }
}
