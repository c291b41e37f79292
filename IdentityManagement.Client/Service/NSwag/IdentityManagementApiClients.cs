// The generated service clients of the IdentityManagement service, written by hand to the route convention of
// RENBETIX.Extensions.ClientCore.ApiClients.BaseApiClient: POST {BaseUrl}/api/{Client}/{Operation}, JSON body.

using System;
using System.Collections.Generic;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.ApiClients;

namespace IdentityManagement.Service.NSwag
{
    public partial class ApiException : ApiClientException
    {
        /// <summary>
        /// Passes everything through to ApiClientException; this type lets callers catch errors of
        /// this service apart from others.
        /// </summary>
        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(message, statusCode, response, innerException)
        {
        }
    }

    public abstract class ApiClientBase : BaseApiClient
    {
        protected ApiClientBase(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// The base class's exception factory: errors it builds through this hook come out as this
        /// namespace's ApiException.
        /// </summary>
        protected override ApiClientException CreateApiException(string message, int statusCode, string response, Exception innerException)
            => new ApiException(message, statusCode, response, innerException);
    }

    public partial class IdentityManagementApiClient : ApiClientBase
    {
        public IdentityManagementApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>The Authentication service the IDM belongs to; needs no token.</summary>
        public IdmServiceModel GetAuthenticationService() => Post<IdmServiceModel>(nameof(GetAuthenticationService), null);

        /// <summary>The first service of the category for the mandant, or null.</summary>
        public IdmServiceModel GetServiceByCategoryForMandantV2(IdmRequestGetServiceByCategoryForMandant body) => Post<IdmServiceModel>(nameof(GetServiceByCategoryForMandantV2), body);

        /// <summary>
        /// Reads the body as a List, which is returned as the ICollection; the wrapper client turns
        /// it into an array.
        /// </summary>
        public ICollection<IdmServiceModel> GetServicesByCategoryForMandantV2(IdmRequestGetServiceByCategoryForMandant body) => Post<List<IdmServiceModel>>(nameof(GetServicesByCategoryForMandantV2), body);

        /// <summary>Null when no MAT has the token.</summary>
        public IdmDeviceIdentityModelV2 GetMATByToken(IdmRequestMAT body) => Post<IdmDeviceIdentityModelV2>(nameof(GetMATByToken), body);

        /// <summary>
        /// The operation name is taken from the method via nameof, so renaming any of these methods
        /// changes the route it calls.
        /// </summary>
        public IdmDeviceIdentityModelV2 AddMAT(IdmRequestMAT body) => Post<IdmDeviceIdentityModelV2>(nameof(AddMAT), body);

        public IdmDeviceIdentityModelV2 EditMAT(IdmRequestMAT body) => Post<IdmDeviceIdentityModelV2>(nameof(EditMAT), body);

        /// <summary>Returns the external token now set on the MAT.</summary>
        public string AddExternalTokenForMAT(IdmRequestMAT body) => Post<string>(nameof(AddExternalTokenForMAT), body);

        /// <summary>
        /// Uses the Post overload without a result type, so nothing comes back to the caller.
        /// </summary>
        public void DeleteMAT(IdmRequestMAT body) => Post(nameof(DeleteMAT), body);

        public void DeleteExternalTokenForMAT(IdmRequestMAT body) => Post(nameof(DeleteExternalTokenForMAT), body);
    }

    public partial class FirmwareApiClient : ApiClientBase
    {
        /// <summary>
        /// Same base class and error type as the IdentityManagement client; only the operations
        /// differ.
        /// </summary>
        public FirmwareApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// Both firmware operations send the same feed-and-platform request model.
        /// </summary>
        public IdmResponseCheckForLatestFirmware CheckForLatestFirmware(IdmRequestFirmware body) => Post<IdmResponseCheckForLatestFirmware>(nameof(CheckForLatestFirmware), body);

        /// <summary>
        /// Returns the service's file model; FirmwareClient repackages it.
        /// </summary>
        public IdmResponseDownloadLatestFirmware DownloadLatestFirmware(IdmRequestFirmware body) => Post<IdmResponseDownloadLatestFirmware>(nameof(DownloadLatestFirmware), body);
    }
}
