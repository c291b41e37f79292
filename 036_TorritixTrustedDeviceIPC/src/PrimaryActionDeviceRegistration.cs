using DaldeLix.Plugin.DeviceManager.Interfaces;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Torritix.TrustedDevice.IPC
{
    /// <summary>
    /// Registers the device with the management server and falls back on the inherited network
    /// retry when connectivity fails.
    /// </summary>
    public class PrimaryActionDeviceRegistration : PrimaryActionNetworkRetry, IPrimaryActionDeviceRegistration
    {
        private readonly IServerCommunication _serverCommunication;
        private readonly IEnhancedDeviceManagerCustom _deviceManager;
        private readonly EnhancedRegistrationResourcePaths _apiPaths;
        private readonly IRegistryInformation _registryInformation;
        private const string CustomClaim_ApplicationVersion = "appver";

        /// <summary>
        /// Plugin to perform the devices regsistration action.  This is typically using a provided REST provider and optional
        /// parameters.
        /// </summary>
        /// <param name="plugin">The plugin that instatiated this service (any plugin derived from TrustedDevicePluginBase), used for logging and Notificaitons</param>
        /// <param name="taskFactory">Assists with managing tasks in a generic way</param>
        /// <param name="networkRetry">The object responsible for performing back-off operations in the event a connectivity issue occurs</param>
        /// <param name="networkRetryPolicy">Policy information used to determine how long to wait for network connectivity issue retries</param>
        /// <param name="serverCommunication">Provides access to various server settings and global communication settings</param>
        /// <param name="deviceManager">The device manager class used for obtaining JWT and device registration API results</param>
        /// <param name="registryInformation">Common registry settings abstraction</param>
        /// <param name="description">Development aid: a brief decription how the Primary Action is used</param>
        /// <param name="maxIpcQueueSize">If needed an IPC controller can queue a certain number of messages when a notification client is not subscribed</param>
        public PrimaryActionDeviceRegistration(
            ITrustedDevicePluginBase plugin,
            ITaskFactory taskFactory,
            INetworkRetry networkRetry, INetworkRetryPolicy networkRetryPolicy,
            IServerCommunication serverCommunication,
            IEnhancedDeviceManagerCustom deviceManager,
            IRegistryInformation registryInformation,
            string description = "Primary Action",
            int maxIpcQueueSize = DefaultIpcQueueSize) : base(plugin, taskFactory, networkRetry, networkRetryPolicy, description, maxIpcQueueSize)
        {
            _serverCommunication = serverCommunication ?? throw new ArgumentNullException(nameof(serverCommunication));
            _deviceManager = deviceManager ?? throw new ArgumentNullException(nameof(deviceManager));
            _registryInformation = registryInformation ?? throw new ArgumentNullException(nameof(registryInformation));

            // These paths are relative to DevRegUrl and are passed on every device manager call.
            _apiPaths = new EnhancedRegistrationResourcePaths()
            {
                Challenge = "devreg/api/v1/challenge",
                Register = "devreg/api/v1/register"
            };
        }

        /// <summary>
        ///     Device registration data for tasks
        /// </summary>
        public DeviceRegistrationData DeviceRegistrationData { get; private set; }

        /// <summary>
        ///     Starts a device registration action (to server)
        /// </summary>
        /// <param name="deviceRegistrationRestProvider">Provider for a restful action</param>
        /// <param name="parameters">Custom parameters</param>
        /// <param name="registerAgain">If true, restarts device registration initially</param>
        /// <param name="deviceValidationFlags">Options for device registration</param>
        /// <returns>False if the action was not successful</returns>
        public bool PerformDeviceRegistrationAction(IDeviceRegistrationRestProvider deviceRegistrationRestProvider,
            object[] parameters, bool registerAgain = false,
            DeviceValidations deviceValidationFlags = DeviceValidations.None)
        {
            if (deviceRegistrationRestProvider == null)
            {
                throw new ArgumentNullException(nameof(deviceRegistrationRestProvider));
            }

            var resultOk = false;

            // Re-registration has to run before GetJwt so the token comes from the fresh
            // registration data.
            if (registerAgain)
            {
                _plugin.LogHelper.LogInfo("Re-register the device");

                // reset the device registration data
                _deviceManager.Reregister(_serverCommunication.DevRegUrl, _apiPaths, _serverCommunication.DevRegCertPinList).GetAwaiter().GetResult();
            }

            _plugin.LogHelper.LogInfo($"Retrieving JWT for {Description}");

            // The installer version is sent as the "appver" claim in the token request.
            var customClaims = new Dictionary<string, string>
            {
                {CustomClaim_ApplicationVersion, _registryInformation.ApplicationInstallerVersion()}
            };

            // Retrieve the JWT
            var jwt = string.Empty;
            // A failure to get a token is logged rather than thrown; an empty token then causes
            // the false return below.
            try
            {
                jwt = _deviceManager.GetJwt(_serverCommunication.DevRegUrl, _apiPaths, _serverCommunication.DevRegCertPinList, customClaims).GetAwaiter().GetResult();
            }
            catch (Exception jwtException)
            {
                LogJWTException(jwtException);
            }

            if (string.IsNullOrWhiteSpace(jwt))
            {
                _plugin.LogHelper.LogError("Failed to obtain a valid bearer token");
                return false;
            }

            var deviceId = _deviceManager.GetAgentId(_serverCommunication.DevRegUrl, _apiPaths, _serverCommunication.DevRegCertPinList).GetAwaiter().GetResult();
            var tenantId = _deviceManager.GetTenantId(_serverCommunication.DevRegUrl, _apiPaths, _serverCommunication.DevRegCertPinList).GetAwaiter().GetResult();

            // Both identifiers are needed for the registration data, so either one missing ends
            // the action.
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(tenantId))
            {
                _plugin.LogHelper.LogError("Failed to register the device");
                return false;
            }

            // Only the first certificate in the chain is kept; an empty chain leaves
            // TenantCertificate null.
            var tenantCerts = _deviceManager.GetTenantCertChain(_serverCommunication.DevRegUrl, _apiPaths, _serverCommunication.DevRegCertPinList).GetAwaiter().GetResult();
            var flags = _deviceManager.GetDeviceValidationFlags(_serverCommunication.DevRegUrl, _apiPaths, _serverCommunication.DevRegCertPinList).GetAwaiter().GetResult();

            DeviceRegistrationData = new DeviceRegistrationData()
            {
                RegistrationUrl = _serverCommunication.DevRegUrl,
                DeviceId = deviceId,
                TenantId = tenantId,
                TenantCertificate = tenantCerts.FirstOrDefault(),
                DeviceValidationFlags = flags
            };
            // At debug level this logs the whole registration data, including IDs and the
            // certificate.
            _plugin.LogHelper.LogDebug("Registration Data:  " + JsonConvert.SerializeObject(DeviceRegistrationData));

            // validate the tenant id (required)
            deviceValidationFlags |= DeviceValidations.Certificate_TenantId;

            // When an EK RSA certificate is present, the server flags must also cover RSA
            // validation.
            if (_deviceManager.GetEkRsaCert().GetAwaiter().GetResult() != null)
            {
                deviceValidationFlags |= DeviceValidations.Certificate_RSA;
            }

            // final check against device registration flags returned by the server
            if (deviceValidationFlags != DeviceValidations.None)
            {
                // HasFlag needs every requested bit to be set, e.g. requested TenantId|RSA fails
                // if the server returns only TenantId. The TenantId bit is always set above, so
                // this branch always runs.
                if (DeviceRegistrationData.DeviceValidationFlags.HasFlag(deviceValidationFlags))
                {
                    _plugin.LogHelper.LogTrace($"Device validation flags passed for {Description}");
                }
                else
                {
                    _plugin.LogHelper.LogWarning($"Device validation flags failed for {Description}, flags = {DeviceRegistrationData.DeviceValidationFlags}");
                    return false;
                }
            }
            else
            {
                _plugin.LogHelper.LogTrace($"No additional device validations for {Description}");
            }

            _plugin.LogHelper.LogInfo($"Performing the {Description}");

            var deviceRegistrationResult = deviceRegistrationRestProvider.DeviceRegistrationAction(jwt, DeviceRegistrationData, parameters);
            // A null exception resets the retry count; a non-null one schedules a retry after the
            // network comes back.
            HandleNetworkRetry(deviceRegistrationRestProvider.NetworkConnectivityException);
            if (deviceRegistrationResult == null)
            {
                _plugin.LogHelper.LogError($"Failed to receive response from the {Description}");
            }
            else
            {
                switch (deviceRegistrationResult.StatusCode)
                {
                    case HttpStatusCode.Accepted:
                    case HttpStatusCode.OK:
                    case HttpStatusCode.NoContent:
                        resultOk = true;
                        break;
                    case HttpStatusCode.Unauthorized:
                        _plugin.LogHelper.LogInfo("Need to register the endpoint again");
                        if (!registerAgain)
                        {
                            // Only one re-registration is tried: the recursive call passes true,
                            // so a second Unauthorized falls through to false. The validation
                            // flags are passed on to the retry.
                            return PerformDeviceRegistrationAction(deviceRegistrationRestProvider, parameters, true, deviceValidationFlags);
                        }

                        break;
                    default:
                        _plugin.LogHelper.LogError($"Failed to perform the {Description}, status={deviceRegistrationResult.StatusCode}");
                        break;
                }
            }

            return resultOk;
        }

        /// <summary>
        /// Called for exceptions thrown by GetJWT()
        /// </summary>
        /// <param name="ex"></param>
        private void LogJWTException(Exception ex)
        {
            // LogHelper is null-checked here, but the other call sites in this class use it
            // directly.
            _plugin.LogHelper?.LogException("Caught exception processing GetJwt(): " + ex.Message, ex);
        }

    }
}
