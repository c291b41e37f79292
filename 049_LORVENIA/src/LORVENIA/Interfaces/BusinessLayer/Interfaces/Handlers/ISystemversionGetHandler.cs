/*
 * Declares a parameterless getter that returns a SystemversionModel.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface ISystemversionGetHandler
    {
        SystemversionModel Get();
    }
}
