// Stand-in Authentication service, the operation the device web app (050) calls after a sign-in on the logon
// page: how many days the browser keeps the JWT cookie, the JWT lifetime (Authentication:JwtLifetimeMinutes)
// rounded up to whole days.

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace CloudServices.WebApp
{
    [ApiController]
    [AllowAnonymous]
    public class AuthCookieValidityController(IConfiguration configuration) : ControllerBase
    {
        [HttpPost("api/Authentication/GetAuthCookieValidity")]
        public int GetAuthCookieValidity()
        {
            var minutes = configuration.GetValue("Authentication:JwtLifetimeMinutes", 60);
            return Math.Max(1, (int)Math.Ceiling(minutes / (double)(24 * 60)));
        }
    }
}
