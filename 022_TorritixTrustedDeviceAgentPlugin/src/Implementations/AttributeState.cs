using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    /// <summary>
    ///     Attribute and state pair (used for generating the IoA reports).
    /// </summary>
    public class AttributeState : IAttributeState
    {
        #region Properties, Indexers

        /// <summary>
        ///     Attribute code.
        /// </summary>
        public BIOSGeneratedEventCode AttributeCode { get; set; }
        /// <summary>
        ///     Current state associated with the attribute.
        /// </summary>
        public string CurrentValue { get; set; }

        #endregion
        #region Constructors, Destructors

        /// <summary>
        ///     Initializes state members.
        /// </summary>
        public AttributeState()
        {
            // Defaults to the Unknown code and an empty value, so a default-constructed pair
            // never holds a null value string.
            AttributeCode = BIOSGeneratedEventCode.Unknown;
            CurrentValue = string.Empty;
        }

        /// <summary>
        ///     Initializes the class using the specified attribute and state.
        /// </summary>
        /// <param name="attribCode">Attribute description</param>
        /// <param name="currValue">State associated with the attribute</param>
        public AttributeState(BIOSGeneratedEventCode attribCode, string currValue)
        {
            // No validation here: a null value is stored as given and passes through to any report
            // built from this pair.
            AttributeCode = attribCode;
            CurrentValue = currValue;
        }

        #endregion
    }
}
