/*
 * Declares the same five calls as IMobilfunkHardwareService, for the wireless LAN hardware.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IWirelessLanHardwareService
    {
        bool EnableConnection();
        bool DisableConnection();
        bool IsConnectionEnabled();
        bool IsHardwareAvailable();
        bool FactoryReset();
    }
}
