/*
 * Declares wireless LAN queries: scan for access points, read adapter information and connection
 * state, read the library version, and factory reset. Every adapter call takes an optional adapter
 * name.
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IWirelessLanService
    {
        bool FactoryReset();
        /// <summary>
        /// The authentication mode filter is nullable but has no default, so every caller must pass
        /// it, even as null.
        /// </summary>
        WirelessLanAccesspointInformationModel[] Scan(WirelessLanAuthenticationmodeEnum? selectedAuthenticationMode, string? adapter = null);
        WirelessLanAdapterInformationModel GetAdapterInformation(string? adapterName = null);
        WirelessLanAdapterConnectionModel GetAdapterConnectionState(string? adapterName = null);
        string GetLibraryVersion();
    }
}
