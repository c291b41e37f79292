using System;
using System.Collections.Generic;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// Result of a BIOS verification run.
    /// </summary>
    public interface IResult
    {
        int ReturnCode { get; set; }

        BiosResultsResponse ServerResponseData { get; set; }

        ulong BiosStartAddress { get; set; }

        string ApiUrl { get; set; }

        string CapturedImageFilePath { get; set; }

        bool CapturedImageIsNew { get; set; }

        IEnumerable<byte> CapturedImageSha256Hash { get; set; }

        string BiosVersion { get; set; }

        string ImageId { get; set; }

        string CorrelationId { get; set; }

        BiosLatestVersion BiosLatestVersion { get; set; }

        bool OutOfDateBiosVersion { get; set; }

        int NumberOfVersionsBehind { get; set; }
    }

    /// <summary>
    /// Settings of a BIOS verification run.
    /// </summary>
    public interface IBiosAgentConfig
    {
        bool Run { get; set; }

        bool Headless { get; set; }

        string NonceString { get; set; }
    }

    /// <summary>
    /// Outcome of a verification as published to the data aggregator and the console.
    /// </summary>
    public interface IVerificationResult
    {
        VerificationResult VerificationResultCode { get; set; }

        string VerificationResult { get; set; }

        DateTime CollectionTimeUTC { get; set; }
    }

    /// <summary>
    /// Outcome of an ME firmware verification.
    /// </summary>
    public interface IMEVerificationResult : IVerificationResult
    {
        MEValidationResponse ServerResponseData { get; set; }
    }

    /// <summary>
    /// Outcome of a CVE verification.
    /// </summary>
    public interface ICveVerificationResult : IVerificationResult
    {
        CveVerificationResponse ServerResponseData { get; set; }
    }

    /// <summary>
    /// Where a consumer left off reading a data source; Location is kept across agent restarts.
    /// </summary>
    public interface IDataFilter
    {
        Guid DataConsumerId { get; }

        Guid DataProviderId { get; }

        Guid DataSourceId { get; }

        string Location { get; set; }
    }
}
