namespace Torritix.TrustedDevice.Agent.Plugin.BIOSDriver.Interfaces
{
    using System;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.Interfaces;
    using Torritix.TrustedDevice.Common.DataObjects;

    /// <summary>
    /// Interface definition for the core logic class
    /// </summary>
    public interface IBiosDriverLogic
    {
        /// <summary>
        /// Method to get a BIOS measurement result list
        /// </summary>
        /// <param name="biosInfoRspList">Structure containing a list of BIOS regions to measure</param>
        /// <param name="imageId">String containing the unique image ID</param>
        /// <param name="biosVersion">String containing the BIOS version</param>
        /// <param name="serviceTag">String containing the service tag</param>
        /// <param name="hardwareId">String containing the hardware ID</param>
        /// <param name="additionalAuthData">String containing the additional authenticated data</param>
        /// <param name="pem">The string containing the Base64 DER encoded public key.</param>
        /// <param name="nonce">String containing the nonce</param>
        /// <returns>BiosResultsList object</returns>
        BiosResultsList GetBiosResults(IBiosInformationResponseList biosInfoRspList, string imageId, string biosVersion, string serviceTag, string hardwareId, string additionalAuthData, string pem, string nonce);

        /// <summary>
        /// Method to capture the BIOS range and delegate image capture to agent
        /// </summary>
        /// <param name="biosStartAddress">Value containing the starting address of BIOS memory</param>
        /// <param name="imageStore">The image store object to use to store the image</param>
        /// <param name="onImageCaptured">Delegate to be called on completion</param>
        /// <returns>The ImageCapturedArgs object of the captured image or null if there was an error</returns>
        ImageCapturedArgs CaptureImage(UInt64 biosStartAddress, IImageStore imageStore, EventHandler<ImageCapturedArgs> onImageCaptured);
    }
}
