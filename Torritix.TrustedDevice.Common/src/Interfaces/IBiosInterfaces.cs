using System;
using System.Collections.Generic;
using DaldeLix.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// The BIOS layouts the server wants measured.
    /// </summary>
    public interface IBiosInformationResponseList
    {
        List<BiosInformationResponse> ParameterBiosInformation { get; set; }

        string AdditionalAuthData { get; set; }

        string Pem { get; set; }

        bool IsValid { get; }
    }

    /// <summary>
    /// The server's verdict on posted measurements.
    /// </summary>
    public interface IBiosResultsResponse
    {
        BiosPayload Payload { get; set; }

        string ServiceTag { get; }

        string TimeStamp { get; }

        string ClientTimeStamp { get; }

        string Nonce { get; }

        bool VerificationResult { get; }

        bool IsValid { get; }

        bool ValidatedVerificationResult { get; }

        bool Validate();

        string ToIndentedString();
    }

    /// <summary>
    /// The released BIOS versions of a platform.
    /// </summary>
    public interface IBiosLatestVersion
    {
        List<string> VersionList { get; set; }

        string RecommendedVersion { get; set; }
    }

    /// <summary>
    /// The BIOS driver plug-in: measures BIOS regions and captures the flash image.
    /// </summary>
    public interface IBiosDriverPlugin : IFrameworkPlugin
    {
        BiosResultsList GetBiosResults(IBiosInformationResponseList biosInfoRspList, string imageId, string biosVersion, string serviceTag,
            string hardwareId, string additionalAuthData, string pem, string nonce);

        ImageCapturedArgs CaptureImage(ulong biosStartAddress, IImageStore imageStore, EventHandler<ImageCapturedArgs> onImageCaptured);
    }

    /// <summary>
    /// The BIOS server plug-in: the REST client of the BIOS attestation server.
    /// </summary>
    public interface IBiosServerPlugin : IFrameworkPlugin
    {
        IBiosInformationResponseList GetBiosInformationListRequest(BiosInformation biosInfo);

        IBiosResultsResponse PostBiosResults(BiosResults biosResults);

        IBiosLatestVersion BiosLatestVersion(string imageId);

        CveVerificationResponse GetBiosCveInformation(ISystemInformation systemInformation);

        string GetServerApiUrl();

        void UpdatePolicy();
    }

    /// <summary>
    /// The data of a BIOS verification sent as telemetry.
    /// </summary>
    public interface IBiosVerificationData
    {
        string ServiceTag { get; set; }

        string ReturnCode { get; set; }

        string BiosVerification { get; set; }

        DateTime CollectionTime { get; set; }

        string CorrelationId { get; set; }

        string BiosVersion { get; set; }

        string ImageId { get; set; }

        bool OutOfDateBiosVersion { get; set; }

        string RecommendedBiosVersion { get; set; }
    }

    /// <summary>
    /// A plug-in whose data the IPC plug-in hands to the console.
    /// </summary>
    public interface ITelemetryDataProvider
    {
        IEnumerable<object> GetTelemetryData();
    }
}
