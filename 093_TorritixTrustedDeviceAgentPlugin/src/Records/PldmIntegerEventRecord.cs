/*
 * Records a change to a numeric PLDM BIOS attribute, holding its values as ulong. The data
 * constructors store the code and values, then call SerializeData. The NewData and OldData
 * setters, used during deserialization, convert any input to ulong and clear IoaFormatted.
 * GetIoAEventData turns the numbers into security-oriented words, caches them and sets
 * IoaFormatted. StringData then prints those words with the attribute name from
 * PldmAttributeNameMap.
 */
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Xml.Serialization;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    [XmlRoot(ElementName = "event")]
    [EventRecord(identifier: "{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", type: 1, subtype: 8192)] // BiosConfigChangeEvent
    [EventRecord(identifier: "{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", type: 2, subtype: 8192)] // BiosConfigChangeEvent
    [EventRecord(identifier: "{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", type: 1, subtype: 8192)] // BiosConfigChangeEvent
    [EventRecord(identifier: "{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", type: 2, subtype: 8192)] // BiosConfigChangeEvent
    [JsonObject]
    public class PldmIntegerEventRecord : BiosEventRecord
    {
        protected PldmIntegerEventRecord(BIOSGeneratedEventCode eventCode, object oldValue, object newValue)
        {
            EventCode = eventCode;
            // The new value is checked before the old one, and SerializeData runs only after both
            // are stored.
            NewDataInternal = ValidateDataType(newValue);
            OldDataInternal = ValidateDataType(oldValue);

            SerializeData();
        }

        protected PldmIntegerEventRecord(BIOSGeneratedEventCode eventCode, object newValue) : this(eventCode, null, newValue)
        {
        }

        /// <summary>
        /// Variant with no values at all: both go to ValidateDataType as null.
        /// </summary>
        protected PldmIntegerEventRecord(BIOSGeneratedEventCode eventCode) : this(eventCode, null, null)
        {
        }

        public PldmIntegerEventRecord(string eventCode, object oldValue, object newValue)
        {
            // An unmapped name stores Unknown, for which GetIoAEventData later returns false on
            // the summary path.
            EventCode = PldmAttributeNameMap.CodeForName(eventCode);
            NewDataInternal = ValidateDataType(newValue);
            OldDataInternal = ValidateDataType(oldValue);

            SerializeData();
        }

        /// <summary>
        /// Parameterless constructor required by XmlSerializer; the properties are set through the
        /// setters below.
        /// </summary>
        public PldmIntegerEventRecord()
        {
        }


        [XmlElement]
        [JsonProperty(PropertyName = "new", Required = Required.Always)]
        public override object NewData
        {
            get { return base.NewData; }
            set
            {
                // Cleared because any formatted words computed from the previous value no longer
                // match it.
                IoaFormatted = false;
                // Converts with the invariant culture, so "8" or 8 both become 8UL. Storing a
                // boxed ulong is what lets the (ulong) unboxing casts in GetIoAEventData work.
                // Negative or non-numeric input makes Convert throw.
                NewDataInternal = Convert.ToUInt64(value, CultureInfo.InvariantCulture);
            }
        }

        [XmlElement]
        [JsonProperty(PropertyName = "old", Required = Required.AllowNull)]
        public override object OldData
        {
            get { return base.OldData; }
            set
            {
                IoaFormatted = false;
                // Null needs its own branch: Convert.ToUInt64(null) returns 0, which would turn
                // "no previous value" into "Disabled".
                if (value == null)
                {
                    OldDataInternal = null;
                    return;
                }

                OldDataInternal = Convert.ToUInt64(value, CultureInfo.InvariantCulture);
            }
        }

        public override bool GetIoAEventData(out string newValue, out string previousValue, bool notIoA = false)
        {
            newValue = null;
            previousValue = null;

            // Raw passthrough for the detailed report. It leaves IoaFormatted and the cached words
            // unchanged.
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
                // A higher number counts as more secure, so only a drop is reported. Example: old
                // 1 and new 0 give new "Reduced" and previous "Unchanged". Old 0 and new 1 give
                // new "Unchanged" and previous "Reduced". Equal values also take the else branch.
                case BIOSGeneratedEventCode.PLDM_Microphone:
                case BIOSGeneratedEventCode.PLDM_Camera:
                    if (OldData != null && (ulong)OldData > (ulong)NewData)
                    {
                        newValue = "Reduced"; // New value is "lower" than original in terms of security (UEFI attribute can be turned off)
                        previousValue = "Unchanged"; // Old value is "higher" in terms of security
                    }
                    else
                    {
                        newValue = "Unchanged"; // New value is "higher" (value cannot go from "high" to "low" but can go from low to high)
                        // With no old value, this is an initial event, so previousValue stays
                        // null.
                        previousValue = OldData == null ? null : "Reduced"; // Old value is "lower" in terms of security
                    }

                    break;
                case BIOSGeneratedEventCode.PLDM_PasswordMinLen:
                case BIOSGeneratedEventCode.PLDM_AdminPasswordMinLen:
                // The two password-length codes share the zero/non-zero rule with every unlisted
                // code. For example, PasswordMinLen 8 gives "Enabled" and 0 gives "Disabled".
                default:
                    // All other numeric PLDM events
                    if ((ulong)NewData == 0)
                    {
                        newValue = "Disabled";
                    }
                    else
                    {
                        newValue = "Enabled";
                    }

                    // previousValue stays null when there is no old value, which keeps StringData
                    // on its "initial" form.
                    if (OldData != null)
                    {
                        if ((ulong)OldData == 0)
                        {
                            previousValue = "Disabled";
                        }
                        else
                        {
                            previousValue = "Enabled";
                        }
                    }

                    break;
            }

            // The words are cached and the flag is set only on the summary path; the passthrough
            // above returns before reaching here.
            IoaFormatted = true;
            InternalFormattedNewData = newValue;
            InternalFormattedOldData = previousValue;

            return true;
        }

        protected override string StringData()
        {
            // A null or empty FormattedOldData selects the one-value form, e.g. "[PLDM] Camera -
            // initial: ..., timestamp: ...".
            if (string.IsNullOrEmpty(FormattedOldData))
            {
                return $@"[PLDM] {PldmAttributeNameMap.NameForCode(EventCode)} - initial: {FormattedNewData}, timestamp: {Timestamp}";
            }

            return $@"[PLDM] {PldmAttributeNameMap.NameForCode(EventCode)} - new: {FormattedNewData}, old: {FormattedOldData}, timestamp: {Timestamp}";
        }
    }
}
