/*
 * Sends GET and POST requests through one RestSharp client and turns the answers into objects with
 * Newtonsoft.Json. ExecutePost and ExecuteGet set the method, and POST also sets the body as JSON
 * text or gzip-compressed bytes. Both hand over to Execute, which adds the bearer and Accept
 * headers, runs the request, records the status in ResponseError and deserializes only a 2xx
 * answer that has content. BaseUri and RemoteCertificateVerifier write straight through to the
 * shared client, so they apply to every later request. RestJsonSerializer is a separate
 * IRestSerializer that reads and writes through Newtonsoft.Json.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.Communication.Interfaces;
using DaldeLix.Security.Interfaces;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serialization;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.Helpers
{
    /// <summary>
    /// The plug-ins' REST client (RestSharp): JSON bodies, an optional bearer token, the server certificate
    /// checked by the plug-in's verifier. The HTTP status of the last request is kept in ResponseError; a
    /// request that does not reach the server throws a WebException.
    /// </summary>
    public class RestServiceProviderWrapper : IRestServiceProviderWrapper
    {
        private readonly ILogHelper _logHelper;
        private ISslCertVerifier _remoteCertificateVerifier;

        public RestServiceProviderWrapper(IAgent agent, ILogHelper logHelper)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            RestClient = new RestClient();
            // Status 0 until the first request runs, so a caller reading ResponseError before any
            // request sees no HTTP status.
            ResponseError = new ServerResponseError { StatusCode = 0 };
        }

        public Uri BaseUri
        {
            get => RestClient.BaseUrl;
            set => RestClient.BaseUrl = value;
        }

        public ISslCertVerifier RemoteCertificateVerifier
        {
            get => _remoteCertificateVerifier;
            set
            {
                _remoteCertificateVerifier = value;
                // Hooks the verifier's method into the client's certificate check; setting null
                // removes the callback instead of keeping the previous verifier's one.
                RestClient.RemoteCertificateValidationCallback = value == null ? null : value.ValidateServerCertificate;
            }
        }

        public RestClient RestClient { get; }

        public IServerResponse ResponseError { get; private set; }

        public TResponseData ExecutePost<TResponseData, TRequestData>(IRestRequest request, TRequestData bodyObject, string authorizationToken = null,
            bool serializeToJson = true, bool zipPayload = false, bool addAcceptHeader = true) where TResponseData : class, new()
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.Method = Method.POST;
            // Without JSON serialization the object's string form is sent as is, still labeled
            // application/json. A body that is already JSON text should go this way, because
            // SerializeObject would quote a string again as a JSON string literal.
            var body = serializeToJson ? JsonConvert.SerializeObject(bodyObject) : Convert.ToString(bodyObject);
            if (zipPayload)
            {
                // The Content-Encoding header tells the server that the body bytes from Zip are
                // gzip, while the content type stays application/json.
                request.AddHeader("Content-Encoding", "gzip");
                request.AddParameter("application/json", Zip(body), ParameterType.RequestBody);
            }
            else
            {
                request.AddParameter("application/json", body, ParameterType.RequestBody);
            }

            return Execute<TResponseData>(request, authorizationToken, addAcceptHeader);
        }

        public TResponseData ExecuteGet<TResponseData>(IRestRequest request, string authorizationToken = null, bool addAcceptHeader = true)
            where TResponseData : class, new()
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.Method = Method.GET;
            return Execute<TResponseData>(request, authorizationToken, addAcceptHeader);
        }

        private TResponseData Execute<TResponseData>(IRestRequest request, string authorizationToken, bool addAcceptHeader)
            where TResponseData : class, new()
        {
            if (!string.IsNullOrEmpty(authorizationToken))
            {
                request.AddHeader("Authorization", "Bearer " + authorizationToken);
            }

            if (addAcceptHeader)
            {
                request.AddHeader("Accept", "application/json");
            }

            _logHelper.LogTrace($"{request.Method} {BaseUri}{request.Resource}");
            var response = RestClient.Execute(request);
            // ResponseError is replaced before the completion check, so even a request that throws
            // below leaves its status and error message there for the caller; a null status
            // description falls back to the error message.
            ResponseError = new ServerResponseError(response.StatusCode, response.StatusDescription ?? response.ErrorMessage);

            if (response.ResponseStatus != ResponseStatus.Completed)
            {
                // The request did not reach the server (no connection, time out, name resolution).
                throw response.ErrorException as WebException
                      ?? new WebException(response.ErrorMessage ?? "The request failed", response.ErrorException, WebExceptionStatus.ConnectFailure, null);
            }

            _logHelper.LogTrace($"{request.Method} {request.Resource} -> {(int)response.StatusCode} {response.StatusCode}");
            // A non-2xx status or an empty or whitespace body yields null, for example on 404 or
            // 204 No Content; callers tell these apart through ResponseError.
            if (!IsSuccess(response.StatusCode) || string.IsNullOrWhiteSpace(response.Content))
            {
                return null;
            }

            // A body that is not valid JSON for TResponseData makes Newtonsoft.Json throw here
            // rather than return null.
            return JsonConvert.DeserializeObject<TResponseData>(response.Content);
        }

        /// <summary>
        /// The range 200 to 299 is inclusive: 299 counts as success, 300 does not.
        /// </summary>
        private static bool IsSuccess(HttpStatusCode statusCode) => (int)statusCode >= 200 && (int)statusCode < 300;

        private static byte[] Zip(string text)
        {
            using (var output = new MemoryStream())
            {
                // The gzip stream is disposed before ToArray so its final block and trailer reach
                // the memory stream; ToArray still works although disposing the gzip stream also
                // closes the memory stream.
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    gzip.Write(bytes, 0, bytes.Length);
                }

                return output.ToArray();
            }
        }
    }

    /// <summary>
    /// RestSharp serializer over Newtonsoft.Json, so the [JsonProperty] names of the data objects apply.
    /// </summary>
    public class RestJsonSerializer : IRestSerializer
    {
        /// <summary>
        /// The content types this serializer declares it can read, including the *+json wildcard
        /// for JSON types with a suffix.
        /// </summary>
        public string[] SupportedContentTypes { get; } = { "application/json", "text/json", "text/x-json", "*+json" };

        public DataFormat DataFormat => DataFormat.Json;

        public string ContentType { get; set; } = "application/json";

        public string Serialize(object obj) => JsonConvert.SerializeObject(obj);

        /// <summary>
        /// A null parameter serializes as the JSON text null instead of throwing.
        /// </summary>
        public string Serialize(Parameter parameter) => JsonConvert.SerializeObject(parameter?.Value);

        public T Deserialize<T>(IRestResponse response) => JsonConvert.DeserializeObject<T>(response.Content);
    }
}
