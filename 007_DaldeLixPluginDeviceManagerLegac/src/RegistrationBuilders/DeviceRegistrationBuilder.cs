/*
 * Default IDeviceRegistrationBuilder for this plugin. Build turns the arguments that StartContext
 * passes into a legacy DeviceRegistration, in the same order, and leaves the optional csrFactory
 * argument at null. Each call creates a separate registration object, so every device manager
 * context owns its own registration.
 */
using DaldeLix.Common;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.Communication.Interfaces;
using DaldeLix.Plugin.DeviceManager.Common;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using DaldeLix.Security.Interfaces;

namespace DaldeLix.Plugin.DeviceManager.Legacy.RegistrationBuilders
{
    public class DeviceRegistrationBuilder : IDeviceRegistrationBuilder
    {
        public IDeviceRegistration Build(string serviceTag, 
                                 ISecureDataStorageAsync secureStorage, 
                                 ICertificateStore certificateStore, 
                                 IDeviceProperties deviceProperties, 
                                 ICommunicationProvider communicationProvider, 
                                 IAgent agent, 
                                 ILog log)
        {
            return new DeviceRegistration(serviceTag, secureStorage, certificateStore, deviceProperties, communicationProvider, agent, log);
        }
    }
}
