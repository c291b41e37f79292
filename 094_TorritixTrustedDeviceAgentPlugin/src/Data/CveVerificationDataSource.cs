/*
 * Defines the data source that registers a CVE verification result type and a security score type
 * with its base class. It also defines the result record that the core logic returns and the
 * plugin serializes to JSON. The record carries both a numeric VerificationResultCode and that
 * code's name as text.
 */
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.CveVerification.Data
{

    /// <summary>
    /// Data source object for the CVE Verification plugin.
    /// </summary>
    public class CveVerificationDataSource : VerificationDataSource
    {
        /// <summary>
        /// Constructor for the data source.
        /// </summary>
        /// <param name="logHelper"><see cref="ILogHelper"/> to use for logging.</param>
        public CveVerificationDataSource(ILogHelper logHelper) : base("CVE Data Source",
            new Guid("7A821297-EA1E-487F-B8BE-0276ACB09496"), DataSourceType.PolicyEnforcer, logHelper)
        {
            // Stored in the inherited _dataType field as well as registered, whereas the security
            // score type is only registered.
            _dataType = new CveVerificationResultDataType();
            AddDataType(_dataType);
            AddDataType(new SecurityScoreDataType());
        }
    }

    [DataContract(Name = "CveVerificationResult")]
    [JsonObject]
    public class CveVerificationResult : ICveVerificationResult
    {
        [JsonProperty("VerificationResultCode")]
        public VerificationResult VerificationResultCode { get; set; }

        [JsonProperty("VerificationResult")]
        public string VerificationResult { get; set; }

        [JsonProperty("CollectionTimeUTC")]
        public DateTime CollectionTimeUTC { get; set; }

        [JsonProperty("ServerResponseData")]
        public CveVerificationResponse ServerResponseData { get; set; }

        public CveVerificationResult()
        {
            // Only the code is set here; the text name and the server response stay null, and the
            // collection time keeps DateTime's default.
            VerificationResultCode = global::Torritix.TrustedDevice.Common.Enums.VerificationResult.Unknown;
        }

        public CveVerificationResult(VerificationResult verificationResult, DateTime collectionTimeUtc, CveVerificationResponse serverResponse = null)
        {
            VerificationResultCode = verificationResult;
            // Enum.GetName gives the member name, for example "Unknown" for Unknown, or null for a
            // value that is not a defined member.
            VerificationResult = Enum.GetName(typeof(VerificationResult), verificationResult);
            CollectionTimeUTC = collectionTimeUtc;
            ServerResponseData = serverResponse;
        }
    }
}
