using System;
using System.Collections.Generic;
using AttributeEnums = Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Common.Enums;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// Interface implemented by a threat chain and consumed by the detection engine
    /// </summary>
    public interface IThreatChain
    {

        /// <summary>
        /// Gets the chain policy
        /// </summary>
        IThreatChainPolicy Policy { get; }

        /// <summary>
        /// Gets a collection of <see cref="IThreatEvent"/> representing history of all events in instance
        /// of attack
        /// </summary>
        IEnumerable<IThreatEvent> ThreatEventHistory { get; }

        /// <summary>
        /// Gets a dictionary of all criteria met for this threat chain instance along with a bool for each indicating
        /// whether criteria is met
        /// </summary>
        Dictionary<String, Boolean> ThreatCriteriaMet { get; }

        /// <summary>
        /// Gets the number of criteria that have been matched so far, if equal to total criteria attack is detected.
        /// If greater than zero but less than the required partial attack threshold an attack is only partially complete.
        /// </summary>
        int NumberCriteriaMet { get; }

        /// <summary>
        /// Gets the number of criteria required to consider this instance of threat chain.
        /// </summary>
        double PartialAttackThreshold { get; }

        /// <summary>
        /// Gets or sets the last updated timestamp
        /// </summary>
        DateTime LastUpdated { get; set; }

        /// <summary>
        /// Method to apply updated threat chain settings
        /// </summary>
        /// <param name="chainPolicySettings">Policy settings to apply</param>
        /// <returns><see langword="true"/> if policy settings are valid, otherwise <see langword="false"/></returns>
        bool ApplyPolicy(IThreatChainPolicy chainPolicySettings);

        /// <summary>
        /// Method to process incoming <see cref="IThreatEvent"/> to be matched against criteria for this chain
        /// </summary>
        /// <param name="threatEvent">Event to process and match agains criteria</param>
        /// <param name="attribStates">Dictionary of <see cref="AttributeEnums.BIOSGeneratedEventCode"/>, value current attribute states that may be needed to match criteria.</param>
        /// <param name="processSets">Validate against set criteria, typically set unless user only wants to publish on attack resolution</param>
        /// <param name="processResets">Validate against reset criteria, typically set but user may only want to publish attack detection events</param>
        /// <returns><see cref="IThreatStateChange"/> representing change in threat state, or <see langword="null"/> if none
        /// or the state change was redundant</returns>
        IThreatStateChange ProcessThreatEvent(IThreatEvent threatEvent, IDictionary<AttributeEnums.BIOSGeneratedEventCode, string> attribStates, bool processSets, bool processResets);

        /// <summary>
        /// Gets the current state of this threat chain
        /// </summary>
        ThreatState State { get; }
    }
}
