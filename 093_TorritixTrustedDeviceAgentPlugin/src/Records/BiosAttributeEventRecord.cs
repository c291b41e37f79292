/*
 * Defines a four-byte secure event record for a BIOS attribute: a 16-bit token followed by a
 * 16-bit value, both in machine byte order, exposed to XML and JSON as id, token and value. The
 * token name is looked up from the token bytes through BiosTokenNames, and the text form joins the
 * name and the value.
 */
using System;
using System.Xml.Serialization;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    /// <summary>
    /// Class to define generic BIOS Event record reported to SecureEventLog and also serialized as JSON
    /// </summary>
    [EventRecordAttribute("{64B75BDF-64C8-42B7-B6B8-07A560358C9A}", (UInt16)1, (UInt16)0)]
    [EventRecordAttribute("{55A160A2-71D8-46C5-A681-B6290528F221}", (UInt16)1, (UInt16)0)]
    [XmlRoot("event")]
    [JsonObject]
    public class BiosAttributeEventRecord : SecureEventRecord, IBiosAttributeRecord
    {
        /// <summary>
        /// Layout: the token is in bytes 0 and 1 and the value in bytes 2 and 3, four bytes in all.
        /// </summary>
        private const int tokenOffset = 0;
        private const int valueOffset = tokenOffset + sizeof(UInt16); // 2 
        private const int dataSize = valueOffset + sizeof(UInt16); // 4
        /// <summary>
        /// BIOS attribute Token
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        [XmlElement]
        public UInt16 Token
        {
            // Data shorter than the four-byte layout reads as 0xFFFF, while the setter throws, so
            // writes never grow the array.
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
            get { return Data.Length >= dataSize ? BiosTokenNames.ToString(BitConverter.ToUInt16(Data, tokenOffset)) : string.Empty; }
            // Assignments are ignored; the name always comes from the stored token.
            set { return; }
        }

        /// <summary>
        /// BIOS attribute value (valid if contained in record)
        /// </summary>
        [XmlElement]
        [JsonProperty(PropertyName = "value")]
        public UInt16 Value
        {
            get { return Data.Length >= dataSize ? BitConverter.ToUInt16(Data, valueOffset) : (UInt16)0xFFFF; }
            set
            {
                if (Data.Length >= dataSize)
                {
                    BitConverter.GetBytes(value).CopyTo(Data, valueOffset);
                }
                else
                {
                    throw new InvalidOperationException("Data does not contain a value");
                }
            }
        }

        public BiosAttributeEventRecord() : base()
        {
            // Allocates the full layout, zero-filled, so the properties can be read and set right
            // away. For example, setting Token to 7 and Value to 1 gives the bytes 07 00 01 00 on
            // a little-endian machine.
            Data = new byte[dataSize];
            Severity = EventSeverity.Information;
        }

        protected override string StringData()
        {
            return $"{TokenName}: ({Value})";
        }
    }
}
