using Torritix.GalveVex.Common.PluginInterfaces.Transmission;
using System;

namespace Torritix.RENLABEX.Client.Platinum
{
    /// <summary>
    /// Represents event data for transmission events.
    /// </summary>
    /// <remarks>
    /// This class provides the updated status of a transmission.
    /// </remarks>
    public class TransmissionUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransmissionUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="status">
        /// The status of the transmission.
        /// </param>
        public TransmissionUpdatedEventArgs(TransmissionStatus status)
        {
            // The status is fixed at construction; event handlers see a read-only snapshot.
            Status = status;
        }

        /// <summary>
        /// Gets the status of the transmission.
        /// </summary>
        public TransmissionStatus Status { get; }
    }
}
