/*
 * Declares a settable token number paired with its token name.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces
{
	public interface IBiosAttributeRecord
	{
		ushort Token { get; set; }
		string TokenName { get; set; }
	}
}
