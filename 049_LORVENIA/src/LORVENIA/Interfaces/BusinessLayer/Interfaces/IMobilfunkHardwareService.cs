/*
 * Declares switching the mobile radio connection on and off, querying that state and whether the
 * hardware is present, and a factory reset.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IMobilfunkHardwareService
    {
        bool EnableConnection();
        bool DisableConnection();
        bool IsConnectionEnabled();
        bool IsHardwareAvailable();
        bool FactoryReset();
    }
}
