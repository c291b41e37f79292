/*
 * Compares each new snapshot of BIOS attribute values with the last one seen and posts an event
 * record to the queue for every attribute that is new or whose value differs. There are two
 * overloads, one for numeric token/value pairs and one for PLDM name/value pairs, and each follows
 * the same path: check inputs, compare and post each pair, optionally log attributes that have
 * disappeared, then store the new snapshot. The stored snapshot is what the next call compares
 * against. The starting snapshots come from the constructor and may be null, in which case every
 * attribute counts as new.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.SMBiosTableLib;
using Torritix.TrustedDevice.SMBiosTableLib.Implementations;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture
{
    /// <summary>
    /// Class that implements IAttributeChangeHandler interface
    /// It requires the reader of a BIOS attribute to compare consecutive reads
    /// If they are different, an attribute log event is posted to the attribute queue
    /// </summary>
    public class AttributeLoggingChangeHandler : IAttributeChangeHandler
    {
        private IEventQueue AttributeLog { get; }
        
        /// <summary>
        /// Holds the caller's dictionary reference, not a copy, and each token call swaps it for
        /// the incoming dictionary. Changes the caller later makes to that dictionary therefore
        /// change what the next comparison sees.
        /// </summary>
        private IDictionary<ushort, ushort> LastSeenBiosTokenValues { get; set; }

        private IDictionary<string, IPldmConsolidatedValue> LastSeenPldmAttributeValues { get; set; }

        private ILogHelper LogHelper { get; }

        /// <summary>
        /// When set, attributes whose value did not change are written to the debug log instead of
        /// being skipped silently.
        /// </summary>
        public bool LogUnchanged { get; set; }

        /// <summary>
        /// When set, keys that were in the previous snapshot but are absent from the new one are
        /// written to the debug log. No record is posted for them.
        /// </summary>
        public bool LogNewlyMissingAttributes { get; set; }
        
        public AttributeLoggingChangeHandler(IEventQueue eventLogQueue, 
            IDictionary<ushort, ushort> biosTokenValuePairs, 
            IDictionary<string,IPldmConsolidatedValue> pldmAttribValuePairs,
            ILogHelper logHelper)
        {
            AttributeLog = eventLogQueue;
            LastSeenBiosTokenValues = biosTokenValuePairs;
            LastSeenPldmAttributeValues = pldmAttribValuePairs;
            LogHelper = logHelper;
        }

        public void AttributesChanged(IDictionary<ushort, ushort> attributeValuePairs)
        {
            // Returning here leaves the stored snapshot as it was, so the next successful call
            // still compares against the older values.
            if (AttributeLog == null)
            {
                LogHelper?.LogError("Attribute log is missing");
                return;
            }

            if (attributeValuePairs == null)
            {
                LogHelper?.LogWarning("Attributes changed are missing");
                return;
            }   

            foreach(var pair in attributeValuePairs)
            {
                // Example: if the last snapshot is {0x10:1} and the new one is {0x10:2, 0x11:0},
                // records are posted for both keys. If the new one is {0x10:1}, nothing is posted.
                if (IsAttributeChangedOrNew(LastSeenBiosTokenValues, pair.Key, pair.Value))
                {
                    // A failed post is logged and the loop moves on. The snapshot is still
                    // replaced at the end, so that value is not posted again unless it changes on
                    // a later call.
                    try
                    {
                        var record = new BiosAttributeEventRecord
                        {
                            Token = pair.Key,
                            Value = pair.Value
                        };

                        AttributeLog.Post(record);
                    }
                    catch (Exception e)
                    {
                        LogHelper?.LogException("Exception caught posting to attribute log", e);
                    }
                }
                else if (LogUnchanged)
                {
                    LogHelper?.LogDebug($"Attribute 0x{pair.Key:x} remained unchanged as 0x{pair.Value:x}");
                }
            }

            if (LogNewlyMissingAttributes && LastSeenBiosTokenValues != null)
            {
                // The query is evaluated lazily while the foreach below runs. It must read the old
                // snapshot, so it has to run before the assignment at the end of the method.
                var missingAttributes = LastSeenBiosTokenValues.Where(item => !attributeValuePairs.ContainsKey(item.Key));
                foreach (var additionalItem in missingAttributes)
                {
                    LogHelper?.LogDebug($"Attribute 0x{additionalItem.Key:x} no longer exists, its last known value was 0x{additionalItem.Value:x}");
                }
            }

            // From here on, the incoming dictionary is the baseline for the next call.
            LastSeenBiosTokenValues = attributeValuePairs;
        }

        public void AttributesChanged(IDictionary<string, IPldmConsolidatedValue> attributeValuePairs)
        {
            if (AttributeLog == null)
            {
                LogHelper?.LogError("Attribute log is missing");
                return;
            }

            if (attributeValuePairs == null)
            {
                LogHelper?.LogWarning("Attributes changed are missing");
                return;
            }

            foreach (var pair in attributeValuePairs)
            {
                if (IsAttributeChangedOrNew(LastSeenPldmAttributeValues, pair.Key, pair.Value))
                {
                    // Validation, and the ArgumentException for any other implementation, happen
                    // outside the try block. If either throws, the exception leaves the method,
                    // the remaining pairs are not processed, and the stored snapshot is not
                    // replaced.
                    if (pair.Value is PldmConsolidatedValue)
                    {
                        (pair.Value as PldmConsolidatedValue).Validate();
                    }
                    else
                    {
                        throw new ArgumentException("PLDM is of type "+ pair.Value.GetType().Name);
                    }
                    try
                    {
                        switch(pair.Value.AttributeType)
                        {
                            case SMBiosTableLib.TorritixCommand.PldmAttributeType.BiosInteger:
                            case SMBiosTableLib.TorritixCommand.PldmAttributeType.BiosIntegerReadOnly:
                                {
                                    LogHelper?.LogDebug($"about to post integer PLDM value {pair.Key}=>{pair.Value.IntegerValue}");
                                    // The attribute name is mapped to a numeric code through
                                    // PldmAttributeNameMap, then cast through uint down to ushort
                                    // to fit the record's token field.
                                    var record = new BiosAttributePldmIntegerRecord
                                    {
                                        Token = (ushort)(uint)PldmAttributeNameMap.CodeForName(pair.Key),
                                        Value = pair.Value.IntegerValue
                                    };

                                    AttributeLog.Post(record);
                                }

                                break;
                            case SMBiosTableLib.TorritixCommand.PldmAttributeType.BiosString:
                            case SMBiosTableLib.TorritixCommand.PldmAttributeType.BiosStringReadOnly:
                                {
                                    LogHelper?.LogDebug("about to post string PLDM value " + pair.Key + "=>" + pair.Value.StringValue);
                                    var record = new BiosAttributePldmStringRecord
                                    {
                                        Token = (ushort)(uint)PldmAttributeNameMap.CodeForName(pair.Key),
                                        Value = pair.Value.StringValue
                                    };

                                    AttributeLog.Post(record);
                                }
                                break;
                            case SMBiosTableLib.TorritixCommand.PldmAttributeType.BiosEnumeration:
                            case SMBiosTableLib.TorritixCommand.PldmAttributeType.BiosEnumerationReadOnly:
                                {
                                    // Aggregate joins the values with commas, so ["A","B","C"]
                                    // becomes "A,B,C". With an empty list, Aggregate without a
                                    // seed throws. The catch below logs that exception and no
                                    // record is posted for the attribute.
                                    LogHelper?.LogDebug("about to post enum PLDM value " + pair.Key + "=>"+ pair.Value.EnumerationValues.Aggregate((left,right)=>left + "," + right));
                                    var record = new BiosAttributePldmEnumRecord
                                    {
                                        Token = (ushort)(uint)PldmAttributeNameMap.CodeForName(pair.Key),
                                        Value = pair.Value.EnumerationValues.Aggregate((left, right) => left + "," + right)
                                    };

                                    AttributeLog.Post(record);
                                }
                                break;
                            // Boot configuration settings and any unlisted types post no record.
                            // They still count as changed, and they are still saved in the
                            // snapshot.
                            case SMBiosTableLib.TorritixCommand.PldmAttributeType.BiosBootConfigSetting:
                            case SMBiosTableLib.TorritixCommand.PldmAttributeType.BiosBootConfigSettingReadOnly:
                                break;
                            default:
                                break;
                        }
                        
                    }
                    catch (Exception e)
                    {
                        LogHelper?.LogException("Exception caught posting to attribute log", e);
                    }
                }
                else if (LogUnchanged)
                {
                    // RelevantValueAsString renders whichever value field matches the attribute
                    // type, so the log shows the value that was compared.
                    LogHelper?.LogDebug("Attribute "+ pair.Key + " remained unchanged as " + pair.Value.RelevantValueAsString());
                }
            }

            if (LogNewlyMissingAttributes && LastSeenPldmAttributeValues != null)
            {
                var missingAttributes = LastSeenPldmAttributeValues.Where(item => !attributeValuePairs.ContainsKey(item.Key));
                foreach (var additionalItem in missingAttributes)
                {
                    LogHelper?.LogDebug("Attribute "+ additionalItem.Key + " no longer exists, its last known value was " + additionalItem.Value.RelevantValueAsString());
                }
            }

            // Only the reference is kept. A PLDM snapshot that later fails validation never
            // reaches this line.
            LastSeenPldmAttributeValues = attributeValuePairs;
        }

        /// <summary>
        /// Indicate whether is it the absense of the attribute or its value that caused our interest in posting the log record
        /// </summary>
        /// <param name="lastState"></param>
        /// <param name="key"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private static bool IsAttributeChangedOrNew(IDictionary<ushort,ushort> lastState, ushort key, ushort newValue)
        {
            // A key is reported when there is no previous snapshot, when the key is absent from
            // it, or when its stored ushort differs from the new value.
            return lastState == null || !lastState.ContainsKey(key) || ! (lastState[key] == newValue);
        }

        private static bool IsAttributeChangedOrNew(IDictionary<string, IPldmConsolidatedValue> lastState, string key, IPldmConsolidatedValue newValue)
        {
            // Values are compared with IPldmConsolidatedValueEqualityComparer rather than by
            // reference. Snapshots built from separate reads therefore count as unchanged when the
            // comparer treats their contents as equal.
            var comparer = new IPldmConsolidatedValueEqualityComparer();
            return lastState == null || !lastState.ContainsKey(key) || !comparer.Equals(lastState[key],newValue);
        }
    }
}
