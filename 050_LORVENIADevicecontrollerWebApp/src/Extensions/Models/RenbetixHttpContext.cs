using System;
using Microsoft.AspNetCore.Http;

namespace LORVENIA.Devicecontroller.WebApp.Extensions.Models
{
    /// <summary>
    /// The request being served, for code that builds URLs of the web app outside a controller. The host
    /// hands in its IHttpContextAccessor at start (Configure).
    /// </summary>
    public static class RenbetixHttpContext
    {
        private static IHttpContextAccessor _HttpContextAccessor;

        public static void Configure(IHttpContextAccessor httpContextAccessor)
        {
            _HttpContextAccessor = httpContextAccessor ?? throw new ArgumentNullException(nameof(httpContextAccessor));
        }

        public static HttpContext Current => _HttpContextAccessor?.HttpContext;

        /// <summary>
        /// Scheme, host and path base of the current request, e.g. "http://192.168.0.10:5000/".
        /// </summary>
        public static string AppBaseUrl
        {
            get
            {
                var request = Current?.Request ?? throw new InvalidOperationException("No current request");
                return $"{request.Scheme}://{request.Host}{request.PathBase}/";
            }
        }

        /// <summary>
        /// The URL of another host under the scheme (and port) of the current request.
        /// </summary>
        public static string BuildUrlwithCurrentScheme(string host)
        {
            var request = Current?.Request ?? throw new InvalidOperationException("No current request");
            var builder = new UriBuilder(request.Scheme, host);
            if (request.Host.Port.HasValue)
            {
                builder.Port = request.Host.Port.Value;
            }
            return builder.ToString();
        }
    }
}
