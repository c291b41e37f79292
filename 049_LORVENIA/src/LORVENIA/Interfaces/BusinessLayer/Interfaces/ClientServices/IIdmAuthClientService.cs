/*
 * Declares the identity-management authentication calls: trading a mandant access token secret and
 * a mandant token for a response, and refreshing a JWT.
 */
using Authentication.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IIdmAuthClientService
    {
        AuthenticationResponseAuthenticateMAT AuthenticateMATV3(string mandantAccessTokenSecret, string mandantToken);
        string RefreshJWTTokenV2(string jwtToken);
    }
}
