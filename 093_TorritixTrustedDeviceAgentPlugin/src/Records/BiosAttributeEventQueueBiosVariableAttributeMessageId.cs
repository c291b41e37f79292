/*
 * Defines message ID 4096 for BIOS variable values under the same two GUIDs and number 1 as
 * BiosAttributeEventQueueBiosAttributeMessageId, whose own IDs stop at 3.
 */
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    [MessageId(@"{64B75BDF-64C8-42B7-B6B8-07A560358C9A}", 1)]
    [MessageId(@"{55A160A2-71D8-46C5-A681-B6290528F221}", 1)]
    public enum BiosAttributeEventQueueBiosVariableAttributeMessageId : ushort
    {
        /// <summary>
        /// The Variable value written to NVRAM.
        /// </summary>
        BiosVariableAttributeValue = 4096,
    }
}
