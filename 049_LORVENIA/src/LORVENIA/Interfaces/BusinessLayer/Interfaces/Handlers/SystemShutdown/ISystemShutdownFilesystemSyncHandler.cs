/*
 * Declares a parameterless SyncFileSystem call that returns nothing.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.SystemShutdown
{
    public interface ISystemShutdownFilesystemSyncHandler
    {
        void SyncFileSystem();
    }
}
