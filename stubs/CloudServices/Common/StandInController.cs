// Stand-in cloud services: the base of every controller of the host.

using System.IdentityModel.Tokens.Jwt;
using CloudServices.Authentication;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace CloudServices.Common
{
    /// <summary>Marks a class as the in-memory state of a service; the host keeps one instance of it.</summary>
    public interface IStandInState
    {
    }

    /// <summary>
    /// Route convention of the generated clients: <c>POST api/{Client}/{Operation}</c> with a JSON body. A controller
    /// named after the client (e.g. ZwPUBLICController) serves its operations as actions of the same name.
    /// Unless an action is marked [AllowAnonymous], the caller must send "Authorization: Jwt|Bearer {jwt}" with a JWT
    /// of this host, or "Authorization: Token {secret}" with a MAT secret; otherwise 401.
    /// </summary>
    [ApiController]
    [Route("api/[controller]/[action]")]
    public abstract class StandInController : ControllerBase, IActionFilter
    {
        /// <summary>The checked JWT of the caller; null for an anonymous action or a secret.</summary>
        protected JwtSecurityToken CallerJwt { get; private set; }

        /// <summary>The mandant the caller belongs to (JWT claim, or the mandant of the MAT whose secret it sent).</summary>
        protected string CallerMandantToken { get; private set; }

        /// <summary>This host's own base URL, as the caller reached it.</summary>
        protected string OwnBaseUrl => $"{Request.Scheme}://{Request.Host}/";

        [NonAction]
        public void OnActionExecuting(ActionExecutingContext context)
        {
            if (context.ActionDescriptor.EndpointMetadata.OfType<Microsoft.AspNetCore.Authorization.AllowAnonymousAttribute>().Any())
                return;

            var auth = HttpContext.RequestServices.GetRequiredService<AuthenticationState>();
            var header = Request.Headers.Authorization.ToString();
            var space = header.IndexOf(' ');
            var scheme = space > 0 ? header[..space] : string.Empty;
            var value = space > 0 ? header[(space + 1)..].Trim() : string.Empty;

            if (scheme is "Jwt" or "Bearer")
            {
                CallerJwt = auth.Validate(value, checkLifetime: true);
                CallerMandantToken = CallerJwt?.Claims.FirstOrDefault(c => c.Type == AuthenticationState.ClaimMandantToken)?.Value;
            }
            else if (scheme == "Token")
            {
                CallerMandantToken = auth.FindMandantBySecret(value);
            }

            if (CallerJwt == null && CallerMandantToken == null)
                context.Result = Unauthorized();
        }

        [NonAction]
        public void OnActionExecuted(ActionExecutedContext context)
        {
        }
    }
}
