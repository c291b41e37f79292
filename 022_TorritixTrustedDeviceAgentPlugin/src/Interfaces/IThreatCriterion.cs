using AttributeEnums = Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Common;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// Interface for object representing a threat event and possibly a current attribute setting to be evaluated in attack pattern
    /// </summary>
    public interface IThreatCriterion
    {
        /// <summary>
        /// Gets the <see cref="AttributeEnums.BIOSGeneratedEventCode"/> for this criterion
        /// </summary>
        AttributeEnums.BIOSGeneratedEventCode AttributeCode { get; }

        /// <summary>
        /// Gets the updated attribute value for this criterion
        /// </summary>
        string UpdatedValue { get; }

        /// <summary>
        /// Gets or sets the <see cref="CriterionState"/> state of this criterion
        /// </summary>
        CriterionState State { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier for this criteria
        /// </summary>
        string DictionaryKey { get; set; }

        /// <summary>
        /// Method to build a unique dictionary key
        /// </summary>
        void UpdateDictionaryKey();

        /// <summary>
        /// Gets the required attribute states to match
        /// </summary>
        List<AttributeState> RequiredAttributeStates { get; }
    }
}
