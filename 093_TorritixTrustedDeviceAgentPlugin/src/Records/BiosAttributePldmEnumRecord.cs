using System;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    /// <summary>
    /// Class to define generic BIOS Event record reported to SecureEventLog and also serialized as JSON
    /// </summary>
    [EventRecordAttribute("{64B75BDF-64C8-42B7-B6B8-07A560358C9A}", (UInt16)1,
        (UInt16)3)]
    [EventRecordAttribute("{55A160A2-71D8-46C5-A681-B6290528F221}", (UInt16)1,
        (UInt16)3)]
    [XmlRoot("event")]
    [JsonObject]
    public class BiosAttributePldmEnumRecord : BiosAttributePldmStringRecord
    {
        /// <summary>
        /// Shares the string record's layout and only changes the text prefix; the third attribute
        /// argument, 3, distinguishes it from string records, which use 2.
        /// </summary>
        protected override string StringData()
        {
            return $"[Enum] {TokenName}: ({Value})";
        }
    }
}
