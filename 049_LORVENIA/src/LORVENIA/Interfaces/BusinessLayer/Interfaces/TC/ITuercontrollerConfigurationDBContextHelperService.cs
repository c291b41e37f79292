/*
 * Declares migrating the database at a given file path, and a factory reset that takes an
 * IModelConfiguration and returns a bool.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.TC
{
    public interface ITuercontrollerConfigurationDBContextHelperService
    {
        void DataBaseMigrate(string databaseFilePath);

        bool FactoryReset(IModelConfiguration configuration);
    }
}
