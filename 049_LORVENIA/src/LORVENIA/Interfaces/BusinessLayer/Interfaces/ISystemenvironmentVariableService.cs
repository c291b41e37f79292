/*
 * Declares system environment variables held as models: list them, get one by name (the result may
 * be null), add, edit, delete one or all, and factory reset. Delete takes the whole model, not a
 * name.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISystemenvironmentVariableService
    {
        bool FactoryReset();
        SystemenvironmentVariableModel[] GetAll();
        SystemenvironmentVariableModel? Get(string name);

        SystemenvironmentVariableModel Add(SystemenvironmentVariableModel variableModel);
        SystemenvironmentVariableModel Edit(SystemenvironmentVariableModel variableModel);
        void Delete(SystemenvironmentVariableModel variableModel);
        void DeleteAll();
    }
}
