using Authentication.Client.Models;

namespace RENBETIX.Extensions.Authentication.Abstracts.Models
{
    /// <summary>
    /// Who a JWT stands for, as its claims tell.
    /// </summary>
    public class AuthenticationModel
    {
        public AuthPrincipalTypeEnum AuthPrincipalType { get; set; }
        public string AuthToken { get; set; }
        public string AuthSessionToken { get; set; }
        public string MandantToken { get; set; }
        public string MandantKurzname { get; set; }
        public bool IsSysAdmin { get; set; }
        public string IdentityToken { get; set; }
        public string UserName { get; set; }
        public string UserAnzeigename { get; set; }
        public string DeviceName { get; set; }

        /// <summary>The secret the principal proves itself with (not a claim).</summary>
        public string Key { get; set; }
    }
}
