/*
 * Turns a batch of threat state changes into Windows Application event log entries.
 * ProcessThreatStateChanges first converts the batch to concrete ThreatStateChange objects. For
 * each change it then picks an entry type and event ID from the current state, builds the message
 * through BuildAttackString, logs it and writes it. BuildAttackString takes a heading from
 * BuildAttackStringPhase1, which depends on both the previous and current state, and for tripped
 * or reduced changes appends one line per constituent event. A failure while writing one entry is
 * logged and does not stop the remaining changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Data.Enums;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    public class EventLogThreatStateChangeProcessor : IThreatStateChangeProcessor
    {
        #region Fields

        private readonly ILogHelper _logHelper;

        private readonly IWindowsEventLogger _windowsEventLogger;

        #endregion

        #region Constructors, Destructors

        /// <param name="logHelper">Logging interface</param>
        public EventLogThreatStateChangeProcessor(ILogHelper logHelper, IWindowsEventLogger windowsEventLogger)
        {
            // Both dependencies are required, and a null argument throws at construction, so later
            // calls use them without null checks.
            _logHelper = logHelper ?? throw new System.ArgumentNullException(nameof(logHelper));
            _windowsEventLogger = windowsEventLogger ?? throw new System.ArgumentNullException(nameof(windowsEventLogger));
        }

        #endregion
        #region IThreatStateChangeProcessor Methods

        /// <summary>
        ///     Process threat state change notifications.
        /// </summary>
        /// <param name="threatStateChanges">Collection of changes</param>
        public void ProcessThreatStateChanges(IEnumerable<IThreatStateChange> threatStateChanges)
        {
            _logHelper.LogDebug("ProcessThreatStateChanges - (begin)");

            var convertedChanges = new List<ThreatStateChange>();
            _logHelper.LogTrace("ProcessThreatStateChanges - Preparing events...");
            try
            {
                // The cast and ToList run to completion before AddRange. So a null batch, or a
                // single element that is not a ThreatStateChange, throws; the catch logs it and no
                // change from the batch is written.
                convertedChanges.AddRange(threatStateChanges.ToList().Cast<ThreatStateChange>().ToList());
            }
            catch (System.Exception ex)
            {
                _logHelper.LogException("ProcessThreatStateChanges - Translation of provided events failed", ex);
            }

            foreach (ThreatStateChange threatStateChange in convertedChanges)
            {
                // These defaults cover every state other than Tripped and Reduced, so such a
                // change is written as an informational cleared event.
                var eventLogEntryType = EventLogEntryType.Information;
                var eventId = EventId.IndicatorOfAttackCleared;
                var attackString = BuildAttackString(threatStateChange);

                if (threatStateChange.CurrentState == ThreatState.Tripped)
                {
                    eventLogEntryType = EventLogEntryType.Error;
                    eventId = EventId.IndicatorOfAttackTripped;
                }
                else if (threatStateChange.CurrentState == ThreatState.Reduced)
                {
                    eventLogEntryType = EventLogEntryType.Warning;
                    eventId = EventId.IndicatorOfAttackReduced;
                }

                _logHelper.LogInfo($"{nameof(ProcessThreatStateChanges)} - Writing Event: " +
                    $"Chain {threatStateChange.ChainIdentifier}, " +
                    $"category ID {CategoryId.IoA}, " +
                    $"event ID {eventId}, " +
                    $"event type {eventLogEntryType}, " +
                    $"message {attackString}");

                try
                {
                    // The message built above is the only insertion argument; a write failure is
                    // logged and the loop moves on to the next change.
                    _windowsEventLogger.WriteEventLog(EventLogSource.Application, eventId, _logHelper, null, new object[] { attackString });
                }
                catch (System.Exception ex)
                {
                    _logHelper.LogException("ProcessThreatStateChanges - EventLog Write operation failed", ex);
                }
            }

            _logHelper.LogDebug("ProcessThreatStateChanges - (end)");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Picks the heading from the pair of previous and current states. For example, Reduced to
        /// Tripped gives the escalated text, while a pair with no case, such as Tripped to Tripped,
        /// leaves the empty string.
        /// </summary>
        private static string BuildAttackStringPhase1(ThreatStateChange threatStateChange)
        {
            var attackString = string.Empty;

            if (threatStateChange.CurrentState == ThreatState.Tripped)
            {
                switch (threatStateChange.PreviousState)
                {
                    case ThreatState.Open:
                        attackString = "An Indicator of Attack was detected " +
                                       $"(Category: {threatStateChange.AttackType}) " +
                                       "based on the following events:";
                        break;
                    case ThreatState.Reduced:
                        attackString = "A partial Indicator of Attack has escalated " +
                                       $"(Category: {threatStateChange.AttackType}) " +
                                       "based on the following events:";
                        break;
                }
            }
            else if (threatStateChange.CurrentState == ThreatState.Reduced)
            {
                switch (threatStateChange.PreviousState)
                {
                    case ThreatState.Open:
                        attackString = "A partial Indicator of Attack was detected " +
                                       $"(Category: {threatStateChange.AttackType}) " +
                                       "based on the following events:";
                        break;
                    case ThreatState.Tripped:
                        attackString = "An Indicator of Attack has been reduced " +
                                       $"(Category: {threatStateChange.AttackType}) " +
                                       "based on the following events:";
                        break;
                }
            }
            else // No longer an attack or threat
            {
                // Headings in this branch end with a period and have no event list, since
                // BuildAttackString appends events only for Tripped and Reduced.
                switch (threatStateChange.PreviousState)
                {
                    case ThreatState.Reduced:
                        attackString = "A partial Indicator of Attack has been cleared " +
                                       $"(Category: {threatStateChange.AttackType}).";
                        break;
                    case ThreatState.Tripped:
                        attackString = "An Indicator of Attack has been cleared " +
                                       $"(Category: {threatStateChange.AttackType}).";
                        break;
                }
            }

            return attackString;
        }

        private string BuildAttackString(ThreatStateChange threatStateChange)
        {
            string attackString = BuildAttackStringPhase1(threatStateChange);

            // Only tripped and reduced changes list their events, each on its own line after a
            // line break that follows the heading.
            if (threatStateChange.CurrentState == ThreatState.Tripped || threatStateChange.CurrentState == ThreatState.Reduced)
            {
                //  Append the constituent events.
                attackString += Environment.NewLine;
                foreach (IEventData ev in threatStateChange.Events)
                {
                    // A null event, or one without data, still adds an empty line, so it keeps a
                    // place in the list even though it has no text.
                    if (ev != null && ev.Data != null)
                    {
                        try
                        {
                            ThreatEvent threadEvent = new ThreatEvent(ev);
                            // Builds the time as month/day/year hour:minute:second with only
                            // minutes and seconds zero-padded, so 9 hours 5 minutes 3 seconds
                            // reads 9:05:03.
                            var createdOn = $"{ev.Timestamp.Month}/{ev.Timestamp.Day}/{ev.Timestamp.Year} " +
                                $"{ev.Timestamp.Hour}:{ev.Timestamp.Minute:D2}:{ev.Timestamp.Second:D2}";
                            // Each line starts with a tab, followed by the attribute code and
                            // updated value read from the ThreatEvent and then the time.
                            var eventString = $"\t{threadEvent.AttributeCode} {threadEvent.UpdatedValue}, {createdOn}";

                            attackString += eventString;
                            attackString += Environment.NewLine;
                        }
                        catch (Exception)
                        {
                            // When constructing the ThreatEvent throws, that event is left out of
                            // the message and only noted at info level.
                            _logHelper.LogInfo("Threat record is not a BIOS Event Record: " + ev?.GetType()?.Name);
                        }
                    }
                    else
                    {
                        attackString += Environment.NewLine;
                    }
                }
            }
            return attackString;
        }

        #endregion
    }
}
