using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;
using System.Collections.Generic;
using System.Threading;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces
{
    /// <summary>
    /// An encapsulation of an approach for retrieving the current state of the host's BIOS which
    /// contains all of the Attributes that are registered with an
    /// <see cref="BiosEventCapturePlugin"/> instance.
    /// </summary>
    public interface IPldmStateCollector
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
        /// <see cref="string"/> value of the <see cref="PldmSupportedAttribute"/> associated with
        /// the attribute and the a Torritix Agent specific abstraction over the PLDM RDE value that
        /// exposes appropriate properties in a type-safe manner.
        /// </returns>
        IDictionary<string, IPldmConsolidatedValue> GetCurrentState(
            BiosEventCapturePlugin plugin, CancellationToken cancellationToken);
    }
}
