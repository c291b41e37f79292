using Microsoft.AspNetCore.Http;

namespace LORVENIA.Devicecontroller.WebApp.Authorization
{
    /// <summary>
    /// The login cookie of the web app: it carries the encrypted token that IAuthorizationService.Authenticate
    /// hands out and that AuthFilterAttribute checks on every request.
    /// </summary>
    public static class AuthCookie
    {
        public const string CookieName = ".CTIAUTH";

        public static string GetValue(HttpRequest request)
        {
            return request.Cookies.TryGetValue(CookieName, out var value) ? value : null;
        }

        public static void SetValue(HttpResponse response, string authToken)
        {
            AuthFilterAttribute._LastActionDateTimes[authToken] = System.DateTime.Now;
            response.Cookies.Append(CookieName, authToken, new CookieOptions
            {
                HttpOnly = true,
                SameSite = SameSiteMode.Strict,
                Secure = response.HttpContext.Request.IsHttps,
                Path = "/"
            });
        }

        public static void RemoveValue(HttpRequest request, HttpResponse response)
        {
            if (request.Cookies.ContainsKey(CookieName))
            {
                response.Cookies.Delete(CookieName, new CookieOptions { Path = "/" });
            }
        }
    }
}
