/*
 * Factory contract for the outbound clients: identity-management authentication and management
 * clients, data-hub clients in V1, V2 and web-app forms, each in an Idm and a TService variant, a
 * firmware client, and a bare HttpClient. Most data-hub creators take the service URL, the
 * caller's principal and a flag that turns SSL certificate validation off.
 */
using Authentication.Client;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using System;
using System.Net.Http;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IClientFactoryService
    {
        #region idm-service

        AuthenticationClient CreateIdmAuthenticationClient(string idmServiceUrl);

        /// <summary>
        /// Takes no URL, unlike the overload above, and returns the wrapped service interface
        /// instead of the raw AuthenticationClient.
        /// </summary>
        IIdmAuthClientService CreateIdmAuthenticationClient();

        IIdmIdentityManagementClientService CreateIdentityManagementClientService(string idmServiceUrl, AuthPrincipalModel authPrincipalModel);

        #endregion

        #region datahub-service

        /// <summary>
        /// Both V1 data-hub creators carry Obsolete markers, so calls to them are flagged; the
        /// messages point to the V2 creators below.
        /// </summary>
        [Obsolete("Use CreateDataHubV2Client")]
        IIdmDataHubClientService CreateDataHubClient(string dataHubServiceUrl, AuthPrincipalModel authPrincipalModel, bool isDisabledSslCertificateValidation);

        [Obsolete("Use CreateDataHubV2TServiceClient")]
        TService.ClientServices.ITServiceDataHubClientService CreateDataHubTServiceClient(string dataHubServiceUrl, AuthPrincipalModel authPrincipalModel, bool isDisabledSslCertificateValidation);

        IIdmDataHubV2ClientService CreateDataHubV2Client(string dataHubServiceUrl, AuthPrincipalModel authPrincipalModel, bool isDisabledSslCertificateValidation);

        TService.ClientServices.ITServiceDataHubV2ClientService CreateDataHubV2TServiceClient(string dataHubServiceUrl, AuthPrincipalModel authPrincipalModel, bool isDisabledSslCertificateValidation);

        IIdmDataHubWebAppClientService CreateDataHubWebAppClient(string dataHubWebAppUrl, AuthPrincipalModel authPrincipalModel, bool isDisabledSslCertificateValidation);

        TService.ClientServices.ITServiceDataHubWebAppClientService CreateDataHubWebAppTServiceClient(string dataHubWebAppUrl, AuthPrincipalModel authPrincipalModel, bool isDisabledSslCertificateValidation);

        #endregion

        #region firmware-service

        IIdmFirmwareClientService CreateIdmFirmwareClientService(string serviceUrl);

        #endregion

        /// <summary>
        /// Keeps normal certificate validation by default; only passing true turns it off.
        /// </summary>
        System.Net.Http.HttpClient CreateHttpClient(bool isDisabledSslCertificateValidation = false);
    }
}
