/*
 * Declares the WLAN hardware library: scanning access points, reading adapter properties and
 * reading connection state, each for a pc_WlanDev string, plus the library's version.
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces
{
    public interface IHardwareWLanLibrary
    {
        WirelessLanAccesspointInformationModel[] ScanWlan(string pc_WlanDev);

        WirelessLanAdapterInformationModel GetWlanProperties(string pc_WlanDev);

        WirelessLanAdapterConnectionModel GetWlanConnectionState(string pc_WlanDev);

        string GetWlanHardwareLibraryVersion();
    }
}
