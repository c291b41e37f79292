/*
 * Registers BIOS event queue component and message IDs under two GUIDs. Component 1 holds plain
 * attribute values, variable values and PLDM values, and component 2 holds only PLDM values.
 * Variable IDs start at 4096 and PLDM IDs at 8192, apart from value 0.
 */
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    [ComponentId("{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}")]
    [ComponentId("{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}")]
    public enum BiosEventQueueComponentId : ushort
    {
        /// <summary>
        /// Serialized data records for contents of the BIOS Attribute Event Queue
        /// </summary>
        BiosAttribute = 1,

        PLDMAttribute = 2
    }

    [MessageIdAttribute(@"{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", 1)]
    [MessageIdAttribute(@"{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", 1)]
    public enum BiosEventQueueBiosAttributeMessageId : ushort
    {
        /// <summary>
        /// The value of the BIOS Attribute
        /// </summary>
        BiosAttributeValue = 0x0,

        /// <summary>
        /// The value 4096 equals
        /// BiosAttributeEventQueueBiosVariableAttributeMessageId.BiosVariableAttributeValue.
        /// </summary>
        BiosVariableAttribute = 4096,

        PLDMIntegerAttribute = 8192,

        PLDMStringAttribute = 8193,

        PLDMEnumAttribute = 8194
    }

    /// <summary>
    /// Its three IDs repeat the PLDM entries of BiosEventQueueBiosAttributeMessageId by both name
    /// and number, but under component 2.
    /// </summary>
    [MessageIdAttribute(@"{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}", 2)]
    [MessageIdAttribute(@"{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}", 2)]
    public enum BiosEventQueuePLDMAttributeMessageId : ushort
    {
        PLDMIntegerAttribute = 8192,

        PLDMStringAttribute = 8193,

        PLDMEnumAttribute = 8194
    }
}
