/*
 * Every call goes through PostAsync<T>: the synchronous Post overloads block on it and the untyped
 * PostAsync delegates to it. Each request reads the shared BaseUrl, AuthenticationToken and IsJwt,
 * so these must be set before calling. The derived class supplies CreateApiException, which turns
 * failures into its own exception type.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RENBETIX.Extensions.ClientCore.ApiClients
{
    /// <summary>
    /// Base of the generated service clients (<c>*ApiClient</c>). Every operation is
    /// <c>POST {BaseUrl}/api/{Client}/{Operation}</c> with the request as JSON body (Newtonsoft, PascalCase);
    /// {Client} is the class name without the "ApiClient" suffix. A status other than 2xx throws the
    /// ApiException of the generated namespace (see <see cref="CreateApiException"/>).
    /// </summary>
    public abstract class BaseApiClient
    {
        private readonly HttpClient _HttpClient;

        protected BaseApiClient(HttpClient httpClient)
        {
            _HttpClient = httpClient;
        }

        public string BaseUrl { get; set; }

        /// <summary>Sent as "Authorization: Jwt {token}" when <see cref="IsJwt"/>, else as "Authorization: Token {token}".</summary>
        public string AuthenticationToken { get; set; }

        public bool IsJwt { get; set; }

        /// <summary>
        /// Example: "PersonApiClient" gives "Person"; a type name without the suffix is used whole.
        /// </summary>
        protected virtual string ClientName => GetType().Name.EndsWith("ApiClient", StringComparison.Ordinal)
            ? GetType().Name.Substring(0, GetType().Name.Length - "ApiClient".Length)
            : GetType().Name;

        protected abstract ApiClientException CreateApiException(string message, int statusCode, string response, Exception innerException);

        /// <summary>
        /// Blocks until the request ends; GetAwaiter().GetResult() rethrows the ApiException
        /// itself, not an AggregateException.
        /// </summary>
        protected T Post<T>(string operation, object body)
        {
            return Task.Run(() => PostAsync<T>(operation, body, CancellationToken.None)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Using object as T makes PostAsync skip deserializing the body.
        /// </summary>
        protected void Post(string operation, object body)
        {
            Task.Run(() => PostAsync<object>(operation, body, CancellationToken.None)).GetAwaiter().GetResult();
        }

        protected Task PostAsync(string operation, object body, CancellationToken cancellationToken)
        {
            return PostAsync<object>(operation, body, cancellationToken);
        }

        protected async Task<T> PostAsync<T>(string operation, object body, CancellationToken cancellationToken)
        {
            var url = (BaseUrl ?? string.Empty).TrimEnd('/') + "/api/" + ClientName + "/" + operation;
            // A null body is sent as "{}".
            using var request = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body ?? new object()), Encoding.UTF8, "application/json")
            };
            // An empty or whitespace token sends no Authorization header.
            if (!string.IsNullOrWhiteSpace(AuthenticationToken))
                request.Headers.TryAddWithoutValidation("Authorization", (IsJwt ? "Jwt " : "Token ") + AuthenticationToken);

            using var response = await _HttpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            // The body is read before the status check so the exception can carry it.
            var text = response.Content == null ? null : await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            var status = (int)response.StatusCode;
            if (status < 200 || status >= 300)
                throw CreateApiException("The HTTP status code of the response was not expected (" + status + ").", status, text, null);

            // An empty body gives default(T), for example null or 0.
            if (typeof(T) == typeof(object) || string.IsNullOrEmpty(text))
                return default;
            try
            {
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException ex)
            {
                // Only JSON errors are wrapped; the 2xx status stays on the exception.
                throw CreateApiException("Could not deserialize the response body.", status, text, ex);
            }
        }
    }
}
