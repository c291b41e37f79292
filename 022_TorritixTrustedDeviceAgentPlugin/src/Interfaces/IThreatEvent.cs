using AttributeEnums = Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// Interface for a threat event representing a secure event log record of interest
    /// </summary>
    public interface IThreatEvent
    {
        /// <summary>
        /// Gets the event data from the secure event log record
        /// </summary>
        IEventData EventData { get; }

        /// <summary>
        /// Gets the <see cref="AttributeEnums.BIOSGeneratedEventCode"/> for this threat etvent if this attribute will be
        /// evaluated aginst secure event log data.
        /// </summary>
        AttributeEnums.BIOSGeneratedEventCode AttributeCode { get; }

        /// <summary>
        /// Gets the updated attribute value
        /// </summary>
        string UpdatedValue { get; }

        /// <summary>
        /// Method to determine if threat event satisfies a <see cref="IThreatCriterion"/> requirement of a <see cref="IThreatChain"/>
        /// </summary>
        /// <param name="criterion">Criterion to match against</param>
        /// <returns>true if the criterion is satisfied; otherwise false</returns>
        bool MatchesCriterion(IThreatCriterion criterion);
    }
}
