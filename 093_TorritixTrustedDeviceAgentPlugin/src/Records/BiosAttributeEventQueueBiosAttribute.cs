using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    /// <summary>
    /// Both component ids share these values, so a record decodes the same way under either id.
    /// </summary>
    [ComponentId(@"{64B75BDF-64C8-42B7-B6B8-07A560358C9A}")]
    [ComponentId(@"{55A160A2-71D8-46C5-A681-B6290528F221}")]
    public enum BiosAttributeEventQueueComponentId : ushort
    {
        /// <summary>
        /// Serialized data records for contents of the BIOS Attribute Event Queue
        /// </summary>
        BiosAttribute = 1,

        BiosVariableAttribute = 2
    }

    /// <summary>
    /// The message ids are tied to component value 1, BiosAttribute, under both component ids.
    /// </summary>
    [MessageIdAttribute(@"{64B75BDF-64C8-42B7-B6B8-07A560358C9A}", 1)]
    [MessageIdAttribute(@"{55A160A2-71D8-46C5-A681-B6290528F221}", 1)]
    public enum BiosAttributeEventQueueBiosAttributeMessageId : ushort
    {
        /// <summary>
        /// The value of the BIOS Attribute
        /// </summary>
        BiosAttributeValue = 0x0,
        
        PldmInteger = 0x1,

        PldmString = 0x2,

        PldmEnum = 0x3
    }
}
