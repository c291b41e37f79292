namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using DaldeLix.Security;

    /// <summary>
    /// The properties in this interface are handle-less.
    /// In theory, any plugin handle holds these properties if they use the new GetContext method.
    /// In point of fact, only one context can exist at any given time for the Lorvenia Plugin.
    /// </summary>
    public interface IDeviceManagerBase
    {
        /// <summary>
        /// Gets or sets the service tag.
        /// Building against this in the mean time as it is a public interface and don't want to break x-compat.
        /// </summary>
        string ServiceTag { get; }

        /// <summary>
        /// Sets the device properties.
        /// </summary>
        /// <param name="deviceManagerContext">The device manager context.</param>
        /// <param name="deviceProperties">The device properties.</param>
        void SetDeviceProperties(IDeviceManagerContext deviceManagerContext, IDeviceProperties deviceProperties);

        /// <summary>
        /// Gets the device properties.
        /// </summary>
        /// <param name="deviceManagerContext">The device manager context.</param>
        /// <returns>value of DeviceProperties.</returns>
        IDeviceProperties GetDeviceProperties(IDeviceManagerContext deviceManagerContext);

        /// <summary>
        /// Sets the device registration.
        /// </summary>
        /// <param name="deviceManagerContext">The device manager context.</param>
        /// <param name="deviceRegistration">The device registration.</param>
        void SetDeviceRegistration(IDeviceManagerContext deviceManagerContext, IDeviceRegistration deviceRegistration);

        /// <summary>
        /// Gets the device registration.
        /// </summary>
        /// <param name="deviceManagerContext">The device manager context.</param>
        /// <returns>IDeviceRegistration instance.</returns>
        IDeviceRegistration GetDeviceRegistration(IDeviceManagerContext deviceManagerContext);

        /// <summary>
        /// Verifies if the device is registered.
        /// </summary>
        /// <param name="deviceManagerContext">The device manager context.</param>
        /// <returns>flag indicating if registered or not.</returns>
        bool IsRegistered(IDeviceManagerContext deviceManagerContext);

        /// <summary>
        /// Serverpublickey of the device.
        /// </summary>
        /// <param name="deviceManagerContext">The device manager context.</param>
        /// <returns>the server public key as pinned array.</returns>
        PinnedArray<byte> ServerPublicKey(IDeviceManagerContext deviceManagerContext);

        /// <summary>
        /// First Agent ID of the device.
        /// </summary>
        /// <param name="deviceManagerContext">The device manager context.</param>
        /// <returns>the <see cref="System.Guid"/> of device.</returns>
        System.Guid AgentId(IDeviceManagerContext deviceManagerContext);

        /// <summary>
        /// Sets the Pii obfuscation seed for the device.
        /// </summary>
        /// <param name="deviceManagerContext">The device manager context.</param>
        /// <param name="piiObfuscationSeed">The pii obfuscation seed.</param>
        void SetPiiObfuscationSeed(IDeviceManagerContext deviceManagerContext, PinnedArray<byte> piiObfuscationSeed);
    }
}
