// The generated service clients of the Authentication service, written by hand to the route convention of
// RENBETIX.Extensions.ClientCore.ApiClients.BaseApiClient: POST {BaseUrl}/api/{Client}/{Operation}, JSON body.

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using RENBETIX.Extensions.ClientCore.ApiClients;

namespace Authentication.Service.NSwag
{
    public partial class ApiException : ApiClientException
    {
        /// <summary>
        /// Passes the message, HTTP status code, response text and inner exception unchanged to
        /// ApiClientException, so callers can catch the service-specific type.
        /// </summary>
        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(message, statusCode, response, innerException)
        {
        }
    }

    /// <summary>
    /// Shared base of the service clients. Its only addition to BaseApiClient is choosing which
    /// exception type failures are raised as.
    /// </summary>
    public abstract class ApiClientBase : BaseApiClient
    {
        protected ApiClientBase(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// BaseApiClient calls this hook to build its error. Overriding it makes every failed call
        /// of the clients below surface as ApiException.
        /// </summary>
        protected override ApiClientException CreateApiException(string message, int statusCode, string response, Exception innerException)
            => new ApiException(message, statusCode, response, innerException);
    }

    public partial class AuthenticationApiClient : ApiClientBase
    {
        /// <summary>
        /// Each operation name is taken from nameof of its method, so renaming a method changes the
        /// route it posts to.
        /// </summary>
        public AuthenticationApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>401 when the secret is unknown to the service.</summary>
        public AuthenticationResponseAuthenticateMAT AuthenticateMATV3(AuthenticationRequestAuthenticateMATV3 body) => Post<AuthenticationResponseAuthenticateMAT>(nameof(AuthenticateMATV3), body);

        /// <summary>Returns the new JWT, or an empty string when the session has ended.</summary>
        public string RefreshJWTTokenV2(AuthenticationRequestRefreshJWTTokenV2 body) => Post<string>(nameof(RefreshJWTTokenV2), body);

        /// <summary>
        /// Sends the transfer token and returns the JWT string the service answers with.
        /// </summary>
        public string GetJWTTokenV2(AuthenticationRequestGetJWTTokenV2 body) => Post<string>(nameof(GetJWTTokenV2), body);

        /// <summary>
        /// Passes a null body because the operation takes no input.
        /// </summary>
        public string GetAuthenticationLogonUrlV2() => Post<string>(nameof(GetAuthenticationLogonUrlV2), null);

        /// <summary>How many days a browser keeps the sign-in cookie of the service.</summary>
        public int GetAuthCookieValidity() => Post<int>(nameof(GetAuthCookieValidity), null);

        /// <summary>
        /// Returns the model deserialized from the response.
        /// </summary>
        public AuthenticationModelV2 GetAuthenticationModel(AuthenticationRequestGetAuthenticationModel body) => Post<AuthenticationModelV2>(nameof(GetAuthenticationModel), body);
    }

    public partial class MandantApiClient : ApiClientBase
    {
        /// <summary>
        /// Client for the Mandant operations, sharing the same base URL convention and exception
        /// handling.
        /// </summary>
        public MandantApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// The answer is read as a List&lt;string&gt; and handed out as an ICollection.
        /// </summary>
        public ICollection<string> DeleteByToken(MandantRequestDeleteByToken body) => Post<List<string>>(nameof(DeleteByToken), body);

        /// <summary>
        /// Same result handling as DeleteByToken, but the request carries only the MandantToken.
        /// </summary>
        public ICollection<string> DeleteByTokenV2(MandantRequestDeleteByTokenV2 body) => Post<List<string>>(nameof(DeleteByTokenV2), body);

        /// <summary>
        /// Reuses the V2 request type and returns a response object instead of a list of strings.
        /// </summary>
        public MandantResponseDeleteByToken DeleteByTokenV3(MandantRequestDeleteByTokenV2 body) => Post<MandantResponseDeleteByToken>(nameof(DeleteByTokenV3), body);
    }

    public partial class AuthSessionApiClient : ApiClientBase
    {
        /// <summary>
        /// Client for the AuthSession operations.
        /// </summary>
        public AuthSessionApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// Uses the Post overload that reads no result, so the method returns nothing.
        /// </summary>
        public void DeleteAll(AuthSessionRequestDeleteAll body) => Post(nameof(DeleteAll), body);
    }

    public partial class OidcApiClient : ApiClientBase
    {
        /// <summary>
        /// Client for the Oidc operations.
        /// </summary>
        public OidcApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// The route name is written out as a literal rather than taken from nameof, so the
        /// method's Async suffix is not part of the route. The cancellation token is handed on to
        /// PostAsync.
        /// </summary>
        public Task CleanUpRequestCacheAsync(CancellationToken cancellationToken) => PostAsync("CleanUpRequestCache", null, cancellationToken);
    }
}
