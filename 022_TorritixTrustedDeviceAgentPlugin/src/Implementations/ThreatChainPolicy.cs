namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agent.Plugin.IOA.Interfaces;
    using Common;
    using AttributeEnums = Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
    using Torritix.TrustedDevice.Common;

    /// <summary>
    /// The threat chain policy implementation
    /// </summary>
    /// <seealso cref="IThreatChainPolicy" />
    public class ThreatChainPolicy : IThreatChainPolicy
    {
        /// <summary>
        /// Gets/sets the logger
        /// </summary>
        public ILogHelper LogHelper { get; set; }
        /// <summary>
        /// Gets or sets the type of an attack
        /// </summary>
        /// <value>
        /// The threat type.
        /// </value>
        public string AttackType { get; set; }

        /// <summary>
        /// The unique chain identifier.
        /// </summary>
        public string ChainIdentifier { get; set; }
        /// <summary>
        /// Gets the threat criteria.
        /// </summary>
        /// <value>
        /// List of threat criterion.
        /// </value>
        public List<ThreatCriterion> ThreatCriteria => this.threatCriteria;

        private readonly List<ThreatCriterion> threatCriteria = new List<ThreatCriterion>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatChainPolicy" /> class.
        /// </summary>
        public ThreatChainPolicy()
        {
            // Each policy gets a fresh GUID as its identifier unless one is assigned afterwards.
            this.ChainIdentifier = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatChainPolicy" /> class.
        /// </summary>
        /// <param name="logHelper">The logger</param>
        public ThreatChainPolicy(ILogHelper logHelper) : this()
        {
            this.LogHelper = logHelper;
        }

        /// <summary>
        /// Checks every required attribute state rather than stopping at the first mismatch, so
        /// each failure is logged.
        /// </summary>
        private bool DoRequiredAttributeStatesMatch(IDictionary<AttributeEnums.BIOSGeneratedEventCode, string> attribStates, ThreatCriterion criterion)
        {
            // Without current attribute states, no criterion that has requirements can match.
            if (attribStates == null)
            {
                this.LogHelper?.LogError($"{nameof(this.DoRequiredAttributeStatesMatch)} - Chain {this.ChainIdentifier}: Threat Event ({criterion.AttributeCode} => '{criterion.UpdatedValue}') - Processing failed, current attribute states are unavailable");
                return false;
            }

            var match = true;

            foreach (var reqAttribState in criterion.RequiredAttributeStates)
            {
                if (!attribStates.ContainsKey(reqAttribState.AttributeCode))
                {
                    this.LogHelper?.LogDebug($"{nameof(this.DoRequiredAttributeStatesMatch)} - Chain {this.ChainIdentifier}: Threat Event ({criterion.AttributeCode} => '{criterion.UpdatedValue}') - Current value of {reqAttribState.AttributeCode} could not be evaluated, as the attribute value is missing");
                    match = false;
                }
                else if (attribStates[reqAttribState.AttributeCode] != reqAttribState.CurrentValue)
                {
                    this.LogHelper?.LogDebug($"{nameof(this.DoRequiredAttributeStatesMatch)} - Chain {this.ChainIdentifier}: Threat Event ({criterion.AttributeCode} => '{criterion.UpdatedValue}') - Current value of {reqAttribState.AttributeCode} is '{attribStates[reqAttribState.AttributeCode]}', but must be '{reqAttribState.CurrentValue}'");
                    match = false;
                }
            }

            if (!match)
            {
                this.LogHelper?.LogDebug($"{nameof(this.DoRequiredAttributeStatesMatch)} - Chain {this.ChainIdentifier}: Threat Event ({criterion.AttributeCode} => '{criterion.UpdatedValue}') **** IGNORED (Missing required attribute state) ****");
            }

            return match;
        }

        /// <summary>
        /// Determines whether the threat event matches the policy
        /// </summary>
        /// <param name="threatEvent">The threat event</param>
        /// <param name="attribStates">The current attribute state</param>
        /// <returns><code>ThreatCriterion</code> which matches the event, new ThreatCriterion if no matches are found; <code>null</code> if there is not required attribute for the threat event</returns>
        /// <exception cref="System.ArgumentNullException">threatEvent</exception>
        public IThreatCriterion ThreatEventMatchesPolicy(IThreatEvent threatEvent, IDictionary<AttributeEnums.BIOSGeneratedEventCode, string> attribStates)
        {
            if (threatEvent == null)
            {
                throw new ArgumentNullException(nameof(threatEvent));
            }

            // Criteria are selected by attribute code only; the value and required states are
            // checked below, against the first match only.
            var matchingCriteria = this.ThreatCriteria.Where(x => x.AttributeCode == threatEvent.AttributeCode).ToList();

            if (!matchingCriteria.Any())
            {
                // This event is of no interest
                return null;
            }

            if (matchingCriteria.Count > 1)
            {
                this.LogHelper?.LogWarning($"{nameof(this.ThreatEventMatchesPolicy)} - Chain {this.ChainIdentifier}: Threat Event ({threatEvent.AttributeCode} => '{threatEvent.UpdatedValue}') matched multiple criteria!");
            }

            // Take the first match
            var match = matchingCriteria.First();
            var isMatch = true;

            if (match.RequiredAttributeStates?.Count > 0)
            {
                isMatch = this.DoRequiredAttributeStatesMatch(attribStates, match);
            }

            ThreatCriterion newCriteria = null;
            // the only way to match here is the event validates the UpdatedValue to be what is the policy
            if (isMatch && string.Compare(match.UpdatedValue, threatEvent.UpdatedValue, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // criteria found will always be set, we need to make sure we reset the state
                // we are using the DictionaryKey to get a key to the track that this event matches that criterion
                // and the state - we only reset if the state is different
                newCriteria = match;
                // This sets the shared policy criterion itself, not a copy, so its State holds
                // whatever the last matching event left.
                newCriteria.State = CriterionState.Set;

                // the key needs to be reset just in case it isn't
                newCriteria.UpdateDictionaryKey();
            }
            else
            {
                // create a new criteria for the match
                newCriteria = new ThreatCriterion(threatEvent.AttributeCode, threatEvent.UpdatedValue)
                {
                    DictionaryKey = match.DictionaryKey,
                    State = CriterionState.Unset
                };
            }

            return newCriteria;
        }

        /// <summary>
        /// Validates the current policy to ensure required criteria
        /// </summary>
        /// <returns>true on successful validation; false otherwise</returns>
        public bool ThreatChainPolicyValidate()
        {
            this.LogHelper?.LogDebug(nameof(this.ThreatChainPolicyValidate) + " - (begin)");

            if (string.IsNullOrWhiteSpace(this.ChainIdentifier))
            {
                this.LogHelper?.LogError(nameof(this.ThreatChainPolicyValidate) + " - Invalid chain identifier");
                return false;
            }

            // An empty criteria list fails validation, matching the check in
            // ThreatChain.ApplyPolicy.
            if (this.ThreatCriteria == null || !this.ThreatCriteria.Any())
            {
                this.LogHelper?.LogError(nameof(this.ThreatChainPolicyValidate) + " - Invalid criteria");
                return false;
            }

            this.LogHelper?.LogTrace(nameof(this.ThreatChainPolicyValidate) + " - Validation succeeded");
            this.LogHelper?.LogDebug(nameof(this.ThreatChainPolicyValidate) + " - (end)");

            return true;
        }
    }
}
