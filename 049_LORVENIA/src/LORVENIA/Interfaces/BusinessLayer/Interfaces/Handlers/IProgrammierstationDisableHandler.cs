/*
 * Declares two parameterless calls: a plain Disable and DisableUnauthorizedAuthentication.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IProgrammierstationDisableHandler
    {
        void Disable();

        void DisableUnauthorizedAuthentication();
    }
}
