/*
 * Posts a SIEM payload as JSON to the "events" path under a base URL given per call, using the
 * inherited REST wrapper, and turns the outcome into a SiemIntegrationUploadResult. Each call sets
 * the wrapper's base URI and certificate verifier before posting, so those are instance state that
 * the next call replaces. Network failures are split into name-resolution failures and other
 * connection failures, which the sender uses to decide whether to post again.
 */
using DaldeLix.Interfaces;
using DaldeLix.Security.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Helpers;
using System;
using System.Net;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using Newtonsoft.Json;
using RestSharp;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Rest
{
    public class SiemIntegrationRestProvider : RestServiceProviderWrapper, ISiemIntegrationRestProvider
    {
        private const string UploadApiPath = "events";

        private readonly ILogHelper _logHelper;

        public SiemIntegrationRestProvider(IAgent agent, ILogHelper logHelper) : base(agent, logHelper)
        {
            _logHelper = logHelper;
        }

        /// <summary>
        /// Exceptions from the post are caught here and not passed to the caller: a WebException
        /// sets one failure flag, any other exception is only logged, and on every path StatusCode
        /// is then copied from ResponseError.
        /// </summary>
        public SiemIntegrationUploadResult PostSiemPayload(ISiemIntegrationDataPayload payload, string bearerToken, Uri baseUrl, ISslCertVerifier certVerifier)
        {
            _logHelper.LogDebug($"{nameof(PostSiemPayload)} - Begin");

            var request = new RestRequest(UploadApiPath, Method.POST);
            var result = new SiemIntegrationUploadResult();

            try
            {
                BaseUri = baseUrl;
                RemoteCertificateVerifier = certVerifier;
                RestClient.UseSerializer<RestJsonSerializer>();

                var body = JsonConvert.SerializeObject(payload);
                ExecutePost<RestResponse, string>(request, body, bearerToken);

                // Only HTTP 200 is logged as success; any other status, such as 201 or 401, is
                // logged as a failure and left for the caller to inspect through StatusCode.
                if (ResponseError.StatusCode == HttpStatusCode.OK)
                {
                    _logHelper.LogInfo($"{nameof(PostSiemPayload)} - Successful");
                }
                else
                {
                    _logHelper.LogError($"{nameof(PostSiemPayload)} - Failed (Http status code = {ResponseError.StatusCode})");
                }
            }
            catch (WebException e)
            {
                _logHelper.LogWarning($"Network issue - {e.Message} (exception status: {e.Status})");
                // A DNS lookup failure sets FailedToResolveHost, while any other status, such as a
                // refused connection or a timeout, sets FailedToConnectToHost, so each
                // WebException sets exactly one flag.
                if (e.Status == WebExceptionStatus.NameResolutionFailure)
                {
                    result.FailedToResolveHost = true;
                }
                else
                {
                    result.FailedToConnectToHost = true;
                }
            }
            catch (Exception e)
            {
                _logHelper.LogException($"{nameof(PostSiemPayload)} - Exception", e);
            }

            result.StatusCode = ResponseError.StatusCode;
            _logHelper.LogDebug($"{nameof(PostSiemPayload)} - End");
            return result;
        }
    }
}
