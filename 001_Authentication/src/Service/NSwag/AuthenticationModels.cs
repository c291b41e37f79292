// The generated request/response models of the Authentication service that the clients use (written by hand).

namespace Authentication.Service.NSwag
{
    public partial class AuthenticationRequestAuthenticateMATV3
    {
        public string MandantAccessTokenSecret { get; set; }

        public string MandantToken { get; set; }
    }

    public partial class AuthenticationResponseAuthenticateMAT
    {
        /// <summary>Empty when the MAT was not accepted; <see cref="Message"/> and the flags say why.</summary>
        public string Jwt { get; set; }

        public string Message { get; set; }

        public bool MATExists { get; set; }

        public bool MATIsActive { get; set; }

        public bool IsMaintenance { get; set; }
    }

    public partial class AuthenticationRequestRefreshJWTTokenV2
    {
        public string Jwt { get; set; }
    }

    public partial class AuthenticationRequestGetJWTTokenV2
    {
        public string Transfertoken { get; set; }
    }

    public partial class AuthenticationRequestGetAuthenticationModel
    {
        /// <summary>Token of the caller.</summary>
        public string AuthToken { get; set; }

        public string RefTokenAuthentication { get; set; }
    }

    public partial class AuthenticationModelV2
    {
        /// <summary>The secret a MAT signs in with.</summary>
        public string Key { get; set; }
    }

    public partial class MandantRequestDeleteByToken
    {
        public string AuthToken { get; set; }

        public string MandantToken { get; set; }
    }

    public partial class MandantRequestDeleteByTokenV2
    {
        public string MandantToken { get; set; }
    }

    public partial class MandantResponseDeleteByToken
    {
    }

    public partial class AuthSessionRequestDeleteAll
    {
        public int KeepDays { get; set; }
    }
}
