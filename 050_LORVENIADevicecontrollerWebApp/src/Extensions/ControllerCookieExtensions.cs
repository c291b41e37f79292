/*
 * Both methods work on the HttpContext passed in, not on the controller's own. The controller
 * argument only makes them callable as extension methods.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace LORVENIA.Devicecontroller.WebApp.Extensions
{
    /// <summary>
    /// Reads and writes the cookies a controller keeps between the steps of a page flow.
    /// </summary>
    public static class ControllerCookieExtensions
    {
        public static string GetCookieValue(this Controller controller, string name, HttpContext httpContext)
        {
            // A missing cookie yields null rather than an exception.
            return httpContext.Request.Cookies.TryGetValue(name, out var value) ? value : null;
        }

        public static void SetCookieValue(this Controller controller, string name, string value, HttpContext httpContext,
            bool httpOnly = true, DateTimeOffset? expires = null)
        {
            // A null value is written as an empty string. Secure is set only for HTTPS requests,
            // so the cookie also works on plain HTTP. A null expiry leaves a session cookie.
            httpContext.Response.Cookies.Append(name, value ?? string.Empty, new CookieOptions
            {
                HttpOnly = httpOnly,
                Expires = expires,
                SameSite = SameSiteMode.Lax,
                Secure = httpContext.Request.IsHttps
            });
        }
    }
}
