using System;
using DaldeLix.Common;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Interfaces
{
    /// <summary>
    /// Interface for interacting with the BIOS image capture plugin.
    /// </summary>
    /// <seealso cref="ITrustedDevicePluginBase" />
    /// <seealso cref="IDataProvider" />
    public interface IBiosImageCapture :
        ITrustedDevicePluginBase,
        IFrameworkPlugin,
        IDataProvider
    {
        /// <summary>
        /// Obtains the image store object for this image capture instance.
        /// </summary>
        /// <returns>An object implementing <see cref="IImageStore" />.</returns>
        IImageStore GetImageStore();

        /// <summary>
        /// Gets the name for the data provider.
        /// </summary>
        string GetProviderName();

        /// <summary>
        /// Perform an image capture and store them in the given image store.
        /// </summary>
        /// <param name="imageStore">The image store.</param>
        /// <param name="onImageCapture">Event handler to receive the captured images.</param>
        void CaptureImage(IImageStore imageStore, EventHandler<ImageCapturedArgs> onImageCapture);

        /// <summary>
        /// Takes a parameter object and returns a single result object, unlike the overload above
        /// that reports each image through an event handler.
        /// </summary>
        public IPC.CaptureImageResult CaptureImage(IPC.CaptureImageParameters args);

        /// <summary>
        /// Captures only the image at imageIndex into the given store, returning its event
        /// arguments paired with an integer result.
        /// </summary>
        Tuple<ImageCapturedArgs, int> CaptureImageAtIndex(IImageStore imageStore,
            EventHandler<ImageCapturedArgs> onImageCapture, int imageIndex);
    }
}
