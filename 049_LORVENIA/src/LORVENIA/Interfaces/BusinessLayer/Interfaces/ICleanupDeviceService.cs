namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ICleanupDeviceService
    {
        /// <summary>
        /// Ausführung einer Cleanuptask
        /// </summary>
        void Execute();

        /// <summary>
        /// Cleans up all databases.
        /// </summary>
        void CleanupAllDatabases();
    }
}
