using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Interfaces
{
    /// <summary>
    /// The interface expected for a valid Image Capture Policy.
    /// </summary>
    /// <seealso cref="IPolicyObject" />
    public interface IImageCapturePolicy : IPolicyObject
    {
        /// <summary>
        /// Gets the image captures log retention period in days.
        /// </summary>
        /// <value>
        /// The image captures log retention period in days.
        /// </value>
        uint ImageCapturesLogRetentionPeriodInDays { get; }
    }
}
