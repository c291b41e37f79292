/*
 * Declares recording an app-initiated shutdown with its source, checking the shutdown state, and a
 * factory reset.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISystemCrashDetectionService
    {
        void SetShutdownByApp(string source);
        bool CheckShutdown();
        bool FactoryReset();
    }
}
