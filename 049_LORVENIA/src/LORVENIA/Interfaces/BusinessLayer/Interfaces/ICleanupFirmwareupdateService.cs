/*
 * Firmware cleanup contract that deletes versions, keeping one by default.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ICleanupFirmwareupdateService : ICleanupDeviceService
    {
        void DeleteAll(int countKeepVersions = 1);
    }
}
