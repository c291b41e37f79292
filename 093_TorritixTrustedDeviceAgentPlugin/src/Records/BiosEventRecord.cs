using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Xml.Serialization;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.SecureEventLog;
using Torritix.TrustedDevice.SMBiosTableLib;
using Newtonsoft.Json;
using Utils = Torritix.TrustedDevice.Sel.Common.Utils;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    /// <summary>
    /// Serialized record for one firmware setting change: an event code, a new value and an
    /// optional previous value. The binary layout is the event code bytes, then the new value
    /// bytes, then the previous value bytes when present.
    /// </summary>
    [XmlRoot(ElementName = "event")]
    [EventRecord("{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", 1, 0)]
    [EventRecord("{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", 1, 0)]
    [EventRecord("{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", 1, 4096)]
    [EventRecord("{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", 1, 4096)]
    [JsonObject]
    public class BiosEventRecord : SecureEventRecord, IBiosEventRecord
    {
        /// <summary>
        /// Cleared by every public data setter so the formatted strings are rebuilt lazily on next
        /// read; the protected constructors and DeserializeData write the backing fields directly
        /// and leave it untouched.
        /// </summary>
        protected bool IoaFormatted { set; get; }

        protected string InternalFormattedOldData { get; set; }

        protected string InternalFormattedNewData { get; set; }

        [XmlElement]
        [JsonProperty(PropertyName = "eventCode", Required = Required.Always)]
        public BIOSGeneratedEventCode EventCode { set; get; }

        [XmlIgnore] // the Xml scheme does not appear to support this use case without custom text converters
        [JsonProperty(PropertyName = "correlationId")]
        public string CorrelationId
        {
            // Recomputed from Timestamp on every read, so changing Timestamp after creation
            // changes the correlation id.
            get => CorrelationIdHelper.GenerateCorrelationId(Timestamp);
            set
            {
                // this is a readonly property derived from the base timestamp. Only here to satisfy JSON serialization when returning the event
                // from the telemetry command WriteEvent
            }
        }

        [XmlElement]
        [JsonProperty(PropertyName = "new", Required = Required.Always)]
        public virtual object NewData
        {
            get => NewDataInternal;
            // Resets the formatting cache before storing, so FormattedNewData never returns text
            // for a previous value. Throws ArgumentException when the value type does not match
            // the event code.
            set
            {
                IoaFormatted = false;
                NewDataInternal = ValidateDataType(value);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        protected object NewDataInternal { set; get; }

        [XmlElement]
        [JsonProperty(PropertyName = "old", Required = Required.AllowNull)]
        public virtual object OldData
        {
            get => OldDataInternal;
            set
            {
                IoaFormatted = false;
                OldDataInternal = ValidateDataType(value);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        protected object OldDataInternal { set; get; }

        [XmlIgnore]
        [JsonProperty(PropertyName = "formattedNew")]
        public string FormattedNewData
        {
            get
            {
                // Formatting runs at most once per data change; both formatted properties share
                // the same cache flag.
                if (!IoaFormatted)
                {
                    RefreshIoAEventData();
                }

                return InternalFormattedNewData;
            }
        }

        [XmlIgnore]
        [JsonProperty(PropertyName = "formattedOld")]
        public string FormattedOldData
        {
            get
            {
                if (!IoaFormatted)
                {
                    RefreshIoAEventData();
                }

                return InternalFormattedOldData;
            }
        }

        #region ISecureEvent virtual funcs
        protected override void DeserializeData()
        {
            if (Data != null)
            {
                // The event code is read from the start of Data, and ConvertEventDataFromBytes
                // then assumes the values begin four bytes in.
                EventCode = Utils.UnderlyingEnumBitConverter.FromBytesWithSize<BIOSGeneratedEventCode>(Data, out var readBytes);
                // When the data type cannot be decoded, both values keep whatever they held before
                // rather than being cleared.
                if (ConvertEventDataFromBytes(Data, EventCode, out var newValue, out var previousValue))
                {
                    NewDataInternal = newValue;
                    OldDataInternal = previousValue;
                }
            }
        }

        protected override void SerializeData()
        {
            byte[] data = Utils.UnderlyingEnumBitConverter.ToBytes(EventCode);
            byte[] newData = null, oldData = null;

            if (NewData != null)
            {
                newData = ConvertEventDataToBytes(NewData);
            }

            if (OldData != null)
            {
                oldData = ConvertEventDataToBytes(OldData);
            }

            // The previous value is written only after the new value, so a record with old data
            // but no new data would have nothing to concatenate ahead of it; Concat throws on a
            // null sequence in that case.
            if (oldData != null)
            {
                Data = data.Concat(newData).Concat(oldData).ToArray();
            }
            else if (newData != null)
            {
                Data = data.Concat(newData).ToArray();
            }
            else
            {
                Data = data;
            }
        }

        protected override string StringData()
        {
            // An empty or null previous value is reported as the first observation of the setting,
            // with the "initial" wording.
            if (string.IsNullOrEmpty(FormattedOldData))
            {
                return $"{EventCode} - initial: {FormattedNewData}, timestamp: {Timestamp}";
            }
            return $"{EventCode} - new: {FormattedNewData}, old: {FormattedOldData}, timestamp: {Timestamp}";
        }
        #endregion

        public BiosEventRecord()
        {
            Severity = EventSeverity.Information;
        }

        /// <summary>
        /// Data is validated against EventCode, so EventCode must be set before ValidateDataType
        /// runs. Timestamp defaults to the current local time.
        /// </summary>
        protected BiosEventRecord(BIOSGeneratedEventCode eventCode, object oldData, object newData) : this()
        {
            EventCode = eventCode;
            NewDataInternal = ValidateDataType(newData);
            OldDataInternal = ValidateDataType(oldData);
            Timestamp = DateTime.Now;
        }

        protected BiosEventRecord(BIOSGeneratedEventCode eventCode, object newData) : this()
        {
            EventCode = eventCode;
            NewDataInternal = ValidateDataType(newData);
            OldDataInternal = null;
            Timestamp = DateTime.Now;
        }

        /// <summary>
        /// Factory function to create derived BiosEventRecord objects. This is required so that other forms
        /// of BiosEventRecord object are constructed instead of just the one type
        /// </summary>
        /// <param name="eventCode"> enum event code from SMBiosTableLib.BIOSGeneratedEventCode describing
        /// the event to be reported. Usually this is what type of metric was changed</param>
        /// <param name="oldValue">The previous state of the metric</param>
        /// <param name="newValue">the current state of the metric</param>
        /// <returns>A derived BiosEventRecord of the type appropriate to the event code. If no derived type
        /// exists, a BiosEventRecord is returned</returns>
        public static BiosEventRecord CreateRecord(BIOSGeneratedEventCode eventCode, object oldValue, object newValue)
        {
            // The record type is chosen by event code, and every type it returns must declare a
            // non-public constructor taking (event code, object, object); otherwise ctor is null
            // and Invoke throws a NullReferenceException.
            var ctor =
                BIOSGeneratedEventCodesHelper.GetRecordType(eventCode)
                .GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[]{typeof(BIOSGeneratedEventCode), typeof(object), typeof(object)}, null);

            try
            {
                var rec = ctor.Invoke(new object[] { eventCode, oldValue, newValue }) as BiosEventRecord;
                // SerializeData fills Data right away, so the binary form reflects the values at
                // creation time.
                rec?.SerializeData();
                return rec;
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps constructor failures, such as an ArgumentException from
                // ValidateDataType; the inner exception is rethrown with its original stack so
                // callers see the real error type.
                if (e.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }

                throw;
            }
        }

        /// <summary>
        /// Factory function to create derived BiosEventRecord objects. This will cause a BiosEventRecord object
        /// marked with <see cref="EventRecordAttribute"/> to be constructed. This is required so that other forms
        /// of BiosEventRecord object are constructed instead of just the one type
        /// </summary>
        /// <param name="eventCode"> enum event code from SMBiosTableLib.BIOSGeneratedEventCode describing
        /// the event to be reported. Usually this is what type of metric was changed</param>
        /// <param name="newValue">the current state of the metric</param>
        /// <returns>A derived BiosEventRecord of the type appropriate to the event code. If no derived type
        /// exists, a BiosEventRecord is returned</returns>
        public static BiosEventRecord CreateRecord(BIOSGeneratedEventCode eventCode, object newValue)
        {
            var ctor =
                BIOSGeneratedEventCodesHelper.GetRecordType(eventCode)
                .GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(BIOSGeneratedEventCode), typeof(object), typeof(object) }, null);

            try
            {
                // The three-argument constructor is used with a null previous value, so record
                // types need only that one constructor shape.
                var rec = ctor.Invoke(new object[] { eventCode, null, newValue }) as BiosEventRecord;
                rec?.SerializeData();
                return rec;
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }

                throw;
            }
        }

        /// <summary>
        /// Factory function to create derived BiosEventRecord objects. This is required so that other forms
        /// of BiosEventRecord object are constructed instead of just the one type
        /// </summary>
        /// <param name="timeStamp">The DateTime that the event took place. This can be in the past
        /// if the Agent is caching events prior to sending to the SCE Cloud Service</param>
        /// <param name="eventCode"> enum event code from SMBiosTableLib.BIOSGeneratedEventCode describing
        /// the event to be reported. Usually this is what type of metric was changed</param>
        /// <param name="oldValue">The previous state of the metric</param>
        /// <param name="newValue">the current state of the metric</param>
        /// <returns>A derived BiosEventRecord of the type appropriate to the event code. If no derived type
        /// exists, a BiosEventRecord is returned</returns>
        public static BiosEventRecord CreateRecord(DateTime timeStamp, BIOSGeneratedEventCode eventCode, object oldValue, object newValue)
        {
            var rec = CreateRecord(eventCode, oldValue, newValue);
            // Timestamp is set after SerializeData has already run inside the inner CreateRecord
            // call.
            rec.Timestamp = timeStamp;
            return rec;
        }

        /// <summary>
        /// Factory function to create derived BiosEventRecord objects. This is required so that other forms
        /// of BiosEventRecord object are constructed instead of just the one type
        /// </summary>
        /// <param name="timeStamp">The DateTime that the event took place. This can be in the past
        /// if the Agent is caching events prior to sending to the SCE Cloud Service</param>
        /// <param name="eventCode"> enum event code from SMBiosTableLib.BIOSGeneratedEventCode describing
        /// the event to be reported. Usually this is what type of metric was changed</param>
        /// <param name="newValue">the current state of the metric</param>
        /// <returns>A derived BiosEventRecord of the type appropriate to the event code. If no derived type
        /// exists, a BiosEventRecord is returned</returns>
        public static BiosEventRecord CreateRecord(DateTime timeStamp, BIOSGeneratedEventCode eventCode, object newValue)
        {
            var rec = CreateRecord(eventCode, newValue);
            rec.Timestamp = timeStamp;
            return rec;
        }

        /// <summary>
        /// Factory function to create derived BiosEventRecord objects without giving the event code. This function will
        /// just create the most basic BiosEventRecord, to be used when a call to mock.Setup(Times.Once), so an argument
        /// matcher is needed to match the event
        /// </summary>
        /// <param name="timeStamp">The DateTime that the event took place. This can be in the past
        /// if the Agent is caching events prior to sending to the SCE Cloud Service</param>
        /// <returns>A stock BiosEventRecord</returns>
        public static BiosEventRecord CreateRecord(DateTime timeStamp)
        {
            // No event code or data is set; the record only carries a timestamp.
            return new BiosEventRecord() { Timestamp = timeStamp };
        }

        /// <summary>
        /// Enforces two rules: the runtime record type must be the one registered for EventCode,
        /// and the value must be of the registered data type. Null passes unchecked.
        /// </summary>
        protected object ValidateDataType(object o)
        {
            if (o == null)
            {
                return o;
            }
            if (!GetType().Equals(BIOSGeneratedEventCodesHelper.GetRecordType(EventCode)))
            {
                throw new ArgumentException($"{EventCode} expects record of {BIOSGeneratedEventCodesHelper.GetRecordType(EventCode).Name}, not {GetType().Name}", nameof(o));
            }

            var datatype = BIOSGeneratedEventCodesHelper.GetDataType(EventCode);
            // For enum-typed codes, either the enum itself or its underlying integral type is
            // accepted; an enum value is stored as the underlying integer, so 3 of a ushort-backed
            // enum is held as (ushort)3.
            if (datatype.IsEnum == true)
            {
                if (!datatype.Equals(o.GetType()))
                {
                    if (!datatype.GetEnumUnderlyingType().Equals(o.GetType()))
                    {
                        throw new ArgumentException($"{EventCode} expects type of {datatype.Name} or {datatype.GetEnumUnderlyingType().Name}, not {o.GetType().Name}");
                    }
                }
                else
                {
                    o = Convert.ChangeType(o, datatype.GetEnumUnderlyingType(), CultureInfo.InvariantCulture);
                }
            }
            else
            {
                if (!datatype.IsInstanceOfType(o))
                {
                    throw new ArgumentException($"{EventCode} expects type of {datatype.Name}, not {o.GetType().Name}");
                }
            }
            return o;
        }

        private void RefreshIoAEventData()
        {
            GetIoAEventData(out _, out _, false);
        }

        /// <summary>
        /// Yields display strings for the new and previous values. With notIoA the raw ToString
        /// text is returned and the cache is not updated; NewData must be non-null in that path.
        /// </summary>
        public virtual bool GetIoAEventData(out string newValue, out string previousValue, bool notIoA = false)
        {
            newValue = null;
            previousValue = null;

            if (notIoA)
            {
                newValue = NewData.ToString();
                if (OldData != null)
                {
                    previousValue = OldData.ToString();
                }

                return true;
            }

            var datatype = BIOSGeneratedEventCodesHelper.GetDataType(EventCode);
            if (datatype.IsEnum == true)
            {
                newValue = Enum.ToObject(datatype, NewData).ToString();
                if (OldData != null)
                {
                    previousValue = Enum.ToObject(datatype, OldData).ToString();
                }

                IoaFormatted = true;
                InternalFormattedNewData = newValue;
                InternalFormattedOldData = previousValue;
                return true;
            }

            var formatted = false;
            switch (EventCode)
            {
                case BIOSGeneratedEventCode.AdminPasswordMinLen:
                    // Only a reduction of the minimum length is reported: old 8 and new 6 give
                    // "Reduced"; an equal or larger new value shows "Unchanged".
                    if (OldData != null && Convert.ToUInt16(OldData, CultureInfo.InvariantCulture) > Convert.ToUInt16(NewData, CultureInfo.InvariantCulture))
                    {
                        newValue = "Reduced";
                        previousValue = "Unchanged";
                    }
                    else
                    {
                        newValue = "Unchanged";
                        previousValue = OldData != null ? "Unchanged" : null;
                    }

                    formatted = true;
                    break;
                case BIOSGeneratedEventCode.UEFIBootPathSecurity:
                    newValue = Convert.ToUInt16(NewData, CultureInfo.InvariantCulture) == 0 ? "Never" : "Always";
                    if (OldData != null)
                    {
                        previousValue = Convert.ToUInt16(OldData, CultureInfo.InvariantCulture) == 0 ? "Never" : "Always";
                    }

                    formatted = true;
                    break;
                case BIOSGeneratedEventCode.AutoOSRecoveryThreshold:
                    newValue = Convert.ToUInt16(NewData, CultureInfo.InvariantCulture) == 0 ? "Disabled" : "Enabled";
                    if (OldData != null)
                    {
                        previousValue = Convert.ToUInt16(OldData, CultureInfo.InvariantCulture) == 0 ? "Disabled" : "Enabled";
                    }

                    formatted = true;
                    break;
                case BIOSGeneratedEventCode.BootList:
                    // Enum.GetName returns null for a value with no BootListType member, so the
                    // formatted text can be null.
                    newValue = Enum.GetName(typeof(BootListType), Convert.ToUInt16(NewData, CultureInfo.InvariantCulture));
                    if (OldData != null)
                    {
                        previousValue = Enum.GetName(typeof(BootListType), Convert.ToUInt16(OldData, CultureInfo.InvariantCulture));
                    }

                    formatted = true;
                    break;
                case BIOSGeneratedEventCode.AdminPasswordState:
                    newValue = Convert.ToUInt16(NewData, CultureInfo.InvariantCulture) == 1 ? "Enabled" : "Disabled";
                    if (OldData != null)
                    {
                        previousValue = Convert.ToUInt16(OldData, CultureInfo.InvariantCulture) == 1 ? "Enabled" : "Disabled";
                    }
                    else
                    {
                        previousValue = null;
                    }

                    formatted = true;
                    break;
                case BIOSGeneratedEventCode.ChassisIntrusionSensorState:
                    // Any non-zero sensor value counts as tripped. Going from non-zero back to
                    // zero is reported as "Reset"; a zero new value with no non-zero previous
                    // value clears the previous text.
                    if (Convert.ToUInt32(NewData, CultureInfo.InvariantCulture) != 0)
                    {
                        newValue = "Tripped";
                        if (OldData != null && Convert.ToUInt32(OldData, CultureInfo.InvariantCulture) == 0)
                        {
                            previousValue = "NotTripped";
                        }
                    }
                    else
                    {
                        if (OldData != null && Convert.ToUInt32(OldData, CultureInfo.InvariantCulture) != 0)
                        {
                            newValue = "Reset";
                            previousValue = "Tripped";
                        }
                        else
                        {
                            newValue = "NotTripped";
                            previousValue = null;
                        }
                    }

                    formatted = true;
                    break;
            }

            // Event codes without a dedicated case fall back to plain ToString of the stored
            // values.
            if (!formatted)
            {
                newValue = NewData?.ToString();
                previousValue = OldData?.ToString();
            }

            IoaFormatted = true;
            InternalFormattedNewData = newValue;
            InternalFormattedOldData = previousValue;
            return true;
        }

        private static byte[] ConvertEventDataToBytes(object val)
        {
            if (val == null)
            {
                return null;
            }
            var t = val.GetType();
            if (t.IsEnum)
            {
                // Enums are written using their underlying type's width, which matches how
                // ConvertEventDataFromBytes reads them back.
                return Utils.UnderlyingEnumBitConverter.ToBytes(val);
            }
            else if (t.Equals(typeof(string)))
            {
                // arbitrary data type strings, need to encode the length then the data, not a null terminated string
                // current test prototype passes strings for writing with SCE, so need this
                var buf = Encoding.Unicode.GetBytes(val as string);
                // Layout is a 4-byte byte count followed by UTF-16 bytes; "AB" becomes 04 00 00 00
                // then four data bytes.
                return BitConverter.GetBytes(buf.Length).Concat(buf).ToArray();
            }
            // Other primitive types use the matching BitConverter.GetBytes overload, in machine
            // byte order; with no overload for the type GetMethod returns null and Invoke throws.
            return
                typeof(BitConverter).GetMethod("GetBytes", new System.Type[] {t})
                .Invoke(null, new[]{val}) as byte[];
        }

        private static bool ConvertEventDataFromBytes(byte[] data, BIOSGeneratedEventCode eventCode, out object newData, out object oldData)
        {

            int idx = 4; //start after the eventCode, we know it is uint16_t
            var eventCodeDataType = BIOSGeneratedEventCodesHelper.GetDataType(eventCode);
            if (eventCodeDataType.IsEnum == true)
            {
                //eventfor this enum data type is represented as the underlying type
                eventCodeDataType = eventCodeDataType.GetEnumUnderlyingType();
            }
            if (eventCodeDataType.Equals(typeof(UInt16)))
            {
                newData = BitConverter.ToUInt16(data, idx);
                // A previous value exists only when bytes remain past the new value; a blob that
                // ends right after the new value yields a null previous value.
                if (data.Length > (idx + 2))
                {
                    oldData = BitConverter.ToUInt16(data, idx + 2);
                }
                else
                {
                    oldData = null;
                }
            }
            else if (eventCodeDataType.Equals(typeof(UInt32)))
            {
                newData = BitConverter.ToUInt32(data, idx);
                if (data.Length > (idx + 4))
                {
                    oldData = BitConverter.ToUInt32(data, idx + 4);
                }
                else
                {
                    oldData = null;
                }
            }
            else if (eventCodeDataType.Equals(typeof(Int32)))
            {
                newData = BitConverter.ToInt32(data, idx);
                if (data.Length > (idx + 4))
                {
                    oldData = BitConverter.ToInt32(data, idx + 4);
                }
                else
                {
                    oldData = null;
                }
            }
            else if (eventCodeDataType.Equals(typeof(UInt64)))
            {
                newData = BitConverter.ToUInt64(data, idx);
                if (data.Length > (idx + 8))
                {
                    oldData = BitConverter.ToUInt64(data, idx + 8);
                }
                else
                {
                    oldData = null;
                }
            }
            else if (eventCodeDataType.Equals(typeof(string)))
            {
                // arbitrary data type strings, need to skip the length value in the serialized data blob
                int index = idx;
                var n = BitConverter.ToInt32(data, index);
                index += sizeof(int);
                // n is a byte count, not a character count, so index advances by exactly the
                // encoded length.
                newData = Encoding.Unicode.GetString(data, index, n);
                index += n;
                // if event also contains an old value
                if (index < data.Length)
                {
                    n = BitConverter.ToInt32(data, index);
                    index += sizeof(int);
                    oldData = Encoding.Unicode.GetString(data, index, n);
                }
                else
                {
                    oldData = null;
                }
            }
            else
            {
                //if we can't deserialize, the record will be empty
                newData = null;
                oldData = null;
                return false;
            }

            return true;
        }
    }
}
