using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces
{
    /// <summary>
    /// An encapsulation of an action to carry out when a new BIOS Attribute is detected by the
    /// <see cref="BiosEventCapturePlugin"/>.
    /// </summary>
    internal interface IAttributeChangeHandler
    {
        /// <summary>
        /// A handler for when a BIOS Attribute has been configured within the BIOS
        /// </summary>
        /// <param name="attributeValuePairs">
        ///		A collection of all BIOS Attributes that have been detected as being changed on a
        ///		mapping between the <see cref="BiosAttributeToken"/> of the attribute and its new
        ///		<see cref="ushort"/> value.
        /// </param>
        void AttributesChanged(IDictionary<ushort, ushort> attributeValuePairs);

        /// <summary>
        /// A handler for when a BIOS Attribute has been configured from within the operating
        /// system via the PLDM RDE interface.
        /// </summary>
        /// <param name="attributeValuePairs">
        ///		A collection of all BIOS Attributes that have been detected as being changed on a
        ///		mapping between the <see cref="string"/> name of the attribute and its new
        ///		<see cref="IPldmConsolidatedValue"/>.
        /// </param>
        void AttributesChanged(IDictionary<string, IPldmConsolidatedValue> attributeValuePairs);
    }
}
