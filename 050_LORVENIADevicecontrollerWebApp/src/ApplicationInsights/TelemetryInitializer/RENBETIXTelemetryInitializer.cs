/*
 * Tags each Application Insights telemetry item with this device's serial number and mandant
 * token. The parameterless constructor resolves both services from the configured Unity container
 * once. Initialize queries them again for every item and writes only values that are not blank,
 * leaving existing context untouched otherwise.
 */
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.Extensibility;
using System;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.ApplicationInsights.TelemetryInitializer
{
    public class RENBETIXTelemetryInitializer : ITelemetryInitializer
    {
        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly IDeviceRegisterService _DeviceRegisterService;

        public RENBETIXTelemetryInitializer()
        {
			var deviceIdentityService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceIdentityService>();
			// Construction fails with ArgumentNullException if the container yields null.
			_DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));

			var deviceRegisterService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceRegisterService>();
			_DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
        }

        public void Initialize(ITelemetry telemetry)
        {
            // Skips items without a context, so the Context accesses below cannot dereference
            // null.
            if (telemetry?.Context is null)
            {
                return;
            }
            var deviceIdentity = _DeviceIdentityService.GetDeviceIdentity();
            if (!string.IsNullOrWhiteSpace(deviceIdentity?.SerialNumber))
            {
                // For serial "A1", role name becomes "A1" and role instance "A1 Instance".
                telemetry.Context.Cloud.RoleName = deviceIdentity.SerialNumber;
                telemetry.Context.Cloud.RoleInstance = deviceIdentity.SerialNumber + " Instance";
                // nameof makes the property key the literal "SerialNumber".
                telemetry.Context.GlobalProperties[nameof(deviceIdentity.SerialNumber)] = deviceIdentity.SerialNumber;
            }

            // Checked independently of the identity, so a token is still added when no serial
            // exists.
            var registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
            if (!string.IsNullOrWhiteSpace(registerDeviceModel?.MandantToken))
            {
                telemetry.Context.GlobalProperties[nameof(registerDeviceModel.MandantToken)] = registerDeviceModel.MandantToken;
            }
        }
    }
}
