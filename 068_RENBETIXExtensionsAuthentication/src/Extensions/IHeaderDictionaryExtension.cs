/*
 * Extracts a JWT string from request headers, or null when none is found in a recognised form.
 */
using Microsoft.AspNetCore.Http;

namespace RENBETIX.Extensions.Authentication.Extensions
{
    public static class IHeaderDictionaryExtension
    {
        public static string? GetJwt(this IHeaderDictionary headers)
        {
            string? jwt = null;
            string jwtSchema = "Jwt";
            string bearerSchema = "Bearer";

            // Only the first Authorization value is considered.
            var authorization = headers.Authorization.FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(authorization))
            {
                // The prefix match ignores case and needs no following space. "Bearer abc" gives
                // "abc", and "jwt  abc" gives "abc" after trimming.
                if (authorization.StartsWith(jwtSchema, StringComparison.OrdinalIgnoreCase))
                {
                    jwt = authorization.Substring(jwtSchema.Length).Trim();
                }
                else if (authorization.StartsWith(bearerSchema, StringComparison.OrdinalIgnoreCase))
                {
                    jwt = authorization.Substring(bearerSchema.Length).Trim();
                }
            }
            else
            {
                // The custom Jwt header is read only when Authorization is absent or blank. An
                // Authorization header with another scheme, such as Basic, returns null without
                // checking it.
                if (headers.TryGetValue(jwtSchema, out var jwtHeader))
                {
                    jwt = jwtHeader.FirstOrDefault();
                }
            }
            return jwt;
        }
    }
}
