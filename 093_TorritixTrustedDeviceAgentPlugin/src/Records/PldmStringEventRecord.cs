/*
 * Records a change to a string-valued PLDM BIOS attribute and serves as the base of
 * PldmEnumerationEventRecord. Values are kept as strings. The constructors store the code and both
 * values, then call SerializeData last. StringData prints the attribute name with either the
 * initial value or the new/old pair.
 */
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;
using System.Xml.Serialization;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    [XmlRoot(ElementName = "event")]
    [EventRecord(identifier: "{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", type: 1, subtype: 8193)] // BiosConfigChangeEvent
    [EventRecord(identifier: "{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", type: 2, subtype: 8193)] // BiosConfigChangeEvent
    [EventRecord(identifier: "{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", type: 1, subtype: 8193)] // BiosConfigChangeEvent
    [EventRecord(identifier: "{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", type: 2, subtype: 8193)] // BiosConfigChangeEvent
    [JsonObject]
    public class PldmStringEventRecord : BiosEventRecord
    {
        /// <summary>
        /// Code-based constructor for subclasses. SerializeData runs only after both values are
        /// stored.
        /// </summary>
        protected PldmStringEventRecord(BIOSGeneratedEventCode eventCode, object oldValue, object newValue)
        {
            EventCode = eventCode;
            NewDataInternal = ValidateDataType(newValue);
            OldDataInternal = ValidateDataType(oldValue);

            SerializeData();
        }

        protected PldmStringEventRecord(BIOSGeneratedEventCode eventCode, object newValue) : this(eventCode, null, newValue)
        {
        }

        public PldmStringEventRecord(string eventCode, object oldValue, object newValue)
        {
            // The name goes through PldmAttributeNameMap.CodeForName, so an unmapped name stores
            // Unknown.
            EventCode = PldmAttributeNameMap.CodeForName(eventCode);
            NewDataInternal = ValidateDataType(newValue);
            OldDataInternal = ValidateDataType(oldValue);

            SerializeData();
        }

        /// <summary>
        /// Parameterless constructor required by XmlSerializer; the setters below fill the values.
        /// </summary>
        public PldmStringEventRecord()
        {
        }

        /// <summary>
        /// Typed view of NewData, excluded from XML and JSON so the value is not written twice. It
        /// throws InvalidCastException if NewData holds a non-string.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public string AttributeValue
        {
            get { return (string)NewData; }
        }

        [XmlElement]
        [JsonProperty(PropertyName = "new", Required = Required.Always)]
        public override object NewData
        {
            get { return base.NewData; }
            // A cast, not a conversion: a non-string value throws InvalidCastException, while null
            // passes through.
            set { NewDataInternal = (string)value; }
        }

        [XmlElement]
        [JsonProperty(PropertyName = "old", Required = Required.AllowNull)]
        public override object OldData
        {
            get { return base.OldData; }
            set
            {
                // An absent old value stays null, which marks an initial event for StringData.
                if (value == null)
                {
                    OldDataInternal = null;
                    return;
                }

                OldDataInternal = (string)value;
            }
        }

        protected override string StringData()
        {
            // A null or empty FormattedOldData selects the "initial" form; otherwise both new and
            // old are printed.
            if (string.IsNullOrEmpty(FormattedOldData))
            {
                return $@"[PLDM] {PldmAttributeNameMap.NameForCode(EventCode)} - initial: {FormattedNewData}, timestamp: {Timestamp}";
            }

            return $@"[PLDM] {PldmAttributeNameMap.NameForCode(EventCode)} - new: {FormattedNewData}, old: {FormattedOldData}, timestamp: {Timestamp}";
        }
    }
}
