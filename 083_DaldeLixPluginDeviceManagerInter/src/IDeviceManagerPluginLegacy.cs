namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using DaldeLix.Plugin.Communication.Interfaces;

    /// <summary>
    /// This interface provides a model for the handle-less version of the device manager plugin interfaces.
    /// Plugins requiring a handle basis should conform to the <see cref="IDeviceContextManager" /> interface.
    /// </summary>
    public interface IDeviceManagerPluginLegacy : IDeviceManagerBase
    {
        /// <summary>
        /// Container method to request a call to the GetContext call in StaticWrapper.
        /// </summary>
        /// <param name="communicationProvider">
        /// Create a <see cref="ICommunicationProvider"/> to define how
        /// this plugin will communicate to another party ie Torritix Registration server.
        /// </param>
        /// <param name="tenantInfo">
        /// Create a <see cref="ITenantInfo"/> to provide information about the
        /// Tenant that is being registered against. If there is no tenant information, supply
        /// <see cref="DeviceManagerTenantInfo" />.
        /// </param>
        /// <returns>The context on Success.</returns>
        IDeviceManagerContext StartContext(ICommunicationProvider communicationProvider, ITenantInfo tenantInfo);

        /// <summary>
        /// Container method to request a call to the SetJwtParameters call in StaticWrapper.
        /// </summary>
        /// <param name="deviceManagerContext">The device manager context.</param>
        /// <param name="signatureAlgorithm">The signature algorithm e.g. PS256.</param>
        /// <param name="authenticationSource">The authentication source e.g. x5c.</param>
        /// <exception cref="NotSupportedException">if Authentication Source is not valid.</exception>
        void SetJwtParameters(IDeviceManagerContext deviceManagerContext, string signatureAlgorithm, string authenticationSource);

        /// <summary>
        /// Container method to request a call to the GetDeviceClaimJwt call in StaticWrapper.
        /// </summary>
        /// <param name="deviceManagerContext">The device manager context.</param>
        /// <returns>The jwt in string format on Success.</returns>
        /// <exception cref="ArgumentNullException">If jwt could not be generated.</exception>
        string GetDeviceClaimJwt(IDeviceManagerContext deviceManagerContext);
    }
}
