/*
 * Declares migrating the database at a file path, and a factory reset that takes an
 * IModelConfiguration and returns a bool.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT
{
    public interface IZeiterfassungscontrollerDBContextHelperService
    {
        void DataBaseMigrate(string databaseFilePath);

        bool FactoryReset(IModelConfiguration configuration);
    }
}
