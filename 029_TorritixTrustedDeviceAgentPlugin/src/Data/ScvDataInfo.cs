using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Data
{
    /// <summary>
    /// This class represents the data coming from SCV, that will be stored and later used by the DevConsole
    /// </summary>
    [XmlRoot("ScvDataInfo")]
    public class ScvDataInfo : IScvDataInfo, IVerificationResult
    {
        /// <summary>
        /// Fragments are joined with Append, so a brace in any value, such as in the passport
        /// JSON, is written as it is. RawMeasurements prints as its type name, not its
        /// contents, and there is no separator before EncryptedPassport or TimeStamp.
        /// </summary>
        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("ScvResult=" + ScvResult + ", ");
            stringBuilder.Append("ScvCsr=" + ScvCsr + ", ");
            stringBuilder.Append($"RawMeasurements={RawMeasurements}");
            stringBuilder.Append("EncryptedPassport=" + EncryptedPassport);
            stringBuilder.Append("TimeStamp=" + CollectionTimeUTC.ToString(CultureInfo.InvariantCulture) + ", ");
            stringBuilder.Append($"VerificationResultCode={(int)VerificationResultCode}");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// The XmlSerializer needs a parameterless constructor. An instance made here has
        /// VerificationResult null, whereas the other constructor sets it to empty.
        /// </summary>
        public ScvDataInfo()
        {
            // parameterless constructor is needed for the XMLSerializer
        }

        public ScvDataInfo(IDictionary<string, string> rawMeasurements, string scvResult, DateTime collectionTimeUtc)
        {
            RawMeasurements = rawMeasurements;
            ScvResult = scvResult;
            CollectionTimeUTC = collectionTimeUtc;
            VerificationResult = string.Empty;
        }

        /// <summary>
        /// This is an IDictionary, which XmlSerializer cannot serialize, so it is left out of
        /// the XML form of this class.
        /// </summary>
        [XmlIgnore]
        public IDictionary<string, string> RawMeasurements { get; set; }
        public string ScvResult { get; set; }
        public string ScvCsr { get; set; }
        public string EncryptedPassport { get; set; }
        public ScvMeasurementsResponse ScvMeasurementsResponse { get; set; }

        /// <summary>
        /// The collection time is written as an XML attribute rather than an element.
        /// </summary>
        [XmlAttribute]
        public DateTime CollectionTimeUTC { get; set; }
        public VerificationResult VerificationResultCode { get; set; }
        public string VerificationResult { get; set; }
    }
}
