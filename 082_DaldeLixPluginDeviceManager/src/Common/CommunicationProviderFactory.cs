/*
 * Builds a REST service provider for a device manager by copying the server info and remote
 * certificate verifier from an existing provider, taking its base address from the server URL and
 * restricting it to TLS 1.2. The agent and log are optional and are passed to the new provider.
 */
using DaldeLix.Common;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.Communication.Interfaces;
using DaldeLix.Plugin.Communication.Rest;

namespace DaldeLix.Plugin.DeviceManager.Common
{
    /// <summary> returns differenet communication provider </summary>
    internal static class CommunicationProviderFactory
    {
        /// <summary> Creates the communication provider. </summary>
        /// <param name="deviceManagerCommunicationProvider">device communication provider</param>
        /// <param name="agent">The agent.</param>
        /// <param name="log">The log.</param>
        /// <returns>Rest communication provider</returns>
        public static ICommunicationProvider CreateCommunicationProvider(ICommunicationProvider deviceManagerCommunicationProvider, IAgent agent = null,
            ILog log = null)
        {
            // The existing provider is required because every setting of the new one is read from
            // it.
            if (deviceManagerCommunicationProvider == null)
            {
                throw new System.ArgumentNullException(nameof(deviceManagerCommunicationProvider));
            }

            // The base URI is parsed from ServerInfo.ServerUrl, so a null or malformed URL makes
            // the System.Uri constructor throw here, before any provider is returned.
            var pluginDiscoveryAndRegistrationHttpClient = new RestServiceProvider(agent, log)
            {
                ServerInfo = deviceManagerCommunicationProvider.ServerInfo,
                BaseUri = new System.Uri(deviceManagerCommunicationProvider.ServerInfo.ServerUrl),
                RemoteCertificateVerifier = deviceManagerCommunicationProvider.RemoteCertificateVerifier
            };
            // The security protocol is set after construction, so the provider returned always
            // carries the TLS 1.2 setting.
            pluginDiscoveryAndRegistrationHttpClient.SetSecureSecurityProtocol(SecureSecurityProtocolType.Tls12);
            return pluginDiscoveryAndRegistrationHttpClient;
        }
    }
}
