using System.Collections.Generic;
using System.Threading;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces
{
    /// <summary>
    /// An encapsulation of an approach for retrieving the current state of the host's BIOS which
    /// contains all of the Attributes that are registered with an
    /// <see cref="BiosEventCapturePlugin"/> instance.
    /// </summary>
    public interface IAttributeStateCollector
    {
        /// <summary>
        /// Retrieves the current state of the host's BIOS.
        /// </summary>
        /// <param name="plugin">
        /// The <see cref="BiosEventCapturePlugin"/> instance used to retrieve the current state of
        /// the host's BIOS.
        /// </param>
        /// <param name="cancellationToken">A token by which to cancel the operation</param>
        /// <returns>
        /// A collection of all BIOS Attributes that have been detected on a mapping between the
        /// <see cref="ushort"/> value of the <see cref="BiosAttributeToken"/> associated with the
        /// attribute and the <see cref="ushort"/> value of the attribute.
        /// </returns>
        IDictionary<ushort, ushort> GetCurrentState(
            BiosEventCapturePlugin plugin, CancellationToken cancellationToken);
    }
}
