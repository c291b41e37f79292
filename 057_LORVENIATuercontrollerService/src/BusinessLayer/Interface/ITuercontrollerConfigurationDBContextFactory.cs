/*
 * Creates configuration database contexts and, as a separate step, runs the database migration.
 */
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public interface ITuercontrollerConfigurationDBContextFactory
    {
        TuercontrollerConfigurationDBContext CreateDbContext();

        void DataBaseMigrate();
    }
}
