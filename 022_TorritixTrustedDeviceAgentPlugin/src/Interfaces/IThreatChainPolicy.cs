using System.Collections.Generic;
using AttributeEnums = Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// Interface for an object to represent a threat chain policy
    /// </summary>
    public interface IThreatChainPolicy
    {
        /// <summary>
        /// Gets a string representation of the threat attack type
        /// </summary>
        string AttackType { get; }

        /// <summary>
        /// Gets a string that will uniquely identify this attack for policy purposes
        /// </summary>
        string ChainIdentifier { get; }

        /// <summary>
        /// Gets the <see cref="IEnumerable{ThreatCriterion}"/> for this attack, representing the attack pattern
        /// the threat chain will use to match events against
        /// </summary>
        List<ThreatCriterion> ThreatCriteria { get; }

        /// <summary>
        /// Determines if threat event matches any known policy criteria
        /// </summary>
        /// <param name="threatEvent">Threat event to check</param>
        /// <param name="attribStates">Current Attribute values conaining attribute CAC and value</param>
        /// <returns>A <see cref="IThreatCriterion"/> if threat event matches, otherwise null</returns>
        IThreatCriterion ThreatEventMatchesPolicy(IThreatEvent threatEvent, IDictionary<AttributeEnums.BIOSGeneratedEventCode, string> attribStates);

        /// <summary>
        /// Validates fields of the chain policy
        /// </summary>
        /// <returns>true if policy is valid; otherwise.false</returns>
        bool ThreatChainPolicyValidate();
    }
}
