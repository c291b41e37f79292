// Stand-in Authentication service: the in-memory state (authentication entries holding MAT secrets, sessions,
// transfer tokens) and the JWTs it issues, signed HS256 with the key of the setting Authentication:SigningKey.

using System.Collections.Concurrent;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using CloudServices.Common;
using Microsoft.IdentityModel.Tokens;

namespace CloudServices.Authentication
{
    public class AuthenticationState : IStandInState
    {
        // Claims of the issued JWTs: the fields of the project's AuthenticationModel by name, and the version of
        // that claim layout.
        public const string ClaimJWTVersion = "JWTVersion";
        public const string JWTVersion = "2";
        public const string ClaimAuthToken = "AuthToken";
        public const string ClaimAuthPrincipalType = "AuthPrincipalType";
        public const string ClaimAuthSessionToken = "AuthSessionToken";
        public const string ClaimMandantToken = "MandantToken";
        public const string ClaimMandantKurzname = "MandantKurzname";
        public const string ClaimIsSysAdmin = "IsSysAdmin";
        public const string ClaimIdentityToken = "IdentityToken";
        public const string ClaimUserName = "UserName";
        public const string ClaimUserAnzeigename = "UserAnzeigename";
        public const string ClaimDeviceName = "DeviceName";

        /// <summary>An authentication entry: the secret a MAT signs in with, and the MAT's mandant.</summary>
        public record Entry(string Key, string MandantToken);

        private readonly ConcurrentDictionary<string, Entry> _Entries = new();
        private readonly ConcurrentDictionary<string, Claim[]> _Sessions = new();
        private readonly ConcurrentDictionary<string, string> _TransferTokens = new();
        private readonly IConfiguration _Configuration;
        private readonly SymmetricSecurityKey _SigningKey;

        public AuthenticationState(IConfiguration configuration)
        {
            _Configuration = configuration;
            _SigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(configuration["Authentication:SigningKey"]));
        }

        public string Issuer => _Configuration["Authentication:Issuer"];

        public string Audience => _Configuration["Authentication:Audience"];

        public SecurityKey SigningKey => _SigningKey;

        /// <summary>Creates an authentication entry for a secret and returns its token.</summary>
        public string AddEntry(string key, string mandantToken)
        {
            var token = "AUTH-" + Guid.NewGuid().ToString("N");
            _Entries[token] = new Entry(key, mandantToken);
            return token;
        }

        public void SetKey(string entryToken, string key) => _Entries.AddOrUpdate(entryToken, _ => new Entry(key, null), (_, e) => e with { Key = key });

        public void RemoveEntry(string entryToken) => _Entries.TryRemove(entryToken, out _);

        public Entry GetEntry(string entryToken) => entryToken != null && _Entries.TryGetValue(entryToken, out var e) ? e : null;

        /// <summary>The token of the entry holding the secret, or null.</summary>
        public string FindEntryBySecret(string secret) => string.IsNullOrEmpty(secret) ? null : _Entries.FirstOrDefault(e => e.Value.Key == secret).Key;

        public string FindMandantBySecret(string secret) => GetEntry(FindEntryBySecret(secret))?.MandantToken;

        /// <summary>Opens a session for the principal and returns its JWT.</summary>
        public string SignIn(int authPrincipalType, string identityToken, string mandantToken, string userName = null, string anzeigename = null, bool isSysAdmin = false, string deviceName = null)
        {
            var session = "SESSION-" + Guid.NewGuid().ToString("N");
            var claims = new[]
            {
                new Claim(ClaimJWTVersion, JWTVersion),
                new Claim(ClaimAuthPrincipalType, authPrincipalType.ToString()),
                new Claim(ClaimAuthToken, identityToken ?? string.Empty),
                new Claim(ClaimAuthSessionToken, session),
                new Claim(ClaimMandantToken, mandantToken ?? string.Empty),
                new Claim(ClaimMandantKurzname, _Configuration["Mandant:Kurzname"] ?? string.Empty),
                new Claim(ClaimIsSysAdmin, isSysAdmin.ToString()),
                new Claim(ClaimIdentityToken, identityToken ?? string.Empty),
                new Claim(ClaimUserName, userName ?? string.Empty),
                new Claim(ClaimUserAnzeigename, anzeigename ?? userName ?? deviceName ?? string.Empty),
                new Claim(ClaimDeviceName, deviceName ?? string.Empty)
            };
            _Sessions[session] = claims;
            return CreateJwt(claims);
        }

        /// <summary>A new JWT for the session of <paramref name="jwt"/> (which may have expired); empty when the session has ended.</summary>
        public string Refresh(string jwt)
        {
            var token = Validate(jwt, checkLifetime: false);
            var session = token?.Claims.FirstOrDefault(c => c.Type == ClaimAuthSessionToken)?.Value;
            return session != null && _Sessions.TryGetValue(session, out var claims) ? CreateJwt(claims) : string.Empty;
        }

        public void EndSession(string session) => _Sessions.TryRemove(session, out _);

        /// <summary>A one-time token that <see cref="RedeemTransferToken"/> exchanges for the JWT.</summary>
        public string CreateTransferToken(string jwt)
        {
            var transferToken = Guid.NewGuid().ToString("N");
            _TransferTokens[transferToken] = jwt;
            return transferToken;
        }

        public string RedeemTransferToken(string transferToken) => _TransferTokens.TryRemove(transferToken, out var jwt) ? jwt : string.Empty;

        /// <summary>The token if <paramref name="jwt"/> was signed by this host (and is still valid), else null.</summary>
        public JwtSecurityToken Validate(string jwt, bool checkLifetime)
        {
            try
            {
                new JwtSecurityTokenHandler().ValidateToken(jwt, new TokenValidationParameters
                {
                    ValidIssuer = Issuer,
                    ValidAudience = Audience,
                    IssuerSigningKey = _SigningKey,
                    ValidateLifetime = checkLifetime,
                    ClockSkew = TimeSpan.Zero
                }, out var validated);
                return validated as JwtSecurityToken;
            }
            catch (Exception ex) when (ex is SecurityTokenException or ArgumentException)
            {
                return null;
            }
        }

        private string CreateJwt(IEnumerable<Claim> claims)
        {
            var now = DateTime.UtcNow;
            var token = new JwtSecurityToken(Issuer, Audience, claims, now, now.AddMinutes(_Configuration.GetValue("Authentication:JwtLifetimeMinutes", 60)),
                new SigningCredentials(_SigningKey, SecurityAlgorithms.HmacSha256));
            return new JwtSecurityTokenHandler().WriteToken(token);
        }
    }
}
