using System.Collections.Generic;
using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// The secured component verification plug-in (029).
    /// </summary>
    public interface ISecuredComponentVerificationPlugin : IDataProvider
    {
        IDeviceRegistrationRestProvider RestProvider { get; set; }

        bool TpmAvailable { get; }

        void PerformSecuredComponentVerification();
    }

    /// <summary>
    /// One secured component verification: the measurements, the request sent and the server's answer.
    /// </summary>
    public interface IScvDataInfo : IVerificationResult
    {
        IDictionary<string, string> RawMeasurements { get; set; }

        /// <summary>
        /// The processed measurements as JSON.
        /// </summary>
        string ScvResult { get; set; }

        /// <summary>
        /// The measurements as certificate request (base64), as sent to the server.
        /// </summary>
        string ScvCsr { get; set; }

        string EncryptedPassport { get; set; }

        ScvMeasurementsResponse ScvMeasurementsResponse { get; set; }
    }
}
