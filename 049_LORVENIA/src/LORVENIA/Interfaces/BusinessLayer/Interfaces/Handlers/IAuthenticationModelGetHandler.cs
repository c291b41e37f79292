/*
 * Declares one call that turns a JWT string into an AuthenticationModel.
 */
using RENBETIX.Extensions.Authentication.Abstracts.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IAuthenticationModelGetHandler
    {
        AuthenticationModel Get(string jwt);
    }
}
