namespace Torritix.TrustedDevice.Agent.Plugin.ImageCapture
{
    using Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Interfaces;

    /// <summary>
    /// Policy values loaded from the policy proxy under the name "ImageCapturePolicy". The
    /// retention period is passed to both image capture event queues when they are opened.
    /// </summary>
    public class ImageCapturePolicy : IImageCapturePolicy
    {
        /// <summary>
        /// The Log retention period of the Image Captures event queue returned by the policy.
        /// </summary>
        public uint ImageCapturesLogRetentionPeriodInDays { get; set; }
    }
}
