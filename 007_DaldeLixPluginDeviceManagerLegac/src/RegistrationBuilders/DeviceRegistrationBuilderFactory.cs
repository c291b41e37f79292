/*
 * Supplies the builder used for each context start. The default returns a new
 * DeviceRegistrationBuilder on every call, and the plugin constructor accepts another
 * implementation.
 */
using DaldeLix.Plugin.DeviceManager.Common;

namespace DaldeLix.Plugin.DeviceManager.Legacy.RegistrationBuilders
{
    public interface IDeviceRegistrationBuilderFactory
    {
        IDeviceRegistrationBuilder Create();
    }

    public class DeviceRegistrationBuilderFactory : IDeviceRegistrationBuilderFactory
    {
        public IDeviceRegistrationBuilder Create()
        {
            return new DeviceRegistrationBuilder();
        }
    }
}
