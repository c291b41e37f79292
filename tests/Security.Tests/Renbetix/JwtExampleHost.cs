/*
 * Starts an in-process ASP.NET Core host on a loopback port the OS assigns and returns it once it
 * is listening. The host authenticates each request through the JWT handler, which uses the
 * registered validator and tenant lookup. Authorization policies then gate the three endpoints.
 * Callers get the real address through `BaseAddress`.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using RENBETIX.Extensions.Authentication.Abstracts.Interfaces;
using RENBETIX.Extensions.Authentication.AuthenticationHandler;
using RENBETIX.Extensions.Authentication.Extensions;
using RENBETIX.Extensions.Authentication.Handlers;
using RENBETIX.Extensions.HttpContext.Abstract.Interfaces;
using RENBETIX.Extensions.HttpContext.Extensions;

namespace Security.Tests.Renbetix
{
    /// <summary>
    /// Example ASP.NET Core host of the JWT library (068): registers the "Jwt" scheme with its token validator and
    /// tenant lookup, and the authorization policies. GET /api/whoami needs a signed-in caller, GET /api/admin the
    /// IsSysAdmin policy, GET /api/jwt hands back the caller's token through IHttpContextGetJwtHandler (070).
    /// </summary>
    public static class JwtExampleHost
    {
        public static async Task<WebApplication> StartAsync(SecurityKey signingKey, IReadOnlyDictionary<string, Guid> mandanten)
        {
            var builder = WebApplication.CreateSlimBuilder();
            // Port 0 lets the server pick a free port. The actual address is known only after
            // start.
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            builder.Logging.ClearProviders();

            // A zero clock skew gives no grace period after a token's expiry.
            builder.Services.AddSingleton<IJWTTokenValidateHandler>(new JWTTokenValidateHandler(new TokenValidationParameters
            {
                IssuerSigningKey = signingKey,
                ValidateIssuer = false,
                ValidateAudience = false,
                ClockSkew = TimeSpan.Zero
            }));
            // Tenant tokens that are not in the map resolve to no tenant.
            builder.Services.AddSingleton<IMandantResolveHandler>(new MandantResolveHandler(mandanten));
#pragma warning disable CS0618 // the handlers take the ISystemClock of their constructor from the container
            builder.Services.AddSingleton<ISystemClock, SystemClock>();
#pragma warning restore CS0618
            // "Jwt" is the default scheme, so `UseAuthentication` runs this handler on every
            // request.
            builder.Services.AddAuthentication("Jwt").AddScheme<AuthenticationSchemeOptions, JWTAuthenticationHandler>("Jwt", null);
            builder.Services.AddHttpContextAccessor().AddRENBETIXExtensionsHttpContext();
            builder.Services.AddAuthorization(options =>
            {
                // This registers the "IsSysAdmin" policy that /api/admin names.
                options.AddIsSysAdminPolicy();
                options.AddRequiresUserTokenPolicy();
            });

            var app = builder.Build();
            // Authentication must run before authorization so the policies see the signed-in user.
            app.UseAuthentication();
            app.UseAuthorization();
            app.MapGet("/api/whoami", (HttpContext context) =>
                $"{context.User.Identity!.Name}@{context.User.FindFirst("MandantId")!.Value}").RequireAuthorization();
            app.MapGet("/api/jwt", (IHttpContextGetJwtHandler jwtHandler) => jwtHandler.GetJwt()).RequireAuthorization();
            app.MapGet("/api/admin", () => "admin").RequireAuthorization("IsSysAdmin");
            // Returns once the server is listening, so the server addresses feature holds the
            // bound port.
            await app.StartAsync();
            return app;
        }

        /// <summary>
        /// Takes the first bound address, which holds the port chosen at start. It is only
        /// meaningful after `StartAsync`.
        /// </summary>
        public static Uri BaseAddress(this WebApplication app) =>
            new(app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First());

        private sealed class MandantResolveHandler(IReadOnlyDictionary<string, Guid> mandanten) : IMandantResolveHandler
        {
            /// <summary>
            /// A null or unknown tenant token gives null instead of throwing.
            /// </summary>
            public Guid? Resolve(string mandantToken) => mandantToken != null && mandanten.TryGetValue(mandantToken, out var id) ? id : null;
        }
    }
}
