/*
 * Declares a DHCP check that callers can only start and stop.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface INetworkCheckDhcpService
    {
        void Start();
        void Stop();
    }
}
