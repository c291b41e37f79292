/*
 * Builds HMAC-signed tokens with chosen times, keys, versions and principal types, and checks how
 * they are judged. The judging is checked both over HTTP through the example host and directly
 * through the token validator. Issued time plus lifetime decides whether a token is still valid,
 * expired but refreshable, or too old. ClockSkew is zero in both places, so expiry takes effect at
 * the exact second.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http.Headers;
using System.Security.Claims;
using Microsoft.IdentityModel.Tokens;
using RENBETIX.Extensions.Authentication.Abstracts.Enums;
using RENBETIX.Extensions.Authentication.Extensions;
using RENBETIX.Extensions.Authentication.Handlers;
using Names = RENBETIX.Extensions.Authentication.Extensions.JwtSecurityTokenExtensions.ClaimNames;

namespace Security.Tests.Renbetix
{
    public class JwtAuthenticationTests
    {
        /// <summary>
        /// One 32-byte key signs the test tokens and is handed to both validators, so only tokens
        /// built with the default key verify.
        /// </summary>
        private static readonly SymmetricSecurityKey Key = new(Enumerable.Range(1, 32).Select(i => (byte)i).ToArray());
        /// <summary>
        /// A new tenant id on each run. The host maps tenant token "M1" to it, and /api/whoami
        /// echoes it back.
        /// </summary>
        private static readonly Guid MandantId = Guid.NewGuid();

        private static string Jwt(DateTime issued, TimeSpan lifetime, int principalType = 1, bool isSysAdmin = false, SecurityKey key = null, string version = "2")
        {
            var claims = new List<Claim>
            {
                new(Names.JWTVersion, version), new(Names.AuthPrincipalType, principalType.ToString()), new(Names.MandantToken, "M1"),
                new(Names.MandantKurzname, "Mandant 1"), new(Names.AuthSessionToken, "S1"), new(Names.IdentityToken, "I1"),
                new(Names.UserName, "anna"), new(Names.UserAnzeigename, "Anna"), new(Names.DeviceName, "Script.MAT.System"),
                new(Names.IsSysAdmin, isSysAdmin.ToString())
            };
            // Stops the handler from adding time claims of its own, so the token carries only the
            // given times, even when these lie in the past.
            var handler = new JwtSecurityTokenHandler { SetDefaultTimesOnTokenCreation = false };
            // Expiry is `issued + lifetime`. For example, issued two hours ago with a one-hour
            // lifetime, the token expired an hour ago.
            return handler.WriteToken(handler.CreateJwtSecurityToken(issuer: "auth", subject: new ClaimsIdentity(claims), notBefore: issued,
                expires: issued + lifetime, issuedAt: issued, signingCredentials: new SigningCredentials(key ?? Key, SecurityAlgorithms.HmacSha256)));
        }

        /// <summary>
        /// Sends a GET with the given header scheme and returns only the status code.
        /// </summary>
        private static async Task<HttpStatusCode> Get(HttpClient client, string path, string scheme, string jwt)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, path);
            request.Headers.Authorization = new AuthenticationHeaderValue(scheme, jwt);
            return (await client.SendAsync(request)).StatusCode;
        }

        [Fact]
        public async Task ExampleHostAcceptsAValidTokenAndRefusesAnExpiredOne()
        {
            // `await using` stops the host when the test ends.
            await using var app = await JwtExampleHost.StartAsync(Key, new Dictionary<string, Guid> { ["M1"] = MandantId });
            using var client = new HttpClient { BaseAddress = app.BaseAddress() };
            var now = DateTime.UtcNow;

            var request = new HttpRequestMessage(HttpMethod.Get, "/api/whoami");
            var jwt = Jwt(now.AddMinutes(-1), TimeSpan.FromHours(1));
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", jwt);
            var response = await client.SendAsync(request);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The name part comes from the display-name claim, not the user-name claim. The tenant
            // part is the id the lookup returned for "M1".
            Assert.Equal($"Anna@{MandantId}", await response.Content.ReadAsStringAsync());
            // No Authorization header is set here, yet /api/jwt requires a signed-in caller. So
            // the handler also takes the token from a header named "Jwt". The header is removed
            // again so the requests below do not carry it.
            client.DefaultRequestHeaders.Add("Jwt", jwt);
            Assert.Equal(jwt, await client.GetStringAsync("/api/jwt"));
            client.DefaultRequestHeaders.Remove("Jwt");

            // Expired an hour ago with no clock skew, so the request is refused as
            // unauthenticated.
            Assert.Equal(HttpStatusCode.Unauthorized, await Get(client, "/api/whoami", "Bearer", Jwt(now.AddHours(-2), TimeSpan.FromHours(1))));
            // The token is in date but signed with a different key, so the signature check alone
            // refuses it. The "Jwt" scheme here and "Bearer" above are both read.
            Assert.Equal(HttpStatusCode.Unauthorized, await Get(client, "/api/whoami", "Jwt",
                Jwt(now.AddMinutes(-1), TimeSpan.FromHours(1), key: new SymmetricSecurityKey(new byte[32]))));
            // No token at all gives 401 on an endpoint that requires authorization.
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/api/whoami")).StatusCode);

            // A valid non-admin caller is authenticated, so the policy failure gives 403, not 401.
            Assert.Equal(HttpStatusCode.Forbidden, await Get(client, "/api/admin", "Jwt", Jwt(now.AddMinutes(-1), TimeSpan.FromHours(1))));
            Assert.Equal(HttpStatusCode.OK, await Get(client, "/api/admin", "Jwt", Jwt(now.AddMinutes(-1), TimeSpan.FromHours(1), isSysAdmin: true)));
        }

        [Fact]
        public void ExpiredTokensAreRefreshableUntilTheyAreTooOld()
        {
            // Same parameters as the example host, used without HTTP.
            var validator = new JWTTokenValidateHandler(new TokenValidationParameters { IssuerSigningKey = Key, ValidateIssuer = false, ValidateAudience = false, ClockSkew = TimeSpan.Zero });
            var now = DateTime.UtcNow;

            var fresh = validator.Validate(Jwt(now.AddMinutes(-1), TimeSpan.FromHours(1)));
            Assert.Equal(JWTValidationResultEnum.Successful, fresh.ValidationResult);
            Assert.Equal("Mandant 1", fresh.ValidatedToken.GetAuthenticationModel().MandantKurzname);

            // Expired a day ago: reported as expired, not invalid, the token is still returned,
            // and no logout is demanded yet.
            var expired = validator.Validate(Jwt(now.AddDays(-2), TimeSpan.FromDays(1)));
            Assert.Equal(JWTValidationResultEnum.TokenIsExpired, expired.ValidationResult);
            Assert.False(expired.AutoLogoutRequired);
            Assert.True(expired.ValidatedToken.CheckJWTVersion());

            // Expired 29 days ago, which is past the refresh window, so a logout is required.
            Assert.True(validator.Validate(Jwt(now.AddDays(-30), TimeSpan.FromDays(1))).AutoLogoutRequired);
            // A wrong signature gives `TokenIsInvalid` even for an expired token, so the signature
            // is judged before expiry.
            Assert.Equal(JWTValidationResultEnum.TokenIsInvalid,
                validator.Validate(Jwt(now.AddDays(-2), TimeSpan.FromDays(1), key: new SymmetricSecurityKey(new byte[32]))).ValidationResult);
            // Unparsable input yields a result, not an exception.
            Assert.Equal(JWTValidationResultEnum.TokenIsInvalid, validator.Validate("not a jwt").ValidationResult);

            // Version "1" fails the version check that the default "2" passes.
            Assert.False(new JwtSecurityTokenHandler().ReadJwtToken(Jwt(now, TimeSpan.FromHours(1), version: "1")).CheckJWTVersion());
            // Principal type 7 gives no model, while type 1 gives one.
            Assert.Null(new JwtSecurityTokenHandler().ReadJwtToken(Jwt(now, TimeSpan.FromHours(1), principalType: 7)).GetAuthenticationModel());
        }
    }
}
