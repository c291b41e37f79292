using System;
using DaldeLix.Security.Interfaces;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// Creates device management contexts: a registration of this device with one management server (plug-in
    /// 019 over the legacy device manager).
    /// </summary>
    public interface IDeviceManagementController
    {
        IDeviceManagementContext CreateContext(Uri managementReferenceBase, ISslCertVerifier verifier = null, string tenantName = null,
            string tenantApiKey = null, string tenantId = null);
    }

    /// <summary>
    /// The device's registration with one management server.
    /// </summary>
    public interface IDeviceManagementContext : IDisposable
    {
        string AgentId { get; }

        string TenantId { get; }

        string TenantCertificate { get; }

        /// <summary>
        /// The device claim (JWT) the server issued.
        /// </summary>
        string GetAuthorizationString();

        void Reregister(string tenantName = null, string tenantApiKey = null, string tenantId = null);

        void SetTokenSignatureDetails(string signingAlgorithm, string authenticationSource);
    }
}
