/*
 * Carries the outcome of one ME verification: a result code, that code's name as text, the UTC
 * collection time and the server's response, with attributes for both DataContractSerializer and
 * Json.NET. The parameterless constructor sets only the code, to Unknown, for deserializers, while
 * the full constructor fills every property and derives the text from the code.
 */
using System;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.Enums;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification.Data
{
    [DataContract(Name = "MEVerificationResult")]
    [JsonObject]
    public class MEVerificationResult : IMEVerificationResult
    {
        /// <inheritdoc cref="VerificationResult" />
        [DataMember]
        [JsonProperty("VerificationResultCode")]
        public VerificationResult VerificationResultCode { get; set; }

        /// <summary>
        /// Text form of VerificationResultCode; the parameterless constructor leaves it null, and
        /// setting the code later does not update it.
        /// </summary>
        [DataMember]
        [JsonProperty("VerificationResult")]
        public string VerificationResult { get; set; }

        /// <inheritdoc cref="DateTime" />
        [DataMember]
        [JsonProperty("CollectionTimeUTC")]
        public DateTime CollectionTimeUTC { get; set; }
        
        /// <summary>
        /// The response returned by the server
        /// </summary>
        [DataMember]
        [JsonProperty("ServerResponseData")]
        public MEValidationResponse ServerResponseData { get; set; }

        /// <inheritdoc cref="MEVerificationResult" />
        public MEVerificationResult()
        {
            // The enum is named in full because inside this class the simple name
            // VerificationResult binds to the string property.
            VerificationResultCode = Torritix.TrustedDevice.Common.Enums.VerificationResult.Unknown;
        }

        /// <inheritdoc cref="MEVerificationResult" />
        /// <param name="verificationResult">Result of the server verification</param>
        /// <param name="collectionTimeUtc">UTC Time the data was collected</param>
        /// <param name="serverResponse">Server response</param>
        public MEVerificationResult(VerificationResult verificationResult, DateTime collectionTimeUtc, MEValidationResponse serverResponse)
        {
            VerificationResultCode = verificationResult;
            // Enum.GetName gives the member name, e.g. "Success" for VerificationResult.Success,
            // or null for a value matching no defined member.
            VerificationResult = Enum.GetName(typeof(VerificationResult), verificationResult);
            CollectionTimeUTC = collectionTimeUtc;
            ServerResponseData = serverResponse;
        }
    }
}
