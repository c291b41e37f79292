using Authentication.Client;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using IdentityManagement.Service.NSwag;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// IDeviceRegisterService
    /// </summary>
    public interface IDeviceRegisterService
    {
        /// <summary>
        /// Creates the registration model for the given IDM service URL.
        /// </summary>
        RegisterDeviceModel CreateRegisterDeviceModelForIdm(string idmServiceUrl, AuthPrincipalModel authPrincipalModel);

        /// <summary>
        /// Register Device at idm-service
        /// </summary>
        /// <param name="registerDeviceModel"></param>
        /// <param name="authPrincipalModel"></param>
        /// <returns></returns>
        RegisterDeviceModel Register(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel);

        /// <summary>
        /// Unregister Device at idm-service
        /// </summary>
        void Unregister();

        /// <summary>
        /// Unregister Idm, when authorization is invalid (LibZE.ErrorType: UnauthorizedException)
        /// </summary>
        void UnregisterUnauthorizedAuthentication();

        /// <summary>
        /// GetRegisterDeviceModel
        /// </summary>
        /// <returns></returns>
        RegisterDeviceModel GetRegisterDeviceModel();

        /// <summary>
        /// Build Idm-Service-Url
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        string BuildIdmServiceUrl(string host);

        /// <summary>
        /// Build DataHub-Service-Url
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        string BuildDatahubServiceUrl(string host);

        /// <summary>
        /// GetDefaultIdmHost
        /// </summary>
        /// <returns></returns>
        string GetDefaultIdmHost();

        /// <summary>
        /// GetDefaultDatahubHost
        /// </summary>
        /// <returns></returns>
        string GetDefaultDatahubHost();

        /// <summary>
        /// Service-Funktion: Init
        /// </summary>
        void Init();

        /// <summary>
        /// Service-Funktion: Deinit
        /// </summary>
        void Deinit();

        /// <summary>
        /// Returns the GALSALIX active state
        /// </summary>
        /// <returns></returns>
        bool IsGALSALIXActive();

        /// <summary>
        /// Builds the DataHubServiceUrlBuilderResultModel be the given host
        /// </summary>
        /// <param name="host"></param>
        /// <returns><see cref="ServiceUrlBuilderResultModel"/></returns>
        ServiceUrlBuilderResultModel GetDatahubServiceUrlBuilderResultModel(string host);

        /// <summary>
        /// Builds the IdmServiceUrlBuilderResultModel be the given host
        /// </summary>
        /// <param name="host"></param>
        /// <returns><see cref="ServiceUrlBuilderResultModel"/></returns>
        ServiceUrlBuilderResultModel GetIdmServiceUrlBuilderResultModel(string host);

        /// <summary>
        /// Check connection to datahub service url
        /// </summary>
        /// <param name="datahubServiceUrl"></param>
        /// <param name="directDatahubSecret"></param>
        /// <param name="isLocalDataHub"></param>
        /// <param name="isDisabledSslCertificateValidation"></param>
        /// <returns></returns>
        bool CheckDataHubConnection(string datahubServiceUrl, string directDatahubSecret, bool isLocalDataHub, bool isDisabledSslCertificateValidation);

        /// <summary>
        /// Entfernt die ZkmExternenToken eingaben
        /// </summary>
        void ResetRegisteredZkmExternalToken();

        /// <summary>
        /// Hinzufügung oder Editieren des ZkmExternenToken. Falls der Parameter null ist wird nur das Regsitrie geleert.
        /// </summary>
        /// <param name="zkmTuercontrollerToken">ExternalToken für den ZKM-Tuercontroller</param>
        /// <returns><see cref="RegisterDeviceModel"/></returns>
        /// <exception cref="Exception"></exception>
        RegisterDeviceModel SetRegisteredZkmExternalToken(string zkmTuercontrollerToken);

        /// <summary>
        /// Checks if the device is registered for the ZT-Programmierstation
        /// </summary>
        bool IsEnabledZTProgrammierstation();
    }
}
