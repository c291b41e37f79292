/*
 * Declares network configuration: three separate factory resets for nameservers, network settings
 * and WPA supplicant, restart, reading IPv4 settings per interface or for the active one, editing
 * them, switching the LAN to a fallback address, checking internet reach and updating the
 * hostname.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface INetworkService
    {
        bool FactoryResetNameserverSettings();
        bool FactoryResetNetworkSettings();
        bool FactoryResetWpaSupplicantSettings();
        /// <summary>
        /// interfaceName may be null.
        /// </summary>
        bool Restart(string? interfaceName = null);

        NetworkV4Model[] GetAll();
        NetworkV4Model GetByName(string interfaceName);
        NetworkV4Model GetActiveNetworkV4Model();
        NetworkInfoModel GetNetworkInfo();

        bool EditNetworkSettings(NetworkV4Model networkV4Model);

        bool SetLanSettingsToFallbackIpAddress();

        /// <summary>
        /// Both parameters are optional: hostname may be null, and executePing defaults to true.
        /// </summary>
        NetworkCheckModel CheckInternetConnection(string? hostname = null, bool executePing = true);

        bool UpdateHostname(string hostname);
    }
}
