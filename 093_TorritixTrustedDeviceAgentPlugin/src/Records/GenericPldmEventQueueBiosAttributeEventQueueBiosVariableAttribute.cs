using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
	/// <summary>
	/// Unlike the other component enums, this one has no ushort base type.
	/// </summary>
	[ComponentId(@"{3A5218ED-B63B-4600-8948-9292C8DE176B}")]
	public enum GenericPldmEventQueueComponentId
	{
		/// <summary>
		/// Serialized data records for contents of the PLDM Attribute Event Queue
		/// </summary>
		Polling = 0x1
	}

	/// <summary>
	/// This is bound to the Polling component, value 1.
	/// </summary>
	[MessageId(@"{3A5218ED-B63B-4600-8948-9292C8DE176B}", 1)]
	public enum GenericPldmEventQueueBiosAttributeEventQueueBiosVariableAttributeMessageId : ushort
	{
		/// <summary>
		/// The last value of the PLDM RDE enumerated in the string of the event log record.
		/// </summary>
		InitialValue = 1,
	}
}
