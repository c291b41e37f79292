// The generated client and models of the ZK service's TService part (written by hand, route convention of
// RENBETIX.Extensions.ClientCore.ApiClients.BaseApiClient).

using System;
using System.Collections.Generic;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.ApiClients;

namespace ZK.Service.TService.NSwag
{
    public partial class ApiException : ApiClientException
    {
        /// <summary>
        /// Passes every argument unchanged to ApiClientException; it adds no members, so it differs
        /// from the base only by type, which CreateApiException below returns.
        /// </summary>
        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(message, statusCode, response, innerException)
        {
        }
    }

    public partial class KFSPUBLICAusweisInfoApiClient : BaseApiClient
    {
        /// <summary>
        /// Derives straight from BaseApiClient and overrides the exception hook itself, since it
        /// has no shared base class.
        /// </summary>
        public KFSPUBLICAusweisInfoApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Hook by which the base client builds its exception; returns this namespace's
        /// ApiException with the same message, status code, response text and inner exception.
        /// </summary>
        protected override ApiClientException CreateApiException(string message, int statusCode, string response, Exception innerException)
            => new ApiException(message, statusCode, response, innerException);

        /// <summary>
        /// nameof makes the operation name equal the method name, so renaming the method changes
        /// the operation that is called.
        /// </summary>
        public DORDALIXAusweisInfoModel GetByUid(ZKRequestDORDALIXAusweisInfoGetByUid body) => Post<DORDALIXAusweisInfoModel>(nameof(GetByUid), body);

        /// <summary>
        /// The response is read as a List and returned through the ICollection interface.
        /// </summary>
        public ICollection<DORDALIXAusweisInfoModel> GetAll(ZKRequestDORDALIXAusweisInfoGetAll body) => Post<List<DORDALIXAusweisInfoModel>>(nameof(GetAll), body);

        public DORDALIXAusweisInfoModel Add(DORDALIXAusweisInfoModel body) => Post<DORDALIXAusweisInfoModel>(nameof(Add), body);

        public DORDALIXAusweisInfoModel Replace(DORDALIXAusweisInfoModel body) => Post<DORDALIXAusweisInfoModel>(nameof(Replace), body);

        /// <summary>
        /// Sends the whole info model, like Add and Replace, not only a name.
        /// </summary>
        public DORDALIXAusweisInfoModel UpdateAnzeigeName(DORDALIXAusweisInfoModel body) => Post<DORDALIXAusweisInfoModel>(nameof(UpdateAnzeigeName), body);
    }

    public partial class DORDALIXAusweisInfoModel { }

    public partial class ZKRequestDORDALIXAusweisInfoGetByUid
    {
        /// <summary>
        /// An int here, where the ZK application models hold ProjectCode as a string.
        /// </summary>
        public int ProjectCode { get; set; }

        public string Uid { get; set; }

        public string MandantToken { get; set; }
    }

    public partial class ZKRequestDORDALIXAusweisInfoGetAll
    {
        public int ProjectCode { get; set; }

        public string MandantToken { get; set; }
    }
}
