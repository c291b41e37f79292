namespace Torritix.TrustedDevice.Console.Common
{
    using Torritix.TrustedDevice.Common.CommandLine;

    /// <summary>
    /// The BIOS verification return codes the dashboard explains: the codes the BIOS plug-in writes to the event
    /// log with its result (<see cref="BiosReturnCodes"/>).
    /// </summary>
    public enum SecurityScoreCode
    {
        Success = BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS,
        BVVerificationFailure = BiosReturnCodes.BIOS_RETURN_CODE_VERIFICATION_FAILED,
        BVInternalError = BiosReturnCodes.BIOS_RETURN_CODE_PROCESSING_ERROR,
        BVDriverError = BiosReturnCodes.BIOS_RETURN_CODE_DRIVER_COM_ERROR,
        BVDataVerificationFailure = BiosReturnCodes.BIOS_RETURN_CODE_INVALID_DATA,
        BVNetworkConnectivityError = BiosReturnCodes.BIOS_RETURN_CODE_NETWORK_COMM_ERROR,
        BVServerResponseError = BiosReturnCodes.BIOS_RETURN_CODE_ERROR_RESPONSE,
        /// <summary>Stage 3 is the comparison of the captured image with the server's file.</summary>
        BVServerFileIsTamperedError = BiosReturnCodes.BIOS_RETURN_CODE_STAGE3_ERROR,
        BVPlatformNotSupportedError = BiosReturnCodes.BIOS_RETURN_CODE_UNSUPPORTED_PLATFORM,
        BVServerDoesNotSupportRequestVersion = BiosReturnCodes.BIOS_RETURN_CODE_UNSUPPORTED_VERSION,
        BVUnknownError = BiosReturnCodes.BIOS_RETURN_CODE_PLATFORM_UNKNOWN_ID
    }
}
