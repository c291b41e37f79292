using System.Collections.Generic;
using System.Threading;
using DaldeLix.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// The ME driver plug-in: measures the ME firmware regions over SPI.
    /// </summary>
    public interface IMEDriverPlugin : IFrameworkPlugin
    {
        List<MEValidationRequest> RequestMeasurement(MECryptoInfo meCryptoInfo, List<MEFirmwareInfo> meRangeInfoList, CancellationToken cancellationToken);
    }

    /// <summary>
    /// The ME server plug-in: the REST client of the ME firmware service.
    /// </summary>
    public interface IMEServerPlugin : IFrameworkPlugin
    {
        MECryptoAndFirmwareInfo RequestCryptoAndFirmwareInfo();

        MEValidationResult RequestFirmwareValidation(MEValidationRequest validationRequest);

        void UpdatePolicy();
    }

    /// <summary>
    /// The ME verification plug-in.
    /// </summary>
    public interface IMEVerificationPlugin : ITrustedDevicePluginBase, IFrameworkPlugin, IDataProvider
    {
    }

    /// <summary>
    /// The CVE verification plug-in.
    /// </summary>
    public interface ICveVerificationPlugin : ITrustedDevicePluginBase, IFrameworkPlugin, IDataProvider
    {
    }
}
