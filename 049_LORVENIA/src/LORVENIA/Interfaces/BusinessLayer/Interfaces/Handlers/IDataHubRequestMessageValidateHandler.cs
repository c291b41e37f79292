/*
 * Declares a check on authority, JWT and source that answers only true or false.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IDataHubRequestMessageValidateHandler
    {
        bool Validate(string authority, string jwt, string source);
    }
}
