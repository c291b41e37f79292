/*
 * Record class for BIOS events that share the base class's byte layout and formatting, built
 * through the base CreateRecord factory.
 */
using System.Xml.Serialization;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    [XmlRoot(ElementName = "event")]
    [EventRecord("{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", 1, 4096)]
    [EventRecord("{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", 1, 4096)]
    [JsonObject]
    public class BiosVariableEventRecord : BiosEventRecord
    {
        /// <summary>
        /// This matches the non-public (code, object, object) constructor that CreateRecord finds
        /// by reflection. The implicit base() call sets Severity to Information.
        /// </summary>
        protected BiosVariableEventRecord(BIOSGeneratedEventCode eventCode, object oldValue, object newValue)
        {
            // EventCode must be set first: ValidateDataType reads it to check both this record
            // type and the value's type, throwing ArgumentException on mismatch.
            EventCode = eventCode;
            NewDataInternal = ValidateDataType(newValue);
            OldDataInternal = ValidateDataType(oldValue);
        }

        protected BiosVariableEventRecord(BIOSGeneratedEventCode eventCode, object newValue = null)
        {
            EventCode = eventCode;
            NewDataInternal = ValidateDataType(newValue);
            OldDataInternal = null;
        }

        public BiosVariableEventRecord() : base() { }
    }
}
