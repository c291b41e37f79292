/*
 * Declares a repair call that picks the database by name rather than by file path and returns a
 * DatabaseRepairResultModel.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance
{
    public interface IDatabaseMaintenanceRepairHandler
    {
        DatabaseRepairResultModel RepairDatabase(string databaseName);
    }
}
