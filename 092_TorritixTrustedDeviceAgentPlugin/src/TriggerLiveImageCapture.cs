/*
 * Captures the live BIOS image through the BIOS driver plugin when the server's response to a
 * result is valid but did not confirm the BIOS. The image store and event handler given at
 * construction are passed straight to the driver, and the driver's returned arguments are kept in
 * ImageCaptured. Missing input is logged as a warning and skipped. Capture failures are logged,
 * not rethrown.
 */
using System;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS
{
    public class TriggerLiveImageCapture
    {
        /// <summary>
        /// Keeps its previous value when a call returns early or the capture throws.
        /// </summary>
        public ImageCapturedArgs ImageCaptured { get; internal set; }
        private readonly IImageStore _imageStore;

        // ReSharper disable once InconsistentNaming
        private readonly EventHandler<ImageCapturedArgs> _imageCapturedEventHandler;
        private readonly ILogHelper _logHelper;
        private readonly IBiosDriverPlugin _biosDriverPlugin;

        public TriggerLiveImageCapture(IImageStore biosImageCopyStore, EventHandler<ImageCapturedArgs> onImageCaptured, IBiosDriverPlugin biosDriverPlugin, ILogHelper logHelper)
        {
            _imageStore = biosImageCopyStore;
            _imageCapturedEventHandler = onImageCaptured;
            _biosDriverPlugin = biosDriverPlugin;
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
        }

        public void Capture(IResult result)
        {
            // A null result is logged and skipped here rather than thrown, unlike the result
            // consumers.
            if (result == null)
            {
                _logHelper.LogWarning("Unable to trigger live image capture due to missing result");
                return;
            }

            if (result.ServerResponseData == null)
            {
                _logHelper.LogWarning("Unable to trigger live image capture due to missing server response data");
                return;
            }

            try
            {
                // A response that fails its own validation is skipped with no log entry.
                if (!result.ServerResponseData.Validate())
                {
                    return;
                }

                // Any verification result other than true, including false, goes on to capture.
                if (result.ServerResponseData.VerificationResult == true)
                {
                    return;
                }
                ImageCaptured = _biosDriverPlugin.CaptureImage(result.BiosStartAddress, _imageStore, _imageCapturedEventHandler);
            }
            catch (InvalidOperationException ex)
            {
                // The message includes the BIOS start address that was passed to the driver.
                _logHelper.LogException($"Invalid operation exception occurred. The start address used was {result.BiosStartAddress}.", ex);
            }
            catch (Exception ex)
            {
                _logHelper.LogException($"Exception occured while attempting to capture the live image", ex);
            }
        }
    }
}
