using System;
using System.Linq;
using DaldeLix.Common;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.Events
{
    /// <summary>
    /// Agent events of the BIOS verification.
    /// </summary>
    public static class BiosEvents
    {
        /// <summary>
        /// A verified BIOS result arrived (argument: BiosResultEvent).
        /// </summary>
        public const string NewBiosResult = "{6C0E1E1B-0F3A-4B47-9E62-2D3E3F1C5B01}";
    }

    /// <summary>
    /// The server's BIOS verification answer (JSON).
    /// </summary>
    public class BiosResultEvent : EventManagerArgs
    {
        public BiosResultEvent(string result)
        {
            Result = result;
        }

        public string Result { get; }
    }

    /// <summary>
    /// Writes an image capture to the event log.
    /// </summary>
    public class ImageCaptureResultsHandler
    {
        private readonly IWindowsEventLogger _windowsEventLogger;

        public ImageCaptureResultsHandler(IWindowsEventLogger windowsEventLogger)
        {
            _windowsEventLogger = windowsEventLogger;
        }

        /// <summary>
        /// An image was captured by request (console).
        /// </summary>
        public void OnImageCapture(object sender, ImageCapturedArgs e) => Write(e);

        /// <summary>
        /// An image was captured by the service after a failed verification.
        /// </summary>
        public void OnImageCaptureInService(object sender, ImageCapturedArgs e) => Write(e);

        private void Write(ImageCapturedArgs e)
        {
            if (e == null)
            {
                return;
            }

            var hash = e.Sha256Hash == null ? string.Empty : BitConverter.ToString(e.Sha256Hash.ToArray());
            _windowsEventLogger?.WriteEventLog(EventLogSource.TorritixTrustedDevice,
                e.IsNewCapture ? EventId.NewCorruptImage : EventId.ExistingCorruptImage, null, null, e.FilePath, hash);
        }
    }
}
