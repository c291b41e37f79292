using AttributeEnums = Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// Interface for attribute state.  Instances of this interface will be captured by IoA BIOS Event Observer
    /// to be used during threat chain processing
    /// </summary>
    public interface IAttributeState
    {
        /// <summary>
        /// Gets the <see cref="AttributeEnums.BIOSGeneratedEventCode"/> for this attribute
        /// </summary>
        AttributeEnums.BIOSGeneratedEventCode AttributeCode { get; }

        /// <summary>
        /// Provides the new or current value of the attribute.
        /// </summary>
        string CurrentValue { get; }
    }
}
