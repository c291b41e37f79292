/*
 * Performs the legacy registration of a device with the server for one tenant and reports the
 * outcome through registration events. RegisterEndpoint serializes its work under a named mutex.
 * It then registers anew when forced or when no valid server-signed certificate is stored;
 * otherwise it reloads the stored agent and tenant IDs. A fresh registration builds a request
 * holding the device properties as JSON, the service tag, the tenant name and a CSR, and posts it
 * through the REST communication provider. On success it stores the returned IDs and certificates
 * through the base class.
 */
using DaldeLix.Plugin.Communication.Interfaces;
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.Communication.Rest;
using DaldeLix.Plugin.DeviceManager.Common;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Plugin.DeviceManager.Legacy.RequestResponse;
using DaldeLix.Plugin.DeviceManager.Common.Helpers;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using DaldeLix.Security;
using DaldeLix.Security.Interfaces;
using Newtonsoft.Json;
using DaldeLix.Common;

namespace DaldeLix.Plugin.DeviceManager.Legacy
{
    public class DeviceRegistration : DeviceRegistrationBase
    {
        public DeviceRegistration(string serviceTag, ISecureDataStorageAsync secureStorage, ICertificateStore certificateStore, IDeviceProperties deviceProperties,
            ICommunicationProvider deviceManagerCommunicationProvider, IAgent agent, ILog log, ICertificateSigningRequestFactory csrFactory = null) :
            base(serviceTag, secureStorage, certificateStore, deviceProperties, deviceManagerCommunicationProvider, agent, log, csrFactory)
        {
        }

