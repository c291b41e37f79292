/*
 * Declares one factory method for an IDeviceRegistration; its parameters match the
 * DeviceRegistrationBase constructor except the optional signing-request factory, so an
 * implementation can pass them straight through.
 */
using DaldeLix.Common;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.Communication.Interfaces;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using DaldeLix.Security.Interfaces;

namespace DaldeLix.Plugin.DeviceManager.Common
{
    /// <summary>Builds the registration a device manager context uses.</summary>
    public interface IDeviceRegistrationBuilder
    {
        IDeviceRegistration Build(string serviceTag, ISecureDataStorageAsync secureStorage, ICertificateStore certificateStore,
            IDeviceProperties deviceProperties, ICommunicationProvider communicationProvider, IAgent agent, ILog log);
    }
}
