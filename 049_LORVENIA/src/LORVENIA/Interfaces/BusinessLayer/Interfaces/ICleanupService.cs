/*
 * Contract for a cleanup runner with Start, Stop and IsRunning, which holds registered
 * ICleanupDeviceService instances that can be removed one at a time or all together.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ICleanupService
    {
        void Start();

        void Stop();

        bool IsRunning();

        void Register(ICleanupDeviceService cleanupDeviceService);

        void Unregister(ICleanupDeviceService cleanupDeviceService);

        void UnregisterAll();

    }
}
