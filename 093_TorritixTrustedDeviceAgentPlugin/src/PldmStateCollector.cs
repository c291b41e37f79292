/*
 * Reads the current values of selected PLDM BIOS attributes into a dictionary keyed by attribute
 * name. GetCurrentState gets every name from the attribute plugin and narrows them to the
 * configured relevant list. It then makes two paced passes: one over every selected name using a
 * WMI EnumerationAttribute query, and one over only the names that the IntegerAttribute query
 * lists. Each read first asks the plugin for the attribute's type and only reads integer,
 * enumeration and string types, storing the value or logging the failure. Two flags kept across
 * calls let the FirstOnly log settings end verbose logging after the first run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Threading;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosAttributes;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture
{
    /// <summary>
    /// Collects the current state of the PLDM BIOS attributes
    /// </summary>
    public class PldmStateCollector : IPldmStateCollector
    {
        /// <summary>
        /// Set once the supported names have been logged, which silences that logging on later
        /// calls under FirstOnly; nothing here clears it again.
        /// </summary>
        private bool LoggedSupportedAttributes;

        /// <summary>
        /// Set only after a run gets through both passes without cancellation, so a cancelled run
        /// leaves per-attribute logging on for the next call under FirstOnly.
        /// </summary>
        private bool LoggedSupportedAttributesAndTypes;

        /// <summary>
        /// Null means every name the plugin reports is read; a non-null list, even an empty one,
        /// limits the read to its names.
        /// </summary>
        private readonly List<PldmSupportedAttribute> RelevantPldmAttributeNames;

        /// <inheritdoc cref="IPldmStateCollector.TimeToWaitBetweenAttributeReads"/>
        public TimeSpan TimeToWaitBetweenAttributeReads { get; set; }

        /// <inheritdoc cref="IPldmStateCollector.SupportedAttributeLogFrequency"/>
        public LogFrequencySetting SupportedAttributeLogFrequency { get; set; }

        /// <inheritdoc cref="IPldmStateCollector.SupportedAttributeAndTypeLogFrequency"/>
        public LogFrequencySetting SupportedAttributeAndTypeLogFrequency { get; set; }

        private IBiosAttributePlugin AttributePlugin { get; }

        private ILogHelper LogHelper { get; }

        /// <summary>
        /// Stores its arguments as given; neither logging flag is set until GetCurrentState runs.
        /// </summary>
        public PldmStateCollector(IBiosAttributePlugin attributePlugin, ILogHelper logHelper, LogFrequencySetting supportedAttributeLogFrequency, LogFrequencySetting supportedAttributeAndTypeLogFrequency, TimeSpan timeToWaitBetweenAttributeReads, List<PldmSupportedAttribute> relevantNames)
        {
            AttributePlugin = attributePlugin;
            TimeToWaitBetweenAttributeReads = timeToWaitBetweenAttributeReads;
            LogHelper = logHelper;
            SupportedAttributeLogFrequency = supportedAttributeLogFrequency;
            SupportedAttributeAndTypeLogFrequency = supportedAttributeAndTypeLogFrequency;
            LoggedSupportedAttributes = false;
            LoggedSupportedAttributesAndTypes = false;
            RelevantPldmAttributeNames = relevantNames;
        }

        /// <summary>
        /// Reads the names in order and pauses after each one, the last included. Cancellation is
        /// checked before each read, and the pause waits on the token's handle so a cancel cuts it
        /// short. For example, three names with a 500 ms pause take at least 1.5 s when nothing is
        /// cancelled.
        /// </summary>
        private void ProcessPldmAttributeNames(ref Dictionary<string, IPldmConsolidatedValue> newState, IWmiHelperWrapper wmiHelper, IEnumerator<ManagementBaseObject> wmiEnumerator, string[] namesToProcess, CancellationToken cancellationToken)
        {
            // we just do this, but we wait some defined time in-between, as some of these query methods are asynchronous, and we don't want to freeze the BIOS
            foreach (string attribName in namesToProcess)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                PerformPldmAttributeProcessing(newState, wmiHelper, wmiEnumerator, attribName);

                // A zero pause skips the wait entirely.
                if (TimeToWaitBetweenAttributeReads != TimeSpan.Zero)
                {
                    cancellationToken.WaitHandle.WaitOne(TimeToWaitBetweenAttributeReads);
                }
            }
        }

        /// <summary>
        /// A failed type lookup leaves the type null, which matches none of the three readable
        /// types, so with type logging on such a name logs both the unknown-type and the
        /// unimportant-type message. Names that are not read get no dictionary entry.
        /// </summary>
        private void PerformPldmAttributeProcessing(Dictionary<string, IPldmConsolidatedValue> newState, IWmiHelperWrapper wmiHelper, IEnumerator<ManagementBaseObject> wmiEnumerator, string attribName)
        {
            // determine the attribute type
            PldmAttributeType? attribType;
            try
            {
                attribType = AttributePlugin.GetPldmAttributeType(attribName).RemoveReadOnly();
            }
            catch (BiosGetAttributeValueException)
            {
                // just skip it forever
                attribType = null;
                if (ProcessAttributeAndType())
                {
                    LogHelper?.LogVerbose($"Skipping read of '{attribName}' due to unknown type");
                }
            }

            // read if the type is supported, here
            if (attribType == PldmAttributeType.BiosInteger ||
                attribType == PldmAttributeType.BiosEnumeration ||
                attribType == PldmAttributeType.BiosString)
            {
                ProcessSupportedPldmAttributeType(newState, wmiHelper, wmiEnumerator, attribName, attribType);
            }
            else if (ProcessAttributeAndType())
            {
                // just skip it forever
                LogHelper?.LogVerbose($"Skipped reading attribute '{attribName}' due to unimportant type {attribType}");
            }
        }

        /// <summary>
        /// Both exception paths are swallowed, so a failing attribute only lacks an entry and the
        /// caller's loop goes on. Read failures log at debug with the exception's code, or
        /// "unknown" when it has none. The indexer assignment replaces any entry an earlier pass
        /// wrote.
        /// </summary>
        private void ProcessSupportedPldmAttributeType(Dictionary<string, IPldmConsolidatedValue> newState, IWmiHelperWrapper wmiHelper, IEnumerator<ManagementBaseObject> wmiEnumerator, string attribName, PldmAttributeType? attribType)
        {
            try
            {
                // add, or update, the value in the state
                newState[attribName] = AttributePlugin.GetPldmAttributeValue(wmiHelper, wmiEnumerator, attribName);
                if (ProcessAttributeAndType())
                {
                    LogHelper?.LogVerbose($"Read attribute '{attribName}' with type {attribType}");
                }
            }
            catch (BiosGetAttributeValueException bex)
            {
                LogHelper?.LogDebug(@$"Encountered read failure for attribute {attribName}, error code was {(bex.Code?.ToString(CultureInfo.InvariantCulture) ?? "unknown")}");
            }
            catch (Exception err)
            {
                LogHelper?.LogException(@$"Encountered exception for attribute {attribName}", err);
            }
        }

        /// <inheritdoc cref="IPldmStateCollector.GetCurrentState(BiosEventCapturePlugin,CancellationToken)"/>
        public IDictionary<string, IPldmConsolidatedValue> GetCurrentState(BiosEventCapturePlugin plugin, CancellationToken cancellationToken)
        {
            // make sure the user knows it's still running
            plugin?.PrimaryAction.ReportStatus(PrimaryActionStatusType.Running, "Reading PLDM Attributes", null, true);
            // Every exit path returns this dictionary, holding whatever was read before that exit.
            var newState = new Dictionary<string, IPldmConsolidatedValue>();

            // bail out if cancelled
            var allPldmNames = AttributePlugin.GetPldmAttributeNames(cancellationToken);
            // A cancel seen after the name query returns the state while it is still empty.
            if (cancellationToken.IsCancellationRequested)
            {
                LogHelper?.LogVerbose("Cancelled PLDM name query");
                return newState;
            }

            // process the pldm attribute names, if needed
            var pldmAttributeNames = (RelevantPldmAttributeNames != null ?
                RelevantPldmAttributeNames.Select(x => x.Name).Intersect(allPldmNames) :
                allPldmNames).ToArray();
            // Intersect keeps the order of the relevant list and drops duplicates, so relevant [A,
            // B, A] against plugin names [B, C, A] gives [A, B]. An empty result returns before
            // the second status report.
            if (!pldmAttributeNames.Any())
            {
                return newState;
            }

            // make sure the user knows it's still running
            plugin?.PrimaryAction.ReportStatus(PrimaryActionStatusType.Running, "Processing PLDM Attributes", null, true);
            // Lists the selected names on each call under AlwaysLog, or only on the first call
            // under FirstOnly.
            if (ProcessAttribute())
            {
                foreach (var name in pldmAttributeNames)
                {
                    LogHelper?.LogVerbose($"Supported PLDM Attribute found: {name}");
                }
                LoggedSupportedAttributes = true;
            }

            // bail out if cancelled
            if (cancellationToken.IsCancellationRequested)
            {
                LogHelper?.LogVerbose("Cancelled PLDM name processing");
                return newState;
            }

            // for enumerations, we just do this once
            using (var enumerationWmiHelper = new WmiHelperWrapper(null, null, @"."))
            {
                // The enumerator is null when the query finds no objects, and it is passed on
                // anyway. This pass offers every selected name, not only enumerations, and the
                // type check inside decides which ones are read.
                using (var wmiEnumerator = enumerationWmiHelper.ConnectAndQueryObjects("root\\dcim\\sysman\\biosattributes", "EnumerationAttribute", false) > 0 ? enumerationWmiHelper.Collection?.GetEnumerator() : null)
                {
                    // we just do this, but we wait some defined time in-between, as some of these query methods are asynchronous,
                    // and we don't want to freeze the BIOS
                    ProcessPldmAttributeNames(ref newState, enumerationWmiHelper, wmiEnumerator, pldmAttributeNames, cancellationToken);
                }
            }

            // bail out if cancelled
            if (cancellationToken.IsCancellationRequested)
            {
                LogHelper?.LogVerbose("Cancelled PLDM string enumeration");
                return newState;
            }

            // for integers, only process the names reported as integer attributes
            using (var integerWmiHelper = new WmiHelperWrapper(null, null, @"."))
            {
                // Unlike the first pass, this one narrows the names to those whose AttributeName
                // appears among the IntegerAttribute objects.
                using (IEnumerator<ManagementBaseObject> wmiEnumerator = integerWmiHelper.ConnectAndQueryObjects("root\\dcim\\sysman\\biosattributes", "IntegerAttribute", false) > 0 ? integerWmiHelper.Collection?.GetEnumerator() : null)
                {
                    List<string> integerNames = new List<string>();
                    // With no query results the list stays empty, so bothNames is empty and no
                    // integer reads happen.
                    if (wmiEnumerator != null)
                    {
                        // Reset starts the walk at the first object; after the walk, the same
                        // enumerator is handed to the reads.
                        wmiEnumerator.Reset();
                        while (wmiEnumerator.MoveNext())
                        {
                            integerNames.Add(integerWmiHelper.GetProp(wmiEnumerator.Current, "AttributeName"));
                        }
                    }
                    var bothNames = pldmAttributeNames.Intersect(integerNames).ToArray();

                    // we just do this, but we wait some defined time in-between, as some of these query methods are asynchronous, and we don't want to freeze the BIOS
                    ProcessPldmAttributeNames(ref newState, integerWmiHelper, wmiEnumerator, bothNames, cancellationToken);
                }
            }

            // bail out if cancelled
            if (cancellationToken.IsCancellationRequested)
            {
                LogHelper?.LogVerbose("Cancelled PLDM integer enumeration");
                return newState;
            }

            // Reached only when neither pass was cancelled, so FirstOnly type logging stays on
            // until one run gets this far.
            LoggedSupportedAttributesAndTypes = true;

            // Failed, skipped and unread names leave no entry, and keys come only from the
            // distinct selected names, so equal counts mean every selected name was stored.
            if (newState.Count == pldmAttributeNames.Length)
            {
                LogHelper?.LogVerbose("Completed reading of all PLDM attributes");
            }

            return newState;
        }

        /// <summary>
        /// True under AlwaysLog, or under FirstOnly until LoggedSupportedAttributes is set; any
        /// other setting returns false.
        /// </summary>
        private bool ProcessAttribute()
        {
            return (SupportedAttributeLogFrequency == LogFrequencySetting.AlwaysLog) ||
                   ((SupportedAttributeLogFrequency == LogFrequencySetting.FirstOnly) && !LoggedSupportedAttributes);
        }

        /// <summary>
        /// Same rule as ProcessAttribute, based on the type log setting and
        /// LoggedSupportedAttributesAndTypes; it gates the per-attribute verbose messages.
        /// </summary>
        private bool ProcessAttributeAndType()
        {
            return (SupportedAttributeAndTypeLogFrequency == LogFrequencySetting.AlwaysLog) ||
                   ((SupportedAttributeAndTypeLogFrequency == LogFrequencySetting.FirstOnly) && !LoggedSupportedAttributesAndTypes);
        }
    }
}
