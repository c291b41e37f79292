/*
 * Reads a JWT string stored as a "JWTToken" claim on the current request's user. GetJwt wraps
 * InternalGetJwt with trace logging on entry and exit and error logging on failure, then rethrows
 * so callers see the failure unchanged.
 */
using RENBETIX.Extensions.HttpContext.Abstract.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System;

namespace RENBETIX.Extensions.HttpContext.Handlers
{
    internal class HttpContextGetJwtHandler : IHttpContextGetJwtHandler
    {
        private readonly ILogger<HttpContextGetJwtHandler> _Logger;
        private readonly IHttpContextAccessor _httpContextAccessor;
        public HttpContextGetJwtHandler(ILogger<HttpContextGetJwtHandler> logger, IHttpContextAccessor httpContextAccessor)
        {
            _Logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _httpContextAccessor = httpContextAccessor ?? throw new ArgumentNullException(nameof(httpContextAccessor));
        }

        public string GetJwt()
        {
            _Logger.LogTrace($"Enter {nameof(HttpContextGetJwtHandler)}.{nameof(GetJwt)} ...");

            try
            {
                return InternalGetJwt();
            }
            catch (Exception ex)
            {
                _Logger.LogError(ex, "Error while getting jwt from httpContext.");
                // A bare throw keeps the original stack trace, and the finally block still writes
                // the leave trace.
                throw;
            }
            finally
            {
                _Logger.LogTrace($"Leave {nameof(HttpContextGetJwtHandler)}.{nameof(GetJwt)}");
            }
        }

        private string InternalGetJwt()
        {
            var httpContext = _httpContextAccessor.HttpContext;

            // The accessor yields null when no request is in progress; a plain Exception is thrown
            // rather than returning null.
            if (httpContext == null)
            {
                throw new Exception("httpContext null");
            }

            // FindFirst returns only the first matching claim, so any further JWTToken claims are
            // ignored.
            var JwtClaim = httpContext.User.FindFirst("JWTToken");

            if (JwtClaim == null)
            {
                throw new Exception("JwtClaim null in httpContext");
            }

            return JwtClaim.Value;
        }
    }
}
