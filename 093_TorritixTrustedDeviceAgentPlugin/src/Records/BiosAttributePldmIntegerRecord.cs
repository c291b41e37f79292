/*
 * Defines a twelve-byte secure event record for a PLDM integer attribute: a 16-bit token, two
 * bytes these properties never touch, then a 64-bit value, all in machine byte order. The token
 * name comes from PldmAttributeNameMap through BIOSGeneratedEventCode, and the text form is tagged
 * [Integer].
 */
using System;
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
        (UInt16)1)]
    [EventRecordAttribute("{55A160A2-71D8-46C5-A681-B6290528F221}", (UInt16)1,
        (UInt16)1)]
    [XmlRoot("event")]
    [JsonObject]
    public class BiosAttributePldmIntegerRecord : SecureEventRecord, IBiosAttributeRecord
    {
        private const int tokenOffset = 0;
        /// <summary>
        /// Bytes 2 and 3 are skipped, so the value fills bytes 4 to 11 and dataSize is 12; the
        /// constructor leaves the gap as zero.
        /// </summary>
        private const int valueOffset = tokenOffset + sizeof(UInt16) + sizeof(UInt16); // 4 
        private const int dataSize = valueOffset + sizeof(UInt64); // 12
        
        /// <summary>
        /// BIOS attribute Token
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        [XmlElement]
        public UInt16 Token
        {
            // Short data reads as 0xFFFF for the token and as all ones for the value; the setters
            // throw rather than resize the array.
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
            // The raw token is cast to BIOSGeneratedEventCode without any range check, so any
            // 16-bit value reaches the lookup.
            get { return Data.Length >= dataSize ? PldmAttributeNameMap.NameForCode((BIOSGeneratedEventCode)BitConverter.ToUInt16(Data, tokenOffset)) : string.Empty; }
            // Assignments are ignored; the name always comes from the stored token.
            set { return; }
        }

        /// <summary>
        /// BIOS attribute value (valid if contained in record)
        /// </summary>
        [XmlElement]
        [JsonProperty(PropertyName = "value")]
        public UInt64 Value
        {
            get { return Data.Length >= dataSize ? BitConverter.ToUInt64(Data, valueOffset) : (UInt64)0xFFFFFFFFFFFFFFFF; }
            set
            {
                // For example, Value = 300 writes 2C 01 followed by six zero bytes at offset 4 on
                // a little-endian machine.
                if (Data.Length >= dataSize)
                {
                    // 8 bytes for the value
                    BitConverter.GetBytes(value).CopyTo(Data, valueOffset);
                }
                else
                {
                    throw new InvalidOperationException("Data does not contain a value");
                }
            }
        }

        public BiosAttributePldmIntegerRecord() : base()
        {
            // Zero-filled full layout, so Token and Value can be set straight away.
            Data = new byte[dataSize];
            Severity = EventSeverity.Information;
        }

        protected override string StringData()
        {
            return $"[Integer] {TokenName}: ({Value})";
        }
    }
}
