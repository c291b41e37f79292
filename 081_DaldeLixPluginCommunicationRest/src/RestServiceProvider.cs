using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Text;
using DaldeLix.Common;
using DaldeLix.Helper;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.Communication.Interfaces;
using DaldeLix.Security.Interfaces;
using Microsoft.Win32;
using RestSharp;

namespace DaldeLix.Plugin.Communication.Rest
{
    /// <summary>
    /// Rest Communication Service provider using the RestSharp library.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class RestServiceProvider : ICommunicationProvider
    {
        private ISslCertVerifier _remoteCertificateVerifier;
        private const string ProxyImpersonationFlagName = "ProxyImpersonationFlag";
        private const bool UseImpersonationDefaultValue = false;
        private readonly object _remoteCertificateValidationCallbackSync = new object();

        /// <summary>
        /// gets or sets a value that indicates the default time format to be utilized during json serialization.
        /// </summary>
        public DateTimeFormat DefaultDateTimeFormat { get; set; }

        /// <summary>
        /// Agent instance
        /// </summary>
        protected IAgent Agent { get; private set; }

        /// <summary>
        /// Logger Instance.
        /// This property has been deprecated. Please use Logger property
        /// </summary>
        [Obsolete("This property has been deprecated. Please use Logger property")]
        protected Log Log { get { return Logger as Log; } }

        /// <summary>
        /// Logger Instance.
        /// This property can accept any type which inherits from the ILog interface
        /// </summary>
        protected ILog Logger { get; private set; }
        private bool _useTls12 = true;

        /// <summary>
        /// Gets/Sets the Response Error
        /// </summary>
        public IServerResponse ResponseError { get; set; }

        /// <summary>
        /// Response status class
        /// </summary>
        public IServerInfo ServerInfo { get; set; }

        /// <summary>
        /// Custom Proxy Information for overriding the default System proxy
        /// </summary>
        public IWebProxy CustomProxyInfo { get; set; }

        /// <summary>
        /// RestClient being used by the communication service provider for making all the calls
        /// </summary>
        public RestClient RestClient { get; private set; }

        /// <summary>
        /// RestRequest Url
        /// </summary>
        public Uri RequestUrl { get; set; }

        /// <summary>
        /// Initializes an instance of the class RestServiceProvider
        /// </summary>
        /// <param name="agent">LORVENIA agent</param>
        /// <param name="logger">logger instance</param>
        public RestServiceProvider(IAgent agent, ILog logger)
        {
            Agent = agent;
            Logger = logger;
            DefaultDateTimeFormat = new DateTimeFormat("yyyy-MM-dd HH:mm:ss");
            UseTLS12 = true;

            RestClient = new RestClient
            {
                ThrowOnAnyError = false,
                Timeout = (int)TimeSpan.FromSeconds(100).TotalMilliseconds
            };
        }

        /// <summary>
        /// Initializes an instance of the class RestServiceProvider
        /// </summary>
        /// <param name="agent">LORVENIA agent</param>
        /// <param name="logger">logger instance</param>
        /// <param name="baseUrl">base url</param>
        public RestServiceProvider(IAgent agent, ILog logger, Uri baseUrl) : this(agent, logger)
        {
            BaseUri = baseUrl;
        }
        /// <summary>
        /// Gets the base URI the current <see cref="RestClient"/> uses
        /// </summary>
        public Uri BaseUri
        {
            get => RestClient.BaseUrl;
            // The same client keeps its timeout, error mode, proxy and certificate callback.
            set => RestClient.BaseUrl = value;
        }

        /// <summary>
        /// Dictates if the system should be utilizing TLS1.2 for the secure calls.
        /// </summary>
        /// <remarks>
        /// Since the supported protocol versions are TLS1.2, setting this flag to false means TLS1.2 is being used
        /// </remarks>
        public bool UseTLS12
        {
            get
            {
                return _useTls12;
            }
            set
            {
                _useTls12 = value;
                if (_useTls12)
                {
                    SetSecureSecurityProtocol(SecureSecurityProtocolType.Tls12);
                }
                else
                {
                    // Turning this off has no effect: the flag is forced back to true, so the
                    // getter always returns true and the protocol method is not called on the
                    // false path.
                    _useTls12 = true;
                }
            }
        }

        /// <summary>
        /// Used to configure the Secure Security protocol based on user's choice
        /// </summary>
        /// <param name="secureSecurityProtocolType">Enum object to denote the secure security protocol being used.</param>
        public void SetSecureSecurityProtocol(SecureSecurityProtocolType secureSecurityProtocolType = SecureSecurityProtocolType.Tls12)
        {
            // The TLS version is negotiated by the runtime and the OS; this method only validates and logs the request.
            if (secureSecurityProtocolType.HasFlag(SecureSecurityProtocolType.Tls12))
            {
                Logger?.Info("TLS 1.2 minimum requested. On .NET Core / .NET 5+ / .NET 10, this is enforced implicitly by the runtime security defaults.");
            }

            // The check passes when either TLS 1.2 or TLS 1.3 is in the flags, so a TLS 1.3-only
            // value passes without the TLS 1.2 log line. Any value with neither flag throws.
            if (!secureSecurityProtocolType.HasFlag(SecureSecurityProtocolType.Tls12) &&
                !secureSecurityProtocolType.HasFlag(SecureSecurityProtocolType.Tls13))
            {
                Logger?.Error($"{nameof(SetSecureSecurityProtocol)} called with unsupported value: {secureSecurityProtocolType}");
                throw new InvalidOperationException("SetSecureSecurityProtocol requires at least TLS 1.2.");
            }

            Logger?.Info("Security protocol negotiation is fully managed by the .NET runtime and OS. The highest mutually supported TLS version will be used.");
        }

        /// <summary>
        /// RemoteCertificateVerifier Instance Getter
        /// </summary>
        public ISslCertVerifier RemoteCertificateVerifier
        {
            get { return _remoteCertificateVerifier; }
            set
            {
                // The verifier decides on every server certificate this client (and its
                // impersonated copies) sees, so pinning and constraints apply to each call.
                lock (_remoteCertificateValidationCallbackSync)
                {
                    _remoteCertificateVerifier = value;
                    RestClient.RemoteCertificateValidationCallback = value == null ? null : new RemoteCertificateValidationCallback(value.ValidateServerCertificate);
                }
            }
        }

        /// <summary>
        /// This method returns a boolean indicating if the ssl cert trust errors need to be
        /// ignored base on the machine registry entry.
        /// </summary>
        /// <returns>bool indicating whether to ignore cert trust errors</returns>
        /// <remarks>
        /// 1) The logged user on the machine will have the access to read ssl cert validation registry key
        /// 2) The flag is dynamic as the agent will continue to periodically query the flag and
        ///    depending on whether the ssl cert trust needs to be ignored, the behavior will change.
        /// </remarks>
        protected bool ShouldIgnoreCertTrustErrors()
        {
            var ignoreCertTrustError = false;
            if (Agent != null)
            {
                // The key is opened read-only under HKLM, so reading it needs no write rights. A
                // missing key or agent returns false.
                using (var key = Registry.LocalMachine.OpenSubKey(Agent.RegPathAgentParam, false))
                {
                    if (key != null)
                    {
                        var regValueKey = new RegKeyValueBoolean("DisableSSLCertTrust");
                        // A value that is missing or of the wrong registry type counts as false,
                        // not as an error.
                        if (regValueKey.IsValueSet(key) && regValueKey.IsTypeCorrect(key))
                        {
                            ignoreCertTrustError = regValueKey.GetValue(key);
                        }
                    }
                }
            }

            return ignoreCertTrustError;
        }

        /// <summary>
        /// This method is used to gzip zip a string.
        /// </summary>
        /// <param name="str">string which needs to be zipped</param>
        /// <returns>zipped byte array</returns>
        public byte[] Zip(string str)
        {
            // Null or empty input returns null, not an empty gzip stream, so a caller that sends
            // the result as the body sends no bytes.
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            try
            {
                var bytes = Encoding.UTF8.GetBytes(str);
                using (var msi = new MemoryStream())
                {
                    // The leaveOpen argument is true so the outer MemoryStream stays usable after
                    // the GZipStream is disposed. The gzip footer is written only on dispose, so
                    // ToArray must come after this block closes.
                    using (GZipStream gz = new GZipStream(msi, CompressionMode.Compress, true))
                    {
                        using (MemoryStream ms = new MemoryStream(bytes))
                        {
                            ms.CopyTo(gz);
                        }
                    }

                    // A gzip stream of any length is returned, for example about 20 bytes of
                    // header and footer plus the deflated data for a short string.
                    return msi.ToArray();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and turned into null instead of thrown, so a zipped POST can
                // go out with a null body.
                Logger?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Provides the ability to make an POST request using the RestRequest paramater instance.
        /// </summary>
        /// <typeparam name="TResponseData">response type</typeparam>
        /// <typeparam name="TRequestData">request type</typeparam>
        /// <param name="request">RestRequest instance to help with setting of parameters, resources etc. before the execute operation</param>
        /// <param name="bodyObject">request body object</param>
        /// <param name="authorizationToken">'lorvenia-token' for the request header when making calls to SBR</param>
        /// <param name="serializeToJson">Dictates if the request body object needs to be serialized to json false indicates the passed in object is string or stream</param>
        /// <param name="zipPayload">indicates if the payload must be zipped.</param>
        /// <returns>response object or can throw web exception if there is any other status that isn't in the 2XX range</returns>
        [Obsolete("Use the ExecutePostWithDefaultErrorData{TResponseData, TRequestData}(RestRequest, TRequestData, string, bool, bool) or ExecutePost{TResponseData, TRequestData, TServerErrorResoponse}(RestRequest, TRequestData, string, bool, bool)")]
        public TResponseData ExecutePost<TResponseData, TRequestData>(RestRequest request, TRequestData bodyObject, string authorizationToken = null, bool serializeToJson = true, bool zipPayload = false) where TResponseData : class, new()
        {
            // The legacy overload reads 400 error bodies as a string-to-object dictionary, then
            // unwraps them through ExtractResult.
            return ExtractResult(ExecutePost<TResponseData, TRequestData, Dictionary<string, object>>(request, bodyObject, authorizationToken, serializeToJson, zipPayload));
        }

        /// <summary>
        /// Provides the ability to make an POST request using the RestRequest paramater instance.
        /// </summary>
        /// <typeparam name="TResponseData">response type</typeparam>
        /// <typeparam name="TRequestData">request type</typeparam>
        /// <typeparam name="TServerErrorResoponse">response error type on 400</typeparam>
        /// <param name="request">RestRequest instance to help with setting of parameters, resources etc. before the execute operation</param>
        /// <param name="bodyObject">request body object</param>
        /// <param name="authorizationToken">'lorvenia-token' for the request header when making calls to SBR</param>
        /// <param name="serializeToJson">Dictates if the request body object needs to be serialized to json false indicates the passed in object is string or stream</param>
        /// <param name="zipPayload">indicates if the payload must be zipped.</param>
        /// <returns>ExecuteResult instance of TResponseData, TServerErrorResoponse types</returns>
        public ExecuteResult<TResponseData, TServerErrorResoponse> ExecutePost<TResponseData, TRequestData, TServerErrorResoponse>(RestRequest request, TRequestData bodyObject, string authorizationToken = null, bool serializeToJson = true, bool zipPayload = false)
            where TResponseData : class, new()
        {
            ValidationUtils.ThrowIfArgumentNull(request, nameof(request), null);

            // The method is forced to POST whatever the caller set on the request.
            request.Method = Method.POST;
            if (!string.IsNullOrEmpty(authorizationToken))
            {
                request.AddHeader("authorization", authorizationToken);
            }

            if (bodyObject != null)
            {
                string requestString;

                if (serializeToJson)
                {
                    byte[] bodyObjectBytes = null;
                    // EmitTypeInformation.Never keeps "__type" hints out of the JSON.
                    // DefaultDateTimeFormat gives dates as text like "2024-01-31 13:05:00" instead
                    // of the DataContract "/Date(...)/" form.
                    var jsonSerializer = new DataContractJsonSerializer(typeof(TRequestData), new DataContractJsonSerializerSettings()
                    {
                        DateTimeFormat = DefaultDateTimeFormat,
                        EmitTypeInformation = EmitTypeInformation.Never
                    });

                    using (var ms = new MemoryStream())
                    {
                        jsonSerializer.WriteObject(ms, bodyObject);
                        bodyObjectBytes = ms.ToArray();
                    }

                    requestString = Encoding.UTF8.GetString(bodyObjectBytes, 0, bodyObjectBytes.Length);
                }
                else
                {
                    // When serializeToJson is false the body is the stream's content, or ToString()
                    // of any other object.
                    requestString = bodyObject is Stream stream ? new StreamReader(stream).ReadToEnd() : bodyObject.ToString();
                }

                // The header is set as application/json even on the gzip path, where the body
                // parameter uses a different content type.
                request.AddHeader("content-type", "application/json");

                if (zipPayload)
                {
                    // Zip returns null for an empty string or when compression fails; that null is
                    // passed on as the body.
                    var compressedBytes = Zip(requestString);
                    request.RequestFormat = DataFormat.Json;
                    request.AddHeader("accept", "application/vnd.torritix.api+gzip;v1");
                    // The parameter name serves as the body content type, so the gzip body is
                    // labelled with the vendor gzip media type.
                    request.AddParameter("application/vnd.torritix.api+gzip;v1", compressedBytes, ParameterType.RequestBody);
                }
                else
                {
                    request.AddHeader("accept", "application/vnd.ddsp.decl.v1+json");
                    request.AddParameter("application/json", requestString, ParameterType.RequestBody);
                }
            }

            var response = this.Execute<TResponseData>(request);
            // ResponseError is replaced on every call, so it only describes the latest request.
            // The instance is not safe for concurrent calls that read it.
            ResponseError = new ServerResponseError(response.StatusCode, response.StatusDescription);
            // Result may throw WebException for any non-2xx status except 400, so this method does
            // not always return.
            return this.Result<TResponseData, TServerErrorResoponse>(response);
        }

        /// <summary>
        /// Provides the ability to make a GET request using the RestRequest paramater instance.
        /// </summary>
        /// <typeparam name="TResponseData">response type</typeparam>
        /// <typeparam name="TServerErrorResoponse">response error type on 400</typeparam>
        /// <param name="request">RestRequest instance to help with setting of parameters, resources etc. before the execute operation</param>
        /// <param name="authorizationToken">'lorvenia-token' for the request header when making calls to SBR</param>
        /// <param name="addAcceptHeader">adds ddsp json header to lorvenia-comm request header, which is used to return a sbr json message</param>
        /// <returns>ExecuteResult instance of TResponseData, TServerErrorResoponse types</returns>
        public ExecuteResult<TResponseData, TServerErrorResoponse> ExecuteGet<TResponseData, TServerErrorResoponse>(RestRequest request, string authorizationToken = null, bool addAcceptHeader = true)
            where TResponseData : class, new()
        {
            ValidationUtils.ThrowIfArgumentNull(request, nameof(request), null);

            // The method is forced to GET. Headers are added, not replaced, so reusing a request
            // object repeats them.
            request.Method = Method.GET;
            if (!string.IsNullOrEmpty(authorizationToken))
            {
                request.AddHeader("authorization", authorizationToken);
            }

            if (addAcceptHeader)
            {
                request.AddHeader("accept", "application/vnd.ddsp.decl.v1+json");
            }

            var response = this.Execute<TResponseData>(request);
            ResponseError = new ServerResponseError(response.StatusCode, response.StatusDescription);
            return this.Result<TResponseData, TServerErrorResoponse>(response);
        }

        /// <summary>
        /// Builds Execute Result
        /// </summary>
        /// <typeparam name="TResponseData">response type</typeparam>
        /// <typeparam name="TServerErrorResoponse">status info type for 400 status code</typeparam>
        /// <param name="response">rest response object</param>
        /// <returns>Execute Result object</returns>
        private ExecuteResult<TResponseData, TServerErrorResoponse> Result<TResponseData, TServerErrorResoponse>(IRestResponse<TResponseData> response)
            where TResponseData : class, new()
        {
            // Only 2xx counts as success. Status 0 means no HTTP reply at all: DNS, connect, TLS
            // or timeout failure.
            if (!ResponseExtension.IsSuccessful(response))
            {
                if (response.StatusCode == 0)
                {
                    // The transport exception is kept as the inner exception. The message can be
                    // null when RestSharp gave no ErrorException.
                    throw new WebException(response.ErrorException?.Message, response.ErrorException);
                }
                else if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    // Only 400 is turned into a typed result. Other 4xx and 5xx codes throw, and
                    // their bodies are dropped.
                    return this.BadRequestHandler<TResponseData, TServerErrorResoponse>(response);
                }
                else
                {
                    // This path carries only the status text, with no body and no inner exception.
                    throw new WebException(response.StatusDescription);
                }
            }

            return ExecuteResult<TResponseData, TServerErrorResoponse>(response);
        }

        private static ExecuteResult<TResponseData, TServerErrorResoponse> ExecuteResult<TResponseData, TServerErrorResoponse>(IRestResponse<TResponseData> response) where TResponseData : class, new()
        {
            var result = new ExecuteResult<TResponseData, TServerErrorResoponse>()
            {
                StatusCode = response.StatusCode,
                Response = response.Data
            };
            return result;
        }


        /// <summary>
        /// Provides the ability to make a GET request using the RestRequest paramater instance.
        /// </summary>
        /// <typeparam name="TResponseData">response type</typeparam>
        /// <param name="request">RestRequest instance to help with setting of parameters, resources etc. before the execute operation</param>
        /// <param name="authorizationToken">'lorvenia-token' for the request header when making calls to SBR</param>
        /// <param name="addAcceptHeader">adds ddsp json header to lorvenia-comm request header, which is used to return a sbr json message</param>
        /// <returns>TResponseData response or can throw web exception if there is any other status that isn't in the 2XX range</returns>
        [Obsolete("Use the ExecuteGetWithDefaultErrorData{TResponseData}(RestRequest, string, bool) or ExecuteGet{TResponseData, TServerErrorResoponse}(RestRequest, string, bool)")]
        public TResponseData ExecuteGet<TResponseData>(RestRequest request, string authorizationToken = null, bool addAcceptHeader = true)
            where TResponseData : class, new()
        {
            return ExtractResult(ExecuteGet<TResponseData, Dictionary<string, object>>(request, authorizationToken, addAcceptHeader));
        }

        /// <summary>
        /// Provides the ability to make a GET request using the RestRequest paramater instance.
        /// </summary>
        /// <typeparam name="TResponseData">response type</typeparam>
        /// <param name="request">RestRequest instance to help with setting of parameters, resources etc. before the execute operation</param>
        /// <param name="authorizationToken">'lorvenia-token' for the request header when making calls to SBR</param>
        /// <param name="addAcceptHeader">adds ddsp json header to lorvenia-comm request header, which is used to return a sbr json message</param>
        /// <returns>ExecuteResult instance of TResponseData types</returns>
        public ExecuteResult<TResponseData, Dictionary<string, object>> ExecuteGetWithDefaultErrorData<TResponseData>(RestRequest request, string authorizationToken = null, bool addAcceptHeader = true)
            where TResponseData : class, new()
        {
            return ExecuteGet<TResponseData, Dictionary<string, object>>(request, authorizationToken, addAcceptHeader);
        }

        /// <summary>
        /// Provides the ability to make an POST request using the RestRequest paramater instance.
        /// </summary>
        /// <typeparam name="TResponseData">response type</typeparam>
        /// <typeparam name="TRequestData">request type</typeparam>
        /// <param name="request">RestRequest instance to help with setting of parameters, resources etc. before the execute operation</param>
        /// <param name="bodyObject">request body object</param>
        /// <param name="authorizationToken">'lorvenia-token' for the request header when making calls to SBR</param>
        /// <param name="serializeToJson">Dictates if the request body object needs to be serialized to json false indicates the passed in object is string or stream</param>
        /// <param name="zipPayload">indicates if the payload must be zipped.</param>
        /// <returns>ExecuteResult instance of TResponseData type and Dictionary<string, object> for 400 status code</returns>
        public ExecuteResult<TResponseData, Dictionary<string, object>> ExecutePostWithDefaultErrorData<TResponseData, TRequestData>(RestRequest request, TRequestData bodyObject, string authorizationToken = null, bool serializeToJson = true, bool zipPayload = false)
            where TResponseData : class, new()
        {
            return ExecutePost<TResponseData, TRequestData, Dictionary<string, object>>(request, bodyObject, authorizationToken, serializeToJson, zipPayload);
        }

        /// <summary>
        /// Extract result from ExecuteResult object
        /// </summary>
        /// <typeparam name="TResponseData">response type</typeparam>
        /// <param name="executeResult">ExecuteResult instance</param>
        /// <returns>response object</returns>
        private TResponseData ExtractResult<TResponseData>(ExecuteResult<TResponseData, Dictionary<string, object>> executeResult)
            where TResponseData : class, new()
        {
            // IsValid is defined on ExecuteResult. An invalid or null result becomes
            // ArgumentNullException, which callers of the legacy methods must expect.
            if (executeResult == null || !executeResult.IsValid())
            {
                throw new ArgumentNullException("Request could not be completed as the result of the request was null");
            }

            if (executeResult.StatusCode.IsSuccessful())
            {
                return executeResult.Response;
            }

            // This assumes the 400 body is a JSON object with a "message" key. Without that key
            // the dictionary indexer throws KeyNotFoundException. Error is also null when the
            // server body deserialized to null.
            ResponseError.Description = executeResult.Error["message"] as string;
            // The error dictionary cast to TResponseData is null unless TResponseData is a
            // dictionary type, so legacy callers usually get null on 400.
            return executeResult.Error as TResponseData;
        }

        /// <summary>
        /// Handler for bad request
        /// </summary>
        /// <typeparam name="TResponseData">response type</typeparam>
        /// <typeparam name="TServerErrorResoponse">error response type for a 400 status code</typeparam>
        /// <param name="response">rest response object</param>
        /// <returns>Execute Result object</returns>
        private ExecuteResult<TResponseData, TServerErrorResoponse> BadRequestHandler<TResponseData, TServerErrorResoponse>(IRestResponse<TResponseData> response)
            where TResponseData : class, new()
        {
            if (response == null)
            {
                throw new ArgumentNullException("response", "Cannot process null response");
            }

            TServerErrorResoponse deSerializedResponse = default;
            try
            {
                // A null Content throws inside GetBytes, and that is caught and rethrown as
                // WebException below.
                using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(response.Content)))
                {
                    // RawErrorData points at a stream that is disposed when this using block ends,
                    // so it is unreadable after the method returns.
                    ResponseError.RawErrorData = ms;
                    // UseSimpleDictionaryFormat reads a plain JSON object such as {"message":"x"}
                    // into a dictionary, not the key/value array form.
                    var serializer = new DataContractJsonSerializer(typeof(TServerErrorResoponse), new DataContractJsonSerializerSettings() { UseSimpleDictionaryFormat = true });
                    deSerializedResponse = (TServerErrorResoponse)serializer.ReadObject(ms);
                }
            }
            catch (Exception ex)
            {
                Logger?.Error(ex.ToString());
                throw new WebException("Could Not de-serialize the response content. Please check the inner exception", ex);
            }

            if (deSerializedResponse != null)
            {
                Logger?.Error($"Bad request reported by server. it is of type {typeof(TServerErrorResoponse)}");
                return new ExecuteResult<TResponseData, TServerErrorResoponse>()
                {
                    StatusCode = response.StatusCode,
                    Error = deSerializedResponse
                };
            }

            // A body that deserializes to null, such as "null", gives an empty result with no
            // status code or error.
            return new ExecuteResult<TResponseData, TServerErrorResoponse>();
        }
        /// <summary>
        /// Method to perform the execution of a request and return a RestResponse
        /// </summary>
        /// <param name="request">Request parameters</param>
        /// <returns>rest RestResponse</returns>
        public IRestResponse Execute(RestRequest request)
        {
            IRestResponse tempResponse = null;
            bool useImpersonation = false;

            if (Agent != null)
            {
                Logger?.Trace("Execute - Have LORVENIA agent, attempting to read from dynamic store");
                // The flag lives in the agent's dynamic store, so one switch to impersonation
                // lasts for later calls until something resets it.
                var useImpersonationValue = Agent.DynamicValueGet(ProxyImpersonationFlagName, typeof(bool));
                if (useImpersonationValue is bool b)
                {
                    useImpersonation = b;
                    Logger?.Info($"Execute - {nameof(ProxyImpersonationFlagName)} setting useImpersonation to {useImpersonation}");
                }
            }

            Logger?.Trace("Execute - useImpersonation {0}", useImpersonation);
            var failure = false;

            // Headers are added before the first try, and the same request object is reused for
            // the retry, so the retry carries them too.
            AddSecurityHeaders(request);

            if (!useImpersonation)
            {
                try
                {
                    tempResponse = RestClient.Execute(request);
                    if (!ResponseExtension.IsSuccessful(tempResponse))
                    {
                        LogFailureResponse(tempResponse, "Execute Non-Impersonation");
                        // Only a transport failure (status 0) or an exception starts the retry. An
                        // HTTP error reply such as 407 or 500 does not, because a reply proves the
                        // route worked.
                        if (tempResponse.StatusCode == 0)
                        {
                            Logger?.Info("Execute Non-Impersonation - got status code of 0");
                            Logger?.Trace(tempResponse.ErrorMessage);
                            failure = true;
                            Logger?.Trace($"Execute Non-Impersonation - set  {nameof(failure)} to {failure} due to status code of {tempResponse.StatusCode}");
                        }
                        else
                        {
                            Logger?.Info($"Execute Non-Impersonation - got status code of {tempResponse.StatusCode}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    failure = true;
                    Logger?.Error(ex, $"Execute Non-Impersonation - set  {nameof(failure)} to {failure} due to Exception");
                }
            }
            // impersonate user if unable to get response
            if (useImpersonation | failure)
            {
                // The retry runs as the logged-in user, because the service account cannot see
                // that user's system proxy.
                tempResponse = ProxyImpersonate(request);

                if (Agent != null)
                {
                    //Once impersonation is successful, set the flag to true
                    Logger?.Trace("Execute Impersonation - Setting proxy impersonation flag to true");
                    // The flag is set even when the impersonated call fails too, so every later
                    // call skips the direct attempt.
                    Agent.DynamicValueSet(ProxyImpersonationFlagName, true);
                }

                // ProxyImpersonate can return null if RunImpersonated does not run the callback.
                // IsSuccessful treats null as failure, but the StatusCode read below would then
                // throw.
                if (!ResponseExtension.IsSuccessful(tempResponse))
                {
                    if (tempResponse.StatusCode == 0)
                    {
                        Logger?.Error("Execute Impersonation - got status code of 0");
                        Logger?.Trace(tempResponse.ErrorMessage);
                    }
                    else
                    {
                        Logger?.Error($"Execute Impersonation - impersonatedUser  got status code of {tempResponse.StatusCode}");
                    }
                }
            }
            return tempResponse;
        }

        private void AddSecurityHeaders(RestRequest request)
        {
            try
            {
                // BaseUrl is null when no base URL has been set, and the NullReferenceException is
                // caught. The request then goes out without these headers.
                var hostName = RestClient.BaseUrl.Host;
                Logger?.Debug("AddSecurityHeaders - setting Host header to " + hostName);
                request.AddHeader("Host", hostName);
            }
            catch (Exception ex)
            {
                Logger?.Warning(ex, "AddSecurityHeaders - failed to set Host header");
            }

            try
            {
                // The versions come from the file holding this class. Location is empty for
                // single-file bundles, and the catch then skips the cookie and User-Agent.
                FileVersionInfo lorveniaCommVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                string lorveniaCommFileVersion = lorveniaCommVersionInfo.FileVersion;
                string lorveniaCommProductVersion = lorveniaCommVersionInfo.ProductVersion;

                Logger?.Debug("AddSecurityHeaders - setting LORVENIAComm Cookie to LorveniaPluginCommunication/" + lorveniaCommProductVersion);
                // The cookie is scoped to the base URL host and path "/", so the server sees it
                // only on that host.
                request.AddCookie("LorveniaPluginCommunication", lorveniaCommProductVersion);

                Logger?.Debug("AddSecurityHeaders - setting User-Agent to LorveniaPluginCommunication/" + lorveniaCommFileVersion);
                request.AddHeader("User-Agent", "LorveniaPluginCommunication/" + lorveniaCommFileVersion);
            }
            catch (Exception ex)
            {
                Logger?.Warning(ex, "AddSecurityHeaders - failed to set LORVENIAComm Cookie and User-Agent header");
            }
        }

        /// <summary>
        /// Method to perform the execution of a request and return a RestResponse
        /// </summary>
        /// <param name="request">Request parameters</param>
        /// <returns>rest RestResponse</returns>
        private IRestResponse<TResponseData> Execute<TResponseData>(RestRequest request) where TResponseData : class, new()
        {
            IRestResponse<TResponseData> tempResponse = null;
            bool useImpersonation = false;

            if (Agent != null)
            {
                Logger?.Trace("Execute - Have LORVENIA agent, attempting to read from dynamic store");
                var useImpersonationValue = Agent.DynamicValueGet(ProxyImpersonationFlagName, typeof(bool));
                if (useImpersonationValue is bool b)
                {
                    useImpersonation = b;
                    Logger?.Info($"Execute - {nameof(ProxyImpersonationFlagName)} in Typed setting useImpersonation to {useImpersonation}");
                }
            }

            Logger?.Trace("Execute - useImpersonation {0}", useImpersonation);
            var failure = false;

            AddSecurityHeaders(request);

            if (!useImpersonation)
            {
                try
                {
                    tempResponse = RestClient.Execute<TResponseData>(request);
                    if (!ResponseExtension.IsSuccessful(tempResponse))
                    {
                        LogFailureResponse(tempResponse, "Execute Non-Impersonation");
                        if (tempResponse.StatusCode == 0)
                        {
                            Logger?.Info("Execute Non-Impersonation - in Typed got status code of 0");
                            Logger?.Trace(tempResponse.ErrorMessage);
                            failure = true;
                            Logger?.Trace($"Execute Non-Impersonation - in Typed set  {nameof(failure)} to {failure} due to status code of {tempResponse.StatusCode}");
                        }
                        else
                        {
                            Logger?.Info($"Execute Non-Impersonation - in Typed got status code of {tempResponse.StatusCode}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    failure = true;
                    Logger?.Error(ex, $"Execute Non-Impersonation - set  {nameof(failure)} to {failure} due to Exception in Typed");
                }
            }

            // impersonate user if unable to get response
            if (useImpersonation | failure)
            {
                // Same retry and flag rules as the untyped Execute above.
                tempResponse = ProxyImpersonate<TResponseData>(request);

                if (Agent != null)
                {
                    //Once impersonation is successful, set the flag to true
                    Logger?.Trace("Execute Impersonation - Typed Setting proxy impersonation flag to true");
                    Agent.DynamicValueSet(ProxyImpersonationFlagName, true);
                }

                if (ResponseExtension.IsSuccessful(tempResponse))
                {
                    return tempResponse;
                }
                else
                {
                    if (tempResponse.StatusCode == 0)
                    {
                        Logger?.Error("Execute Impersonation - Typed got status code of 0");
                        Logger?.Trace(tempResponse.ErrorMessage);
                    }
                    else
                    {
                        Logger?.Error($"Execute Impersonation - Typed impersonatedUser  got status code of {tempResponse.StatusCode}");
                    }
                }
            }
            return tempResponse;
        }
        private IRestResponse ProxyImpersonate(RestRequest request)
        {
            IRestResponse response = null;
            // FindActive gives the active console session user or null. The using disposes the
            // user and its token after the call.
            using (InteractiveUser user = InteractiveUser.FindActive())
            {
                if (user == null)
                {
                    Logger?.Error("Execute Impersonation - userToImpersonate is null = {0}", true);
                    Logger?.Error("Unable to impersonate user for setting proxy");
                    Logger?.Error("Execute Impersonation - Trying web request again with no proxy");
                    // With no interactive user the call is repeated on the normal client, so the
                    // retry still goes out without the user's proxy.
                    response = RestClient.Execute(request);
                }
                else if (user.Identity != null)
                {
                    Logger?.Trace("Running under current active interactive user " + user.Identity.Name);
                    // The client is built inside the impersonated block so GetSystemWebProxy reads
                    // the user's proxy settings. A client built outside would take the service
                    // account's settings.
                    WindowsIdentity.RunImpersonated(user.Identity.AccessToken, () =>
                    {
                        // Create a temporary client with the impersonated user's proxy settings
                        var client = new RestClient(RestClient.BaseUrl)
                        {
                            ThrowOnAnyError = RestClient.ThrowOnAnyError,
                            Timeout = RestClient.Timeout,
                            Proxy = CustomProxyInfo ?? WebRequest.GetSystemWebProxy(),
                            RemoteCertificateValidationCallback = RestClient.RemoteCertificateValidationCallback
                        };

                        response = client.Execute(request);
                    });
                }
                else
                {
                    Logger?.Error("Execute Impersonation - userToImpersonate Identity is null. Unable to impersonate");
                    response = RestClient.Execute(request);
                }
            }
            return response;
        }

        private IRestResponse<TResponseData> ProxyImpersonate<TResponseData>(RestRequest request)
        {
            IRestResponse<TResponseData> response = null;
            using (InteractiveUser user = InteractiveUser.FindActive())
            {
                if (user != null)
                {
                    if (user.Identity != null)
                    {
                        Logger?.Trace("Running under current active interactive user in Typed is " + user.Identity.Name);
                        WindowsIdentity.RunImpersonated(user.Identity.AccessToken, () =>
                        {
                            // Create a temporary client with the impersonated user's proxy settings
                            var client = new RestClient(RestClient.BaseUrl)
                            {
                                ThrowOnAnyError = RestClient.ThrowOnAnyError,
                                Timeout = RestClient.Timeout,
                                Proxy = CustomProxyInfo ?? WebRequest.GetSystemWebProxy(),
                                RemoteCertificateValidationCallback = RestClient.RemoteCertificateValidationCallback
                            };

                            response = client.Execute<TResponseData>(request);
                        });
                    }
                    else
                    {
                        Logger?.Error("Execute Impersonation - userToImpersonate Identity is Typed is null. Unable to impersonate");
                        response = RestClient.Execute<TResponseData>(request);
                    }
                }
                else
                {
                    Logger?.Error("Execute Impersonation - userToImpersonate in Typed is null = {0}", true);
                    Logger?.Error("In Typed unable to impersonate user for setting proxy");
                    // This branch returns early; the using still disposes user, which is null
                    // here.
                    return RestClient.Execute<TResponseData>(request);
                }
            }
            return response;
        }
        private void LogFailureResponse(IRestResponse response, string callingMessage)
        {

            // This builds one error line like "Execute Non-Impersonation - Received HTTP Status
            // Code NotFound - Status Description: Not Found".
            StringBuilder sb = new StringBuilder(callingMessage + " - ");
            sb.Append("Received HTTP Status Code " + response.StatusCode.ToString());
            if (!string.IsNullOrEmpty(response.StatusDescription))
            {
                sb.Append(" - Status Description: " + response.StatusDescription);
            }
            Logger?.Error(sb.ToString());
            if (!string.IsNullOrEmpty(response.ErrorMessage))
            {
                Logger?.Trace("- with error message: " + response.ErrorMessage);
            }
        }

    }

    /// <summary>
    /// static class for extending IRestResponse of type TResponseData
    /// </summary>
    public static class ResponseExtension
    {
        /// <summary>
        /// is success extension method built in RestSharp was showing ambiguous results, hence creating a similar one.
        /// </summary>
        /// <typeparam name="T">Response Type</typeparam>
        /// <param name="response">response object</param>
        /// <returns>true or false</returns>
        public static bool IsSuccessful<T>(this RestResponse<T> response) where T : class, new()
        {
            if (response == null)
            {
                return false;
            }

            // A 0 status (no reply) and 1xx or 3xx codes count as failures. The lower bound is
            // inclusive and the upper exclusive, so 200 to 299 pass.
            return (int)response.StatusCode >= 200 && (int)response.StatusCode < 300;
        }

        /// <summary>
        /// is success extension method built in RestSharp was showing ambiguous results, hence creating a similar one.
        /// </summary>
        /// <param name="response">response object</param>
        /// <returns>true or false</returns>
        public static bool IsSuccessful(this IRestResponse response)
        {
            if (response == null)
            {
                return false;
            }

            return (int)response.StatusCode >= 200 && (int)response.StatusCode < 300;
        }

        /// <summary>
        /// Is Successful extension on status code
        /// </summary>
        /// <param name="statusCode">http status code</param>
        /// <returns>true or false</returns>
        public static bool IsSuccessful(this HttpStatusCode statusCode)
        {
            return (int)statusCode >= 200 && (int)statusCode < 300;
        }
    }
}
