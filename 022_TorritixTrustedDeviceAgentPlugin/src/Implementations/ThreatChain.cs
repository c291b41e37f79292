/*
 * Tracks one attack chain by marking each policy criterion as met or not met as BIOS
 * attribute-change events arrive. The number of met criteria decides whether the chain is Clear,
 * Suspicious or Alert. ApplyPolicy must succeed first: it seeds the criterion-key lookup with
 * false, and until then ProcessThreatEvent returns null. For each event, the policy returns either
 * the matching criterion in Set state or an Unset criterion with the same key. The chain then
 * flips that key's flag, adjusts the count, appends the event to its history and moves LastUpdated
 * forward. A state change object is returned only when the newly computed state differs from the
 * stored one.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    using Agent.Plugin.IOA.Interfaces;
    using AttributeEnums = Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.Enums;
    using Sel.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Threat chain implementation
    /// </summary>
    /// <seealso cref="IThreatChain" />
    public class ThreatChain : IThreatChain
    {
        /// <summary>
        /// Optional logger; every call goes through ?. so a null logger only disables logging.
        /// </summary>
        private readonly ILogHelper LogHelper;
        /// <summary>
        /// Becomes true only when the applied policy has three or more criteria, and gates the
        /// Suspicious state.
        /// </summary>
        private bool _partialAttacksPossible;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatChain" /> class.
        /// </summary>
        /// <param name="logHelper">The logger</param>
        public ThreatChain(ILogHelper logHelper)
        {
            this.LogHelper = logHelper;
            this._partialAttacksPossible = false;
            // Created as a List so ProcessThreatEvent can cast it back to add and clear entries.
            this.ThreatEventHistory = new List<IThreatEvent>();
            this.ThreatCriteriaMet = new Dictionary<string, bool>();
            // Kept equal to the number of true values in ThreatCriteriaMet by the paired increment
            // and decrement below.
            this.NumberCriteriaMet = 0;
            // Compared with a strict greater-than, so exactly half the criteria met does not count
            // as a partial attack.
            this.PartialAttackThreshold = .50; // currently 50% is the threshold
        }

        /// <summary>
        /// Gets the policy.
        /// </summary>
        /// <value>
        /// The policy.
        /// </value>
        public IThreatChainPolicy Policy { get; private set; }

        /// <summary>
        /// Gets the history of threat events
        /// </summary>
        public IEnumerable<IThreatEvent> ThreatEventHistory { get; }
        /// <summary>
        /// Gets the optimized look up of Criteria vs if the Criteria has been met.
        /// </summary>
        public Dictionary<string, bool> ThreatCriteriaMet { get; }

        /// <summary>
        /// Gets the number criteria met.
        /// </summary>
        public int NumberCriteriaMet { get; private set; }

        /// <summary>
        /// Gets the partial attack threshold.
        /// </summary>
        /// <value>
        /// The partial attack is between 0 and 1 with 1 = 100%
        /// </value>
        public double PartialAttackThreshold { get; }

        /// <summary>
        /// Gets/sets last time the threat chain was updated
        /// </summary>
        public DateTime LastUpdated { get; set; }
        /// <summary>
        /// Gets state of the chain
        /// </summary>
        public ThreatState State { get; private set; }

        /// <summary>
        /// Applies a chain policy
        /// </summary>
        /// <param name="chainPolicySettings">The policy settings</param>
        /// <returns><code>true</code> on successful policy application; <code>false</code> otherwise</returns>
        public bool ApplyPolicy(IThreatChainPolicy chainPolicySettings)
        {
            this.LogHelper?.LogDebug(nameof(this.ApplyPolicy) + " - (begin)");

            // A policy can be applied only once per chain; a second call returns false and keeps
            // the first policy.
            if (this.Policy != null || chainPolicySettings == null)
            {
                this.LogHelper?.LogError(nameof(this.ApplyPolicy) + " - Policy settings are missing");
                return false;
            }

            if (chainPolicySettings.ThreatCriteria == null || !chainPolicySettings.ThreatCriteria.Any())
            {
                this.LogHelper?.LogError(nameof(this.ApplyPolicy) + " - Criteria are missing");
                return false;
            }

            this.Policy = chainPolicySettings;
            foreach (var criteria in this.Policy.ThreatCriteria)
            {
                // Recomputes the key from the criterion's current fields so it equals the keys the
                // policy hands back later. Criteria with identical keys share one dictionary
                // entry.
                criteria.UpdateDictionaryKey();
                this.ThreatCriteriaMet[criteria.DictionaryKey] = false;
            }

            this.LogHelper?.LogTrace($"{nameof(this.ApplyPolicy)} - {this.Policy.ChainIdentifier}: Criteria Count {this.Policy.ThreatCriteria.Count}");

            // Example: with 3 criteria, 2 met gives 0.67, which is above the threshold; with 2
            // criteria, 1 met gives exactly 0.5, which would never pass.
            if (this.Policy.ThreatCriteria.Count >= 3)
            {
                this._partialAttacksPossible = true;
                this.LogHelper?.LogTrace(nameof(this.ApplyPolicy) + " - " + this.Policy.ChainIdentifier + ": Partial attacks possible");
            }
            else
            {
                this.LogHelper?.LogTrace(nameof(this.ApplyPolicy) + " - " + this.Policy.ChainIdentifier + ": Partial attacks not possible");
            }

            this.LogHelper?.LogTrace(nameof(this.ApplyPolicy) + " - " + this.Policy.ChainIdentifier + ": Policy application succeeded");
            this.LogHelper?.LogDebug(nameof(this.ApplyPolicy) + " - (end)");

            return true;
        }

        /// <summary>
        /// Processes the Threat Event
        /// </summary>
        /// <param name="threatEvent">The threat event.</param>
        /// <param name="attribStates">The current state of the attribute values</param>
        /// <param name="processSets">The process sets.</param>
        /// <param name="processResets">The process resets.</param>
        /// <returns>
        /// IThreatStateChange on state change; <code>null</code> otherwise
        /// </returns>
        public IThreatStateChange ProcessThreatEvent(IThreatEvent threatEvent, IDictionary<AttributeEnums.BIOSGeneratedEventCode, string> attribStates, bool processSets, bool processResets)
        {
            // Policy stays null until ApplyPolicy succeeds, so events arriving earlier are
            // dropped.
            if (this.Policy == null || threatEvent == null)
            {
                this.LogHelper?.LogError(nameof(this.ProcessThreatEvent) + " - Policy settings are missing");
                return null;
            }

            // Null means no criterion watches this attribute code. Otherwise the result is Set
            // when the event carries the policy's value, and Unset with the same key when it
            // carries any other value.
            var newCriteria = this.Policy.ThreatEventMatchesPolicy(threatEvent, attribStates);
            if (newCriteria == null)
            {
                return null;
            }

            var key = newCriteria.DictionaryKey;
            // When processSets is false, a Set result skips this block and falls through to the
            // state computation with nothing changed.
            if (processSets && newCriteria.State == Common.CriterionState.Set)
            {
                // A repeated set for an already-met criterion, or a key missing from the lookup,
                // returns null, so the count is never incremented twice for one key.
                if (this.ThreatCriteriaMet.ContainsKey(key) && !this.ThreatCriteriaMet[key])
                {
                    this.LogHelper?.LogInfo($"{nameof(this.ProcessThreatEvent)} - {this.Policy.ChainIdentifier}: Criteria {key} has been set");

                    this.ThreatCriteriaMet[key] = true;

                    this.NumberCriteriaMet++;

                    ((List<IThreatEvent>)this.ThreatEventHistory).Add(threatEvent);

                    // LastUpdated only moves forward; an event with an older timestamp leaves it
                    // unchanged.
                    if (threatEvent.EventData.Timestamp > this.LastUpdated)
                    {
                        this.LastUpdated = threatEvent.EventData.Timestamp;
                    }
                }
                else
                {
                    return null;
                }
            }


            if (processResets && newCriteria.State == Common.CriterionState.Unset)
            {
                // A reset is honoured only for a criterion that is currently met, which keeps
                // NumberCriteriaMet from going below zero.
                if (this.ThreatCriteriaMet.ContainsKey(key) && this.ThreatCriteriaMet[key])
                {
                    this.LogHelper?.LogInfo($"{nameof(this.ProcessThreatEvent)} - {this.Policy.ChainIdentifier}: Criteria {key} has been reset");

                    this.ThreatCriteriaMet[key] = false;

                    this.NumberCriteriaMet--;

                    ((List<IThreatEvent>)this.ThreatEventHistory).Add(threatEvent);

                    if (threatEvent.EventData.Timestamp > this.LastUpdated)
                    {
                        this.LastUpdated = threatEvent.EventData.Timestamp;
                    }
                }
                else
                {
                    return null;
                }
            }

            var threatState = ThreatState.Clear;
            // The ratio divides by the length of the policy list, while the Alert test below
            // compares against the size of the dictionary.
            var ratio = (double)this.NumberCriteriaMet / (double)this.Policy.ThreatCriteria.Count;
            // Alert requires every distinct criterion key to be met, for example 4 of 4.
            if (this.NumberCriteriaMet == this.ThreatCriteriaMet.Count)
            {
                threatState = ThreatState.Alert;
            }
            else if (this._partialAttacksPossible && ratio > this.PartialAttackThreshold)
            {
                // For example, 3 of 4 met gives 0.75, above 0.5, so the state is Suspicious; 2 of
                // 4 gives 0.5 and stays Clear.
                threatState = ThreatState.Suspicious;
            }

            ThreatStateChange returnedStateChange = null;
            // A change object is built only on a transition; staying in the same state returns
            // null even when the count or history changed.
            if (this.State != threatState)
            {
                this.LogHelper?.LogInfo($"{nameof(this.ProcessThreatEvent)} - {this.Policy.ChainIdentifier}: State has changed from {this.State} to {threatState}");

                // The change carries the attack type, chain identifier, previous and new states,
                // and the event data selected from the history.
                returnedStateChange = new ThreatStateChange(this.Policy.AttackType, this.Policy.ChainIdentifier, this.State, threatState,
                    this.ThreatEventHistory.Select(x => x.EventData));

                this.State = threatState;
            }

            // Once every met criterion has been reset, the chain starts over with an empty
            // history; this check runs after the change object is built.
            if (this.NumberCriteriaMet == 0 && this.ThreatEventHistory.Any())
            {
                this.LogHelper?.LogInfo(nameof(this.ProcessThreatEvent) + " - " + this.Policy.ChainIdentifier + ": Clearing history, since chain has been reset");

                ((List<IThreatEvent>)this.ThreatEventHistory).Clear();
            }

            return returnedStateChange;
        }
    }
}
