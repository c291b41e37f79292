/*
 * Carries a PLDM attribute name together with its value as a JSON string, packed as
 * length-prefixed UTF-8 into the inherited Data buffer. SerializeData and DeserializeData must
 * agree on this layout: a 4-byte name length, the name, a 4-byte JSON length, then the JSON. The
 * lengths are in BitConverter's platform byte order.
 */
using System;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;
using Torritix.TrustedDevice.SecureEventLog;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    [XmlRoot(ElementName = "event")]
    [EventRecord(identifier: "{3A5218ED-B63B-4600-8948-9292C8DE176B}", type: 1, subtype: 1)]
    [JsonObject]
    public class PldmEventRecord : SecureEventRecord
    {
        public PldmEventRecord() { }

        /// <summary>
        /// Both properties must be set before SerializeData runs. A null argument makes
        /// Encoding.GetBytes throw ArgumentNullException.
        /// </summary>
        public PldmEventRecord(string pldmName, string valueJson)
        {
            PldmName = pldmName;
            ValueJson = valueJson;

            SerializeData();
        }

        /// <summary>
        /// Recomputed from Timestamp on every read, so it appears in JSON output but is never
        /// stored in XML or in Data.
        /// </summary>
        [JsonProperty(PropertyName = "correlationId")]
        [XmlIgnore]
        public string CorrelationId
        {
            get
            { 
                return CorrelationIdHelper.GenerateCorrelationId(Timestamp);
            }
        }

        [XmlElement]
        [JsonProperty(PropertyName = "pldmName", Required = Required.Always)]
        public string PldmName { get; private set; }

        [XmlElement]
        [JsonProperty(PropertyName = "valueJson", Required = Required.Always)]
        public string ValueJson { get; private set; }

        /// <summary>
        /// Example: the name "Camera" (6 bytes) and the JSON "1" (1 byte) give 15 bytes, with the
        /// second length at offset 10 and the JSON byte at offset 14.
        /// </summary>
        protected override void SerializeData()
        {
            var nameBytes = System.Text.Encoding.UTF8.GetBytes(PldmName);
            var valueJsonBytes = System.Text.Encoding.UTF8.GetBytes(ValueJson);

            var nameSize = BitConverter.GetBytes(nameBytes.Length);
            var valueJsonSize = BitConverter.GetBytes(valueJsonBytes.Length);

            Data = new byte[nameSize.Length + nameBytes.Length + valueJsonSize.Length + valueJsonBytes.Length];
            Array.Copy(nameSize, 0, Data, 0, nameSize.Length);
            Array.Copy(nameBytes, 0, Data, nameSize.Length, nameBytes.Length);
            Array.Copy(valueJsonSize, 0, Data, nameSize.Length + nameBytes.Length, valueJsonSize.Length);
            Array.Copy(valueJsonBytes, 0, Data, nameSize.Length + nameBytes.Length + valueJsonSize.Length, valueJsonBytes.Length);
        }

        protected override void DeserializeData()
        {
            var index = 0;

            // The fixed step of 4 matches the size BitConverter.GetBytes(int) writes. Changing the
            // length type needs both methods updated.
            var nameLen = BitConverter.ToInt32(Data, index);
            index += 4;

            // The Span constructor throws ArgumentOutOfRangeException if a stored length runs past
            // the end of Data.
            var nameBytes = new Span<byte>(Data, index, nameLen);
            var name = System.Text.Encoding.UTF8.GetString(nameBytes.ToArray());
            index += nameLen;

            var valueJsonLen = BitConverter.ToInt32(Data, index);
            index += 4;

            var valueJsonBytes = new Span<byte>(Data, index, valueJsonLen);
            var valueJson = System.Text.Encoding.UTF8.GetString(valueJsonBytes.ToArray());

            // The properties are assigned only after both parts decode, so an exception partway
            // leaves the previous values in place.
            PldmName = name;
            ValueJson = valueJson;
        }

        protected override string StringData()
        {
            // Example output: Camera - json: "1", timestamp: followed by the Timestamp text.
            return $@"{PldmName} - json: ""{ValueJson}"", timestamp: {Timestamp}";
        }
    }
}
