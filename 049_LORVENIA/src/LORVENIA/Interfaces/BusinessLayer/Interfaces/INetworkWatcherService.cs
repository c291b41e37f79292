/*
 * Declares a network watcher that callers can only start and stop.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface INetworkWatcherService
    {
        void Start();
        void Stop();
    }
}
