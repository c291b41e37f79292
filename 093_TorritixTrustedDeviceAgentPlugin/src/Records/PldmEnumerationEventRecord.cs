/*
 * Records a change to a PLDM enumeration-type BIOS attribute, reusing the string storage and text
 * of PldmStringEventRecord and adding its own summary form. Each data constructor stores the code
 * and both values, then calls SerializeData last so the serialized bytes reflect them.
 * GetIoAEventData either passes the raw values through or, for four attributes, collapses them
 * into "Enabled"/"Disabled". In that case it caches the words in InternalFormattedNewData and
 * InternalFormattedOldData.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    [XmlRoot(ElementName = "event")]
    [EventRecord(identifier: "{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", type: 1, subtype: 8194)] // BiosProfileLoadedEvent
    [EventRecord(identifier: "{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", type: 2, subtype: 8194)] // BiosProfileLoadedEvent
    [EventRecord(identifier: "{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", type: 1, subtype: 8194)] // BiosProfileLoadedEvent
    [EventRecord(identifier: "{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", type: 2, subtype: 8194)] // BiosProfileLoadedEvent
    [JsonObject]
    public class PldmEnumerationEventRecord : PldmStringEventRecord
    {
        /// <summary>
        /// Code-based constructor for subclasses. SerializeData runs only after both values are
        /// stored; calling it earlier would serialize empty data.
        /// </summary>
        protected PldmEnumerationEventRecord(BIOSGeneratedEventCode eventCode, object oldValue, object newValue)
        {
            EventCode = eventCode;
            NewDataInternal = ValidateDataType(newValue);
            OldDataInternal = ValidateDataType(oldValue);

            SerializeData();
        }

        /// <summary>
        /// Form for an initial setting: the old value is null, which StringData later shows as
        /// "initial".
        /// </summary>
        protected PldmEnumerationEventRecord(BIOSGeneratedEventCode eventCode, object newValue) : this(eventCode, null, newValue)
        {
        }

        /// <summary>
        /// Name-based constructor. The name goes through PldmAttributeNameMap.CodeForName, so an
        /// unmapped name stores Unknown.
        /// </summary>
        public PldmEnumerationEventRecord(string eventCode, object oldValue, object newValue)
        {
            EventCode = PldmAttributeNameMap.CodeForName(eventCode);
            NewDataInternal = ValidateDataType(newValue);
            OldDataInternal = ValidateDataType(oldValue);

            SerializeData();
        }

        /// <summary>
        /// Parameterless constructor required by XmlSerializer; the deserializers fill the
        /// properties afterwards.
        /// </summary>
        public PldmEnumerationEventRecord()
        {
        }

        /// <summary>
        /// Collapses the inherited summary to two states using a case-insensitive match on
        /// "disabled". For example, "On" becomes "Enabled", while "DISABLED" keeps its original
        /// text. When the base call returns false, nothing is cached and false is passed on.
        /// </summary>
        private bool GetIoAEventDataHelper(out string newValue, out string previousValue, bool notIoA)
        {
            if (base.GetIoAEventData(out newValue, out previousValue, notIoA))
            {
                if (!newValue.ToLower().Equals("disabled")) newValue = "Enabled"; // Anything but "Disabled" is treated as "Enabled"
                // The old value is null for an initial event and stays null here.
                if (previousValue != null && !previousValue.ToLower().Equals("disabled")) previousValue = "Enabled";

                InternalFormattedNewData = newValue;
                InternalFormattedOldData = previousValue;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern, keyed on "off". For example, "Off" gives "Disabled", and any other value
        /// such as "2" gives "Enabled". Both branches rewrite the text, so the cached words always
        /// use this exact casing.
        /// </summary>
        private bool GetIoAEventDataHelperAutoOSRecoveryThreshold(out string newValue, out string previousValue, bool notIoA)
        {
            if (base.GetIoAEventData(out newValue, out previousValue, notIoA))
            {
                newValue = !newValue.ToLower().Equals("off") ? "Enabled" : "Disabled"; // Anything but "Off" is treated as "Enabled"
                if (previousValue != null)
                    previousValue = !previousValue.ToLower().Equals("off") ? "Enabled" : "Disabled";
                else
                    previousValue = null;

                InternalFormattedNewData = newValue;
                InternalFormattedOldData = previousValue;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The switch only runs for the summary path. The helpers receive notIoA, which is always
        /// false at that point.
        /// </summary>
        public override bool GetIoAEventData(out string newValue, out string previousValue, bool notIoA = false)
        {
            newValue = null;
            previousValue = null;

            // The raw passthrough leaves the cached formatted fields untouched.
            if (notIoA)
            {
                // Don't need special processing for detailed SEL report - we can return the old/new values as is
                newValue = NewData?.ToString();
                previousValue = OldData?.ToString();

                return true;
            }

            switch (EventCode)
            {
                case BIOSGeneratedEventCode.Unknown:
                    return false;
                // These three attributes use the "disabled"/"Enabled" collapse.
                case BIOSGeneratedEventCode.PLDM_AutoOn:
                case BIOSGeneratedEventCode.PLDM_WakeOnLan:
                case BIOSGeneratedEventCode.PLDM_ChasIntrusion:
                    return GetIoAEventDataHelper(out newValue, out previousValue, notIoA);
                case BIOSGeneratedEventCode.PLDM_AutoOSRecoveryThreshold:
                    return GetIoAEventDataHelperAutoOSRecoveryThreshold(out newValue, out previousValue, notIoA);
                // PldmStringEventRecord does not override GetIoAEventData, so the remaining codes
                // reach BiosEventRecord's implementation unchanged.
                default:
                    return base.GetIoAEventData(out newValue, out previousValue, notIoA);
            }
        }
    }
}
