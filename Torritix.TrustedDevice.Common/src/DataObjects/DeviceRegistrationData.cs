using DaldeLix.Plugin.DeviceManager.Interfaces;

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// The device's registration, as a device-registration action hands it to the REST provider.
    /// </summary>
    public class DeviceRegistrationData
    {
        public string RegistrationUrl { get; set; }

        public string DeviceId { get; set; }

        public string TenantId { get; set; }

        public string TenantCertificate { get; set; }

        public DeviceValidations DeviceValidationFlags { get; set; }
    }
}
