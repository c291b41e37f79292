/*
 * Declares one check that answers with a bool whether a given secret passes.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IAdministratorSecretCheckHandler
    {
        bool Check(string secret);
    }
}
