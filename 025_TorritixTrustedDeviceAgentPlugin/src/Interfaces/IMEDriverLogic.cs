using System.Collections.Generic;
using System.Threading;
using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Agent.Plugin.MEDriver.Interfaces
{
    /// <summary>
    /// Specifies methods required for getting BIOS measurements.
    /// </summary>
    public interface IMEDriverLogic
    {
        /// <summary>
        /// Requests a cryptographically sealed measurement from the driver.
        /// </summary>       
        /// <returns></returns>
        List<MEValidationRequest> RequestMeasurement(MECryptoInfo meCryptoInfo, List<MEFirmwareInfo> meFirmwareInfoList, CancellationToken _cancellationToken);
    }
}
