/*
 * Pairs an SCV result with device registration data so both travel as one object.
 */
using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Data
{
    public class ScvIpcData
    {
        public ScvDataInfo ScvDataInfo { get; set; }
        public DeviceRegistrationData DeviceRegistrationData { get; set; }
    }
}
