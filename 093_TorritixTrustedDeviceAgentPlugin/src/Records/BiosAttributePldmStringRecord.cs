using System;
using System.Text;
using System.Xml.Serialization;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    /// <summary>
    /// Class to define generic BIOS Event record reported to SecureEventLog and also serialized as JSON
    /// </summary>
    [EventRecordAttribute("{64B75BDF-64C8-42B7-B6B8-07A560358C9A}", (UInt16)1,
        (UInt16)2)]
    [EventRecordAttribute("{55A160A2-71D8-46C5-A681-B6290528F221}", (UInt16)1,
        (UInt16)2)]
    [XmlRoot("event")]
    [JsonObject]
    public class BiosAttributePldmStringRecord : SecureEventRecord, IBiosAttributeRecord
    {
        private const int tokenOffset = 0;
        private const int valueOffset = tokenOffset + sizeof(UInt16) + sizeof(UInt16); // 4 
        /// <summary>
        /// Fixed header is 8 bytes: token 0 to 1, unused 2 to 3, byte-length Int32 4 to 7, then
        /// UTF-16 text. Example: "On" is 4 bytes, so Data is 12 bytes.
        /// </summary>
        private const int dataSize = valueOffset + sizeof(Int32); // 8 + string data
        /// <summary>
        /// BIOS attribute Token
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        [XmlElement]
        public UInt16 Token
        {
            get { return Data.Length >= dataSize ? BitConverter.ToUInt16(Data, tokenOffset) : (UInt16)0xFFFF; }
            set
            {
                if (Data.Length >= dataSize)
                {
                    BitConverter.GetBytes(value).CopyTo(Data, tokenOffset);
                }
                else
                {
                    throw new InvalidOperationException("Data does not contain a token");
                }
            }
        }

        [JsonProperty(PropertyName = "token")]
        [XmlElement]
        public string TokenName
        {
            get { return Data.Length >= dataSize ? PldmAttributeNameMap.NameForCode((BIOSGeneratedEventCode)BitConverter.ToUInt16(Data, tokenOffset)) : string.Empty; }
            set { return; }
        }

        /// <summary>
        /// BIOS attribute value (valid if string length is marked as greater than zero)
        /// </summary>
        [XmlElement]
        [JsonProperty(PropertyName = "value")]
        public string Value
        {
            get
            {
                // There are three distinct results: empty string when the header is short or the
                // length overruns Data, null when the stored length is zero or negative, and
                // otherwise the decoded text.
                if (Data.Length < dataSize)
                {
                    return string.Empty;
                }

                var length = BitConverter.ToInt32(Data, valueOffset);
                // An empty string that was set is stored with length 0, so it reads back as null
                // rather than as an empty string.
                if (length <= 0)
                {
                    return null;
                }

                // The length counts bytes, not characters, which matches the byte count argument
                // to Encoding.Unicode.GetString.
                return (valueOffset + sizeof(Int32) + length) > Data.Length ?
                    string.Empty :
                    // length is a 4-byte prefix, and then the data is always stored as a wide string, so extract it from there
                    Encoding.Unicode.GetString(Data, valueOffset + sizeof(Int32), length);
            }
            set
            {
                // string encoding needs to be done here, as we need to know how much space we will need for the string
                var valueBytes = Encoding.Unicode.GetBytes(value ?? string.Empty);
                // Data only ever grows. Setting a shorter string keeps the old buffer, leaving
                // stale bytes past the new length; those bytes are never read because the length
                // prefix limits the read.
                if (Data.Length < (dataSize + valueBytes.Length))
                {
                    var d = new byte[dataSize + valueBytes.Length];
                    // copy only the token prefix
                    Array.Copy(Data, tokenOffset, d, tokenOffset, sizeof(UInt16) + sizeof(UInt16));
                    Data = d;
                }
                // 4 bytes for the length content
                BitConverter.GetBytes(valueBytes.Length).CopyTo(Data, valueOffset);

                // there is no trailing length field, so just use all the remaining array
                valueBytes.CopyTo(Data, valueOffset + sizeof(Int32));
            }
        }

        /// <summary>
        /// Starts with a length of 0, so Value reads null until it is set.
        /// </summary>
        public BiosAttributePldmStringRecord() : base()
        {
            Data = new byte[dataSize];
            Severity = EventSeverity.Information;
        }

        protected override string StringData()
        {
            return $"[String] {TokenName}: ({Value})";
        }
    }
}
