/*
 * Declares a parameterless FlushDatabases call that returns nothing.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.SystemShutdown
{
    public interface ISystemShutdownDatabasesFlushHandler
    {
        void FlushDatabases();
    }
}