        /// <summary>
        /// Method to handle device registration.
        /// </summary>
        /// <param name="tenantInfo"></param>
        /// <param name="forceReregistration"></param>
        public override ReregisterStatus RegisterEndpoint(ITenantInfo tenantInfo, bool forceReregistration)
        {
            // Default result: it stays Error for invalid tenant info, a failed registration or any
            // exception.
            var retStatus = ReregisterStatus.Error;

            if (!IsTenantInfoValid(tenantInfo))
                return retStatus;

            try
            {
                // A named mutex can be shared between processes, so concurrent registrations that
                // use the same CreateMutexName value wait for one another.
                using (Mutex regMutex = new Mutex(false, CreateMutexName()))
                {
                    try
                    {
                        regMutex.WaitOne();

                        // forceReregistration set to true always contacts the server. Otherwise a
                        // valid stored certificate for BaseUri and this tenant skips the server
                        // call and leads to NotNeeded.
                        if (forceReregistration ||
                            !ValidServerSignedCertificate(BaseUri, tenantInfo.GetRegistryKeyUUIDComponent(), out _))
                        {
                            if (PerformRegistration(tenantInfo))
                                retStatus = ReregisterStatus.Success;
                        }
                        else
                        {
                            // Result blocks on the asynchronous loads while the mutex is still
                            // held.
                            AgentID = SecureStorageHelper.LoadAgentId(BaseUri, tenantInfo.GetRegistryKeyUUIDComponent()).Result;
                            TenantID = SecureStorageHelper.LoadTenantId(BaseUri, tenantInfo.GetRegistryKeyUUIDComponent()).Result;

                            Log?.Info(
                                $@"{LogPrefix(nameof(RegisterEndpoint))} - Device is already registered with {nameof(AgentID)} {AgentID}");

                            RaiseRegistrationEvent(new SuccessRegistrationResponse(Server, AgentID, TenantID, true));
                            retStatus = ReregisterStatus.NotNeeded;
                        }
                    }
                    finally
                    {
                        // Runs on every path through the try, including exceptions. Any private
                        // key held on the base class is disposed and cleared before the mutex is
                        // released.
                        PrivateKey?.Dispose();
                        PrivateKey = null;

                        regMutex.ReleaseMutex();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends here, including a malformed deviceUUID rejected by Guid.Parse
                // or a failed cast of the provider. It is logged and reported as an
                // ExceptionRegistrationResponse wrapping it, and the method returns Error.
                Log?.Error(e, null);
                RaiseRegistrationEvent(new ExceptionRegistrationResponse(Server,
                    new AggregateException(
                        $@"{nameof(RegisterEndpoint)} - Message registering device",
                        e), false));
            }

            return retStatus;
        }

        /// <summary>
        /// Sends the device registration request to the server and stores the response.
        /// </summary>
        /// <param name="tenantInfo"></param>
        /// <returns></returns>
        private bool PerformRegistration(ITenantInfo tenantInfo)
        {
            // A null request means the CSR could not be created; nothing is sent and the method
            // returns false.
            var requestObj = CreateLegacyDeviceRegistrationRequest(tenantInfo);

            // Assemble the create request and execute it with the specified communication provider
            if (requestObj is null)
                return false;

            var authHeader = CreateAuthHeader(tenantInfo ?? throw new ArgumentNullException(nameof(tenantInfo)));
            var qualifier = GetUpdatedServiceUri();
            var request = new RestSharp.RestRequest(qualifier, RestSharp.Method.POST);
            // The cast requires the provider to be a RestServiceProvider; any other type throws
            // InvalidCastException, which RegisterEndpoint catches.
            var response = ((RestServiceProvider)ServerCommunicationProvider).ExecutePostWithDefaultErrorData<DeviceRegistrationSuccessResponse,
                DeviceRegistrationRequest>(request, requestObj, authHeader);

            // Check the response status
            if (ServerCommunicationProvider.ResponseError.StatusCode != HttpStatusCode.OK || response is null ||
                response.Response is null)
            {
                // Failure is reported by log and event rather than by exception, and the method
                // returns false, so RegisterEndpoint keeps Error.
                Log?.Error(
                    $@"{LogPrefix(nameof(RegisterEndpoint))} - Failed (HTTP status code = {ServerCommunicationProvider.ResponseError.StatusCode}) response data null = {response is null}, Description - {ServerCommunicationProvider.ResponseError.Description}, InternalError - {ServerCommunicationProvider.ResponseError.InternalError}");
                RaiseRegistrationEvent(new FailureRegistrationResponse(Server, DeviceManagerError.ResponseNotOk, ServerCommunicationProvider.ResponseError.Description, ServerCommunicationProvider.ResponseError.InternalError, ServerCommunicationProvider.ResponseError.StatusCode, true));
            }
            else
            {
                // deviceUUID must be a GUID string; otherwise Guid.Parse throws before anything is
                // stored.
                AgentID = Guid.Parse(response.Response.deviceUUID);
                TenantID = response.Response.tenantUUID;
                StoreRegistrationResponse(response.Response);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null only when CreateCertificateSigningRequest(false) returns null. The CSR's
        /// PEM passes through StripToBase64Only before it is placed in the Csr field.
        /// </summary>
        internal DeviceRegistrationRequest CreateLegacyDeviceRegistrationRequest(ITenantInfo tenantInfo)
        {
            if (tenantInfo is null)
                throw new ArgumentNullException(nameof(tenantInfo));

            var requestCSR = CreateCertificateSigningRequest(false);
            if (requestCSR is null)
                return null;

            return new DeviceRegistrationRequest
            {
                DeviceAttributes = JsonConvert.SerializeObject(DeviceProperties),
                ServiceTag = ServiceTag,
                TenantName = tenantInfo.TenantName,
                Csr = StripToBase64Only(requestCSR.PublicPem)
            };
        }

        /// <summary>
        /// Forwards all four response fields to the base overload with DeviceValidations.None.
        /// </summary>
        private void StoreRegistrationResponse(DeviceRegistrationSuccessResponse response)
        {
            StoreRegistrationResponse(response.deviceUUID, response.tenantUUID, response.IdentityCert,
                response.TenantPublicCert, DeviceValidations.None);
        }
    }
}
