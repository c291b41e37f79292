/*
 * Declares the mobile network configuration: set and get the configuration model, read connection
 * and RSSI information, reset to factory settings, and ask whether the connection is enabled.
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IMobilfunkService
    {
        MobilfunkKonfigurationModel SetKonfiguration(MobilfunkKonfigurationModel mobilfunkKonfigurationModel);
        MobilfunkKonfigurationModel GetKonfiguration();

        MobilfunkConnectionInformationModel GetConnectionInformation();
        MobilfunkRssiInformationModel GetRssiInformation();

        bool FactoryReset();

        bool IsConnectionEnabled();
    }
}
