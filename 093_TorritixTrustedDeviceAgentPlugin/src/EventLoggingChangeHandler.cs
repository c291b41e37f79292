using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.SMBiosTableLib.Implementations;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture
{
    /// <summary>
    /// Turns raw BIOS token readings and PLDM values into typed event records and posts only those
    /// whose formatted old and new data differ. Any of the constructor arguments may be null.
    /// Methods then log an error or skip comparison instead of throwing.
    /// </summary>
    public class EventLoggingChangeHandler : IAttributeChangeHandler
    {
        #region Private Properties

        private IEventQueue EventLog { get; }
        /// <summary>
        /// When null, the first reading is stored without posting anything. Comparison starts with
        /// the second reading.
        /// </summary>
        private IDictionary<ushort, ushort> LastSeenBiosAttributeValues { get; set; }
        private IDictionary<string, IPldmConsolidatedValue> LastSeenPldmAttributeValues { get; set; }
        private ILogHelper LogHelper { get; }

        #endregion Private Properties

        #region Public Properties

        /// <summary>
        ///     Protable version of LastSeenBiosAttributeValues.  May be present where
        ///     LastSeenBiosAttributeValues is null if this class hasn't been explicitly constructed
        ///     to expose it.
        /// </summary>
        public IReadOnlyDictionary<ushort, ushort> LastSeenBiosValues { get; set; }

        public IReadOnlyDictionary<string, IPldmConsolidatedValue> LastSeenPldmValues { get; set; }

        /// <summary>
        ///     All BiosEvents that were updated during the most recent call to AttributesChanged.
        /// </summary>
        public List<BiosEventRecord> UpdatedBiosEvents { get; }

        /// <summary>
        ///     If true log records will be placed in the secureEventLog after every check that isn't due
        ///     to a change in LastSeenBiosAttributeValues.  If False (default)
        ///     a log record will only be placed there when there has been a change.
        /// </summary>
        public bool LogWhenUnchanged { get; set; }

        /// <summary>
        ///     Print a string to the LogHelper when an event is detected with a debug level.  Disable this property
        ///     to prevent these strings from being sent at all (to either the LogHelper or the secureEventLog).
        /// </summary>
        public bool LogPrettyEventChange { get; set; }

        /// <summary>
        ///     Even codes that cannot be determined may cause problems for the back end, and
        ///     we default to reporting them as 0.  Set this to true to write a debug-level message
        ///     in the log for unclassified events.
        /// </summary>
        public bool LogUndeterminedEventCodes { get; set; }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        ///     Specify an IEventQueue for logging entries to for each ushort entry in the dictionary.
        ///     You can duplicate entries in the dictionary, they will simply be overwritten. Changes found
        ///     between the submitted dictionary will be logged to the IEventQueue if they match a known
        ///     event type identifier. To protect against repeated calls to AttributesChanged eliding required
        ///     log entries no log entries will be created unless there was a change detected between the
        ///     previous and new values.
        /// </summary>
        /// <param name="biosAttribValuePairs"></param>
        /// <param name="eventLogQueue"></param>
        public EventLoggingChangeHandler(IEventQueue eventLogQueue, IDictionary<ushort, ushort> biosAttribValuePairs, IDictionary<string, IPldmConsolidatedValue> pldmAttribValuePairs, ILogHelper logHelper)
        {
            EventLog = eventLogQueue;
            LastSeenBiosAttributeValues = biosAttribValuePairs;
            LastSeenPldmAttributeValues = pldmAttribValuePairs;
            LogHelper = logHelper;
            UpdatedBiosEvents = new List<BiosEventRecord>();

            if (biosAttribValuePairs != null)
            {
                // This wraps the caller's dictionary without copying it, so outside edits show
                // through this view.
                LastSeenBiosValues = new ReadOnlyDictionary<ushort, ushort>(LastSeenBiosAttributeValues);
            }

            if (pldmAttribValuePairs != null)
            {
                LastSeenPldmValues = new ReadOnlyDictionary<string, IPldmConsolidatedValue>(LastSeenPldmAttributeValues);
            }

        }


        #endregion Public Constructors

        #region Public Methods

        public void AttributesChanged(IDictionary<ushort, ushort> attributeValuePairs)
        {
            if (EventLog != null)
            {
                // The stored state is updated even on the first call, when nothing is compared.
                if (LastSeenBiosAttributeValues != null)
                {
                    //Handle values that can be exactly one of longlist of enum values (with a default value!)
                    foreach (Type etype in GetType().Assembly.GetTypes()
                        .Where((etype) => (etype.IsEnum && etype.GetCustomAttributes<BiosAttributeEnumAttribute>(false).Any())))
                    {
                        foreach (BiosAttributeEnumAttribute enumDef in etype.GetCustomAttributes<BiosAttributeEnumAttribute>(false))
                        {
                            BIOSGeneratedEventCode eventType = enumDef.SerializeEnum;
                            // Old and new values are derived the same way, so a change in any
                            // contributing token can change the derived enum value.
                            object oldValue = GetEnumValue(eventType, etype, LastSeenBiosAttributeValues);
                            object newValue = GetEnumValue(eventType, etype, attributeValuePairs);
                            HandleIntEvent(eventType, newValue, oldValue);
                        }
                    }

                    //Handle well known ushort values that may have integer values.
                    //I'm not sure we have any like this right now, but it doesn't hurt to be prepared.
                    foreach (var v in VariableTypeAttributes.Attributes_ushort)
                    {
                        ushort? newValue = attributeValuePairs.TryGetNullable(v.Key);
                        ushort? oldValue = LastSeenBiosAttributeValues.TryGetNullable(v.Key);
                        HandleIntEvent(v.Value, newValue, oldValue);
                    }
                    foreach (var v in VariableTypeAttributes.Attributes_uint)
                    {
                        // Keys are truncated to ushort, because readings only hold ushort values.
                        // A key above 65535 wraps. For example, 65536 reads token 0.
                        ushort? newValueUShort = attributeValuePairs.TryGetNullable((ushort)v.Key);
                        ushort? oldValueUShort = LastSeenBiosAttributeValues.TryGetNullable((ushort)v.Key);
                        uint? newValue = null;
                        if (newValueUShort != null)
                        {
                            newValue = Convert.ToUInt32(newValueUShort);
                        }
                        uint? oldValue = null;
                        if (oldValueUShort != null)
                        {
                            oldValue = Convert.ToUInt32(oldValueUShort);
                        }
                        HandleIntEvent(v.Value, newValue, oldValue);
                    }
                }
                // This keeps a reference to the caller's dictionary rather than a copy. A later
                // mutation by the caller would also change the baseline.
                LastSeenBiosAttributeValues = attributeValuePairs;
                LastSeenBiosValues = attributeValuePairs == null ? null : new ReadOnlyDictionary<ushort, ushort>(LastSeenBiosAttributeValues);
            }
            else
            {
                LogHelper?.LogError("Event log is missing");
            }
        }

        public void AttributesChanged(IDictionary<string, IPldmConsolidatedValue> attributeValuePairs)
        {

            if (EventLog == null)
            {
                LogHelper?.LogError("Event log is missing");
                return;
            }

            if (attributeValuePairs == null)
            {
                LogHelper?.LogWarning("Attributes changed are missing");
                return;
            }

            if (LastSeenPldmAttributeValues != null)
            {
                // Only names in the new reading are compared. A name that disappears produces no
                // event, and if it reappears it counts as first seen.
                foreach (var name in attributeValuePairs.Keys)
                {
                    attributeValuePairs.TryGetValue(name, out IPldmConsolidatedValue newValue);

                    LastSeenPldmAttributeValues.TryGetValue(name, out IPldmConsolidatedValue lastValue);

                    // A name present now but absent before gives a null last value, which is
                    // logged as an initial-state event.
                    HandleIntEvent(PldmAttributeNameMap.CodeForName(name), newValue, lastValue);
                }
            }
            LastSeenPldmAttributeValues = attributeValuePairs;
            LastSeenPldmValues = new ReadOnlyDictionary<string, IPldmConsolidatedValue>(LastSeenPldmAttributeValues);
        }

        #endregion Public Methods

        #region Private Methods

        private void HandleBiosChangeEvent(BiosEventRecord rec)
        {
            // The comparison runs on formatted text and ignores case, so values that differ only
            // in representation are not posted.
            if (rec.FormattedNewData.Equals(rec.FormattedOldData, StringComparison.InvariantCultureIgnoreCase))
            {
                LogHelper?.LogDebug($"Skipping BIOS event because interpreted values have not changed {rec.ToString()}");
            }
            else
            {
                LogHelper?.LogDebug($"Writing BIOS event {rec.ToString()}");
                EventLog.Post(rec);
                UpdatedBiosEvents.Add(rec);
                LogHelper?.LogTrace("Formatted BIOS Event record:  " + JsonConvert.SerializeObject(rec, new StringEnumConverter()));
            }
        }

        /// <summary>
        /// Normalizes a raw reading to the data type registered for the event code. Null input
        /// gives null. Strings are parsed as enum names, and numbers are turned into enum members.
        /// </summary>
        private static object PreprocessValue(BIOSGeneratedEventCode eventCode, object inValue)
        {
            object retValue = null;
            if (inValue is PldmConsolidatedValue pcv)
            {
                // Unwraps the consolidated value so the type checks below see the payload itself.
                inValue = pcv.GetValue();
            }

            if (inValue != null)
            {
                if (BIOSGeneratedEventCodesHelper.GetDataType(eventCode).IsInstanceOfType(inValue))
                {
                    retValue = inValue;
                }
                else if (BIOSGeneratedEventCodesHelper.GetDataType(eventCode).IsEnum &&
                         BIOSGeneratedEventCodesHelper.GetDataType(eventCode).GetEnumUnderlyingType().Equals(inValue.GetType()))
                {
                    retValue = inValue;
                }
                else if (BIOSGeneratedEventCodesHelper.GetDataType(eventCode).IsEnum)
                {
                    //I know for a fact SMBiosTableLib sometimes returns strings instead of the value.
                    //And other times it cannot figure out exactly which value it is.  So some special handling to cope with these cases
                    if (inValue is string inString)
                    {
                        // A name the enum does not know leaves the value undetermined.
                        try
                        {
                            retValue = Enum.Parse(BIOSGeneratedEventCodesHelper.GetDataType(eventCode), inString);
                        }
                        catch (ArgumentException)
                        {
                            retValue = null;
                        }
                    }
                    else
                    {
                        // Enum.ToObject accepts numbers that are not defined members. Such values
                        // are passed on as they are.
                        retValue = Enum.ToObject(BIOSGeneratedEventCodesHelper.GetDataType(eventCode), inValue);
                    }
                }
                else
                {
                    // Throwing here aborts the whole AttributesChanged call before the stored
                    // values are replaced.
                    throw new ArgumentException($"{eventCode} needs type of {BIOSGeneratedEventCodesHelper.GetDataType(eventCode).Name}, not {inValue.GetType().Name}");
                }
            }

            return retValue;
        }

        /// <summary>
        /// A null new value never posts. A null old value with a non-null new value posts an
        /// initial-state record. Otherwise a record is posted only when the values differ by
        /// Equals.
        /// </summary>
        private void HandleIntEvent(BIOSGeneratedEventCode eventCode, object inNewValue, object inOldValue)
        {
            object newValue = PreprocessValue(eventCode, inNewValue);
            object oldEnumValue = PreprocessValue(eventCode, inOldValue);

            if (newValue != null)
            {
                if (oldEnumValue != null)
                {
                    // Boxed Equals compares type as well as value, so an enum and its raw
                    // underlying number count as different.
                    if (!newValue.Equals(oldEnumValue))
                    {
                        if (LogPrettyEventChange)
                        {
                            LogHelper?.LogDebug($"Detected event change in '{eventCode}' from '{oldEnumValue}' 'to '{newValue}'");
                        }
                        //It would be a bug for this assertion to not always be true.  PreprocessValue 
                        //ensures it will be the case.  But the test is pretty cheap, so check it to make sure.
                        if (BIOSGeneratedEventCodesHelper.GetDataType(eventCode).Equals(newValue.GetType()) ||
                             BIOSGeneratedEventCodesHelper.GetDataType(eventCode).IsEnum && !
                             BIOSGeneratedEventCodesHelper.GetDataType(eventCode).GetEnumUnderlyingType().Equals(newValue.GetType()))
                        {
                            // The old value is converted to the event's data type so both sides of
                            // the record share one type.
                            HandleBiosChangeEvent(
                                BiosEventRecord.CreateRecord(eventCode, Convert.ChangeType(oldEnumValue, BIOSGeneratedEventCodesHelper.GetDataType(eventCode), CultureInfo.InvariantCulture),
                                    newValue));
                        }
                        else
                        {
                            HandleBiosChangeEvent(BiosEventRecord.CreateRecord(eventCode, oldEnumValue, newValue));
                        }
                    }
                    else if (LogWhenUnchanged == true)
                    {
                        LogHelper?.LogDebug($"Skipped logging event with name '{eventCode}' because the value did not change");
                    }

                }
                else
                {
                    //This is the first time seeing this event.  That's
                    //interesting in of itself, lest we detect the last value always being 0.
                    if (LogPrettyEventChange)
                    {
                        LogHelper?.LogDebug($"Processing initial state of '{eventCode}' as '{newValue}'");
                    }
                    // A first sighting is always recorded so the next comparison has a real
                    // baseline, rather than an assumed zero.
                    HandleBiosChangeEvent(BiosEventRecord.CreateRecord(eventCode, newValue));
                }
            }
            else if (LogUndeterminedEventCodes == true)
            {
                LogHelper?.LogDebug($"Skipped logging event with name '{eventCode}' because we could not determine the value");
            }
        }

        /// <summary>
        ///     Return the value of the first active quer matching one of the custom attributes on type
        ///     or, if none are found, the first [BiosAttributeOtherwise].    This is a little weird in
        ///     that it has no idea if one is supposed to match or not.  Namely, it will happily match that
        ///     value from enumType's Otherwise value.  Which means it is up to the caller to manage queries
        ///     correctly.
        ///     
        ///     If multiple fields match queries, a debug message is logged and the first result returned.
        ///     
        ///     If a given BiosAttributeTokenAttribute isn't found in the dictionary, the supplied value is
        ///     treated as ambiguous (instead of false).
        /// </summary>
        /// <param name="eventCode">Event code we are determining the value for</param>
        /// <param name="enumType">Enumeration type to determine the value of</param>
        /// <param name="attributeValuePairs">Attempt to determine values in the BIOS based on attribute.</param>
        /// <returns></returns>
        private object GetEnumValue(BIOSGeneratedEventCode eventCode, Type enumType, IDictionary<ushort, ushort> attributeValuePairs)
        {
            // The map goes from each enum value to the tokens for that value. Each token maps to
            // true when it is nonzero, false when it is zero, and null when it is absent.
            Dictionary<object, Dictionary<ushort, bool?>> dict = new Dictionary<object, Dictionary<ushort, bool?>>();
            List<object> otherwiseValues = new List<object>();

            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                object value = field.GetValue(null);
                foreach (BiosAttributeTokenAttribute att in field.GetCustomAttributes<BiosAttributeTokenAttribute>(false))
                {
                    // A field with several token attributes collects them all under one value.
                    // This forms an OR, as EvaluateEnum applies.
                    if (!dict.ContainsKey(value) || dict[value] == null)
                    {
                        dict[value] = new Dictionary<ushort, bool?>();
                    }

                    if (attributeValuePairs != null && attributeValuePairs.ContainsKey(att.Token))
                    {
                        dict[value][att.Token] = attributeValuePairs[att.Token] != 0;
                    }
                    else
                    {
                        dict[value][att.Token] = null;
                    }
                }
                // Otherwise values are collected in field declaration order. The first one is the
                // default when nothing matches.
                if (field.GetCustomAttributes<BiosAttributeOtherwiseAttribute>().Any())
                {
                    otherwiseValues.Add(value);
                }
            }
            return EvaluateEnumValues(eventCode, dict, otherwiseValues);
        }

        /// <summary>
        /// Any set token makes the value true. When no token is set, any clear token makes it
        /// false. When all tokens are absent, the result is null (unknown).
        /// </summary>
        private static bool? EvaluateEnum(Dictionary<ushort, bool?> enumValEvalData)
        {

            if (enumValEvalData.Values.Any(x => x == true))
            {
                return true;
            }
            else if (enumValEvalData.Values.Any(x => x == false))
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// The first true value wins. When there is no true value, the first otherwise value is
        /// used, but only if at least one value is known to be false. When every token is unknown
        /// the result is null, so no event is raised.
        /// </summary>
        private object EvaluateEnumValues(BIOSGeneratedEventCode eventCode, IDictionary<object, Dictionary<ushort, bool?>> enumEvaluationData, IList<object> otherwiseEnumValues)
        {
            IEnumerable<KeyValuePair<object, bool?>> evalResults = enumEvaluationData.Select((x) => new KeyValuePair<object, bool?>(x.Key, EvaluateEnum(x.Value)));
            IEnumerable<object> values = evalResults.Where((x) => x.Value == true).Select((x) => x.Key);
            if (values.Any())
            {
                if (values.Count() > 1)
                {
                    string valuesList = string.Join(", ", values.Select((x) => $"'{x.ToString()}'"));
                    LogHelper?.LogDebug($"Event '{eventCode}' has multiple set values: {valuesList}");
                }
                return values.First();
            }
            else if (evalResults.Any((x) => x.Value == false))
            {
                //Ok so in this case we have at least one negative, and no positives.
                //The otherwises will be listed.  And I suppose it is possible that there were no otherwise
                //cases given.
                if (otherwiseEnumValues.Distinct().Any())
                {
                    if (otherwiseEnumValues.Distinct().Count() > 1)
                    {
                        // The list may repeat entries, because the count above was taken after
                        // Distinct and this list was not.
                        string valuesList = string.Join(", ", otherwiseEnumValues.Select((x) => $"'{x.ToString()}'"));
                        LogHelper?.LogDebug($"Event '{eventCode}' has multiple otherwise values: {valuesList}");
                    }
                    return otherwiseEnumValues.First();
                }
                else
                {
                    LogHelper?.LogVerbose($"Event '{eventCode}' has no value and no otherwise value");
                }
            }
            return null;
        }

        #endregion Private Methods
    }
}
