/*
 * Declares a parameterless getter that returns a SystemconfigModel.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface ISystemconfigGetHandler
    {
        SystemconfigModel Get();
    }
}
