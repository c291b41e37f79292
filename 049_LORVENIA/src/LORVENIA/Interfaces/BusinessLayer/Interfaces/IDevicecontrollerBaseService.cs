/*
 * Contract for a controller host that starts and stops itself or the whole system and keeps
 * registered device controllers, which can only be removed all at once.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IDevicecontrollerBaseService
    {
        void Start();

        void Stop();

        void StartSystem();

        void StopSystem(string source);

        bool IsRunning();

        void Register(IDevicecontrollerService devicecontrollerService);

        void UnregisterAll();
    }
}
