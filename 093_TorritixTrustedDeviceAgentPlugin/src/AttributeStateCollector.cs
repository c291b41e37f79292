using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Torritix.TrustedDevice.Agent.Plugin.BiosAttributes;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture
{
    /// <summary>
    /// Class that implements IAtributeStateCollector
    /// This class uses an IBiosAttributePlugin to read the state of the attributes exposed by the BIOS
    /// If an exception occurs while reading an attribute, it will log the exception and continue on to the next attribute
    /// </summary>
    public class AttributeStateCollector : IAttributeStateCollector
    {
        /// <summary>
        /// This flag is set after the first time supported tokens are listed, so the First
        /// frequency setting logs the list only once per instance.
        /// </summary>
        private bool LoggedSupportedAttributes;

        /// <summary>
        /// Time to wait in between reads of each BIOS attribute
        /// </summary>
        public TimeSpan TimeToWaitBetweenAttributeReads { get; set; }
        public LogFrequencySetting SupportedAttributeLogFrequency { get; set; }

        /// <summary>
        /// Attribute plugin used to get the BIOS attributes supported and their state
        /// </summary>
        private IBiosAttributePlugin AttributePlugin { get; }
        private ILogHelper LogHelper { get; }

        public AttributeStateCollector(IBiosAttributePlugin attributePlugin, ILogHelper logHelper, LogFrequencySetting supportedAttributeLogFrequency, TimeSpan timeToWaitBetweenAttributeReads)
        {
            AttributePlugin = attributePlugin;
            TimeToWaitBetweenAttributeReads = timeToWaitBetweenAttributeReads;
            LogHelper = logHelper;
            SupportedAttributeLogFrequency = supportedAttributeLogFrequency;
            LoggedSupportedAttributes = false;
        }

        /// <summary>
        /// Return the capture state of BIOS attributes as a ushort to ushort mapping
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <exception cref="BvpFeatureNotSupported"></exception>
        /// <exception cref="BiosGetAttributeValueException"></exception>
        public IDictionary<ushort, ushort> GetCurrentState(BiosEventCapturePlugin plugin, CancellationToken cancellationToken)
        {
            plugin?.PrimaryAction.ReportStatus(PrimaryActionStatusType.InProgress,
                "Reading BIOS Attributes", null, true);
            var supportedTokens = AttributePlugin.GetSupportedTokens().ToArray();

            if (supportedTokens.Any())
            {
                // The supported-token list is logged on every call under ReoccurringDaily, and
                // only on the first call under First.
                if (ProcessAttributes())
                {
                    foreach (var token in supportedTokens)
                    {
                        LogHelper?.LogVerbose($"Supported BIOS Attribute found: 0x{token.Token:x}");
                    }

                    LoggedSupportedAttributes = true;
                }

                var newState = new Dictionary<ushort, ushort>();
                ProcessBiosAttributes(supportedTokens, newState, plugin, cancellationToken);

                // Cancellation is checked after each phase so that a cancel during the reads
                // discards the whole snapshot, including the special tokens.
                if (cancellationToken.IsCancellationRequested)
                {
                    // If we were cancelled, we don't want to post partial values
                    newState = null;
                }
                else
                {
                    ProcessActiveBootList(newState, plugin);
                }
                
                // This check catches a cancel that arrives while the boot list is being read.
                if (cancellationToken.IsCancellationRequested)
                {
                    // If we were cancelled, we don't want to post partial values
                    newState = null;
                }
                else
                {
                    ProcessAdminPasswordState(newState);
                }

                if (newState != null)
                {
                    LogHelper?.LogVerbose("Completed reading of all attributes");
                    return newState;
                }
            }

            return null;
        }

        private bool ProcessAttributes()
        {
            return SupportedAttributeLogFrequency == LogFrequencySetting.ReoccurringDaily ||
                   (SupportedAttributeLogFrequency == LogFrequencySetting.First && !LoggedSupportedAttributes);
        }

        /// <summary>
        /// A token whose read fails is left out of newState. The change handler then treats it as
        /// missing, not as changed.
        /// </summary>
        private void ProcessBiosAttributes(IAttributeTokenHandle[] supportedTokens, Dictionary<ushort, ushort> newState, BiosEventCapturePlugin plugin, CancellationToken cancellationToken)
        {
            int i=0;
            int totalCount=supportedTokens.Length;
            // Read the state of each supported attribute and store it into a dictionary
            foreach (var token in supportedTokens)
            {
               
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                try
                {
                    // Because i is incremented here, i counts tokens starting at 1, so the status
                    // shows 10, 20 and so on. A cancel breaks out before the increment happens.
                    if (++i % 10 == 0)    // every 10 reads, update visible status
                    {
                        plugin?.PrimaryAction.ReportStatus(PrimaryActionStatusType.InProgress, $"Processing BIOS Attribute {i} out of {totalCount}",
                            null, true);
                    }

                    // The bit value per IAttributeValue specs is either 1 if true, or 0 if false
                    // The Torritix specs for each attribute when spcified as a Boolean lists Enabled and Disabled as the possible values
                    // What we want is the numeric value associated with the attribute, so instead of mapping Enabled => 1, Disabled => 0, 
                    // I needed to go in the opposite direction
                    newState[token.Token] = AttributePlugin.GetValue(token).Value.GetOrTransform(
                        boolVal => (ushort)(boolVal ? 1 : 0));
                }
                catch (BiosGetAttributeValueException e)
                {
                    LogHelper?.LogDebug(
                        $"Encountered read failure for token 0x{token.Token:x}, error code was {(e.Code?.ToString(CultureInfo.InvariantCulture) ?? "unknown")}");
                }
                catch (Exception e)
                {
                    LogHelper?.LogException(
                        $"Encountered exception for token 0x{token.Token:x}", e);
                }

                if (TimeToWaitBetweenAttributeReads != TimeSpan.Zero)
                {
                    // Waiting on the cancellation handle ends the pause as soon as cancel is
                    // requested, instead of sleeping the full interval.
                    cancellationToken.WaitHandle.WaitOne(TimeToWaitBetweenAttributeReads);
                }
            }

        }

        private void ProcessActiveBootList(Dictionary<ushort, ushort> newState, BiosEventCapturePlugin plugin)
        {

            plugin?.PrimaryAction.ReportStatus(PrimaryActionStatusType.InProgress, "Processing remainder of BIOS Attributes",
                null, true);

            // This value is not a token from the supported list. It is read through CustomToken
            // and stored in the same map, so it is tracked like any other attribute.
            const ushort TOKEN = 0xEFF0;

            try
            {
                newState[TOKEN] = AttributePlugin.GetValue(
                        (CustomToken)TOKEN).Value.GetOrTransform(
                    boolVal => (ushort)(boolVal ? 1 : 0));
            }
            catch (BiosGetAttributeValueException e)
            {
                if (e.Code.HasValue)
                {
                    LogHelper?.LogDebug(
                        $"Encountered read failure for token 0x{TOKEN:x}, error code was {e.Code}");
                }
                else
                {
                    LogHelper?.LogDebug($"Encountered read failure for token 0x{TOKEN:x}, error code was unknown");
                }
            }
            catch (Exception e)
            {
                LogHelper?.LogException(
                    $"Encountered exception for token 0x{TOKEN:x}", e);
            }
        }

        private void ProcessAdminPasswordState(Dictionary<ushort, ushort> newState)
        {
            // This works like the active boot list entry. A failed read is only logged and leaves
            // the key out of the snapshot.
            const ushort TOKEN = 0xEFF1;

            try
            {
                newState[TOKEN] = AttributePlugin.GetValue(
                    (CustomToken)TOKEN).Value.GetOrTransform(
                    boolVal => (ushort)(boolVal ? 1 : 0));
            }
            catch (BiosGetAttributeValueException e)
            {
                    LogHelper?.LogDebug(
                        $"Encountered read failure for token 0x{TOKEN:x}, error code was {(e.Code?.ToString(CultureInfo.InvariantCulture) ?? "unknown")}");
            }
            catch (Exception e)
            {
                    LogHelper?.LogException(
                        $"Encountered exception for token 0x{TOKEN:x}", e);
            }

        }
    }
}
