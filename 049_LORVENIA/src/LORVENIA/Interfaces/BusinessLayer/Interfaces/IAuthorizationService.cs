/*
 * Contract for password login and token authorization, each returning a PrincipalModel, plus
 * setting a password with a repeat value, listing users and resetting password settings.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IAuthorizationService
    {
        bool FactoryResetPasswordSettings();
        PrincipalModel Authenticate(string Password);
        void SetPassword(string LoginName, string Password, string RepeatPassword);
        PrincipalModel Authorize(string AuthorizeToken);
        UserModel[] GetAll();
    }
}
