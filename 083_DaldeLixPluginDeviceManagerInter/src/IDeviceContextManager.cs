namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using System.Collections.Generic;
    using DaldeLix.Plugin.DeviceManager.Interfaces.Exceptions;
    using DaldeLix.Security;

    /// <summary>
    /// This interface provides a model for workload plugins to interact with the StaticWrapper calls on a per context level.
    /// </summary>
    public interface IDeviceContextManager
    {
        /// <summary>
        /// Gets or sets the device properties.
        /// </summary>
        /// <value>
        /// The device properties.
        /// </value>
        IDeviceProperties DeviceProperties { get; set; }

        /// <summary>
        /// Gets or sets the device registration.
        /// </summary>
        /// <value>
        /// The device registration.
        /// </value>
        IDeviceRegistration DeviceRegistration { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is registered.
        /// </summary>
        bool IsRegistered { get; }

        /// <summary>
        /// Gets the server public key.
        /// </summary>
        PinnedArray<byte> ServerPublicKey { get; }

        /// <summary>
        /// Gets the agent id.
        /// </summary>
        Guid AgentId { get; }

        /// <summary>
        /// Gets or sets the pii obfuscation seed that will be used when generating registration token.
        /// </summary>
        PinnedArray<byte> PiiObfuscationSeed { get; set; }

        /// <summary>
        /// Set signature method and authentication source in MdmSecureStoragePlugin.
        /// </summary>
        /// <param name="signatureAlgorithm">The signature algorithm e.g. PS256.</param>
        /// <param name="authenticationSource">The authentication source e.g. x5c.</param>
        /// <exception cref="NotSupportedException">if Authentication Source is not valid.</exception>
        void SetJwtParameters(string signatureAlgorithm, string authenticationSource);

        /// <summary>
        /// Container method to request a call to the GetDeviceClaimJwt call in StaticWrapper.
        /// </summary>
        /// <param name="extraClaims">If provided, a collection of extra claims to include in the JWT that can be used by workloads.</param>
        /// <returns>The jwt in string format on Success.</returns>
        /// <exception cref="ArgumentNullException">If jwt could not be generated.</exception>
        string GetDeviceClaimJwt(IDictionary<string, string> extraClaims = null);

        /// <summary>
        /// Gets or sets the token lifetime.
        /// </summary>
        TimeSpan TokenLifetime { get; set; }
    }
}
