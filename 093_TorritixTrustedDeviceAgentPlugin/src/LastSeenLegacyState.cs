/*
 * Holds the last recorded BIOS token and PLDM attribute values, keeping each mutable dictionary
 * and its read-only view in step: assigning either dictionary rebuilds the matching read-only
 * wrapper.
 */
using System.Collections.Generic;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;
using System.Collections.ObjectModel;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture
{
	public class LastSeenLegacyState
	{
		public IReadOnlyDictionary<ushort, ushort> ReadOnlyBiosTokenValues { get; private set; }
		public IReadOnlyDictionary<string, IPldmConsolidatedValue> ReadOnlyPldmAttributeValues { get; private set; }
		private IDictionary<ushort, ushort> _biosTokenValues;
		private IDictionary<string, IPldmConsolidatedValue> _pldmAttributeValues;
		
		public IDictionary<ushort, ushort> BiosTokenValues
		{
			get => _biosTokenValues;
			set
			{
				_biosTokenValues = value;
				// The wrapper is a live view over the same dictionary, so later edits made through
				// BiosTokenValues show through it; assigning null clears the view as well.
				ReadOnlyBiosTokenValues = value != null ? new ReadOnlyDictionary<ushort, ushort>(value) : null;
			}
		}
		
		public IDictionary<string, IPldmConsolidatedValue> PldmAttributeValues
		{
			get => _pldmAttributeValues;
			set
			{
				_pldmAttributeValues = value;
				ReadOnlyPldmAttributeValues = value != null ? new ReadOnlyDictionary<string, IPldmConsolidatedValue>(value) : null;
			}
		}
		
		public LastSeenLegacyState(IDictionary<ushort, ushort> biosTokenValues, IDictionary<string, IPldmConsolidatedValue> pldmAttributeValues)
		{
			// Assigning through the setters rather than the fields makes sure the read-only views
			// exist from construction onward.
			BiosTokenValues = biosTokenValues;
			PldmAttributeValues = pldmAttributeValues;
		}
	}
}
