using System;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
  /// <summary>
  /// Runs system scripts on the device: display messages, power actions, network, time,
  /// certificates, firmware and services. Most calls report success as a bool or return script
  /// output as a string.
  /// </summary>
  public interface ISysScriptRepository
  {
    /// <summary>
    /// Verwendet wpa_supplicant um den Wireless-Adapter Scan-Möglichkeiten zu erkennen.
    /// </summary>
    string GetWirelessHwInfo();

    /// <summary>
    /// Generiert eine Anzeige mit der Meldung errorMessage
    /// </summary>
    void ShowError(string errorMessage);

    /// <summary>
    /// Generiert eine Anzeige mit der Meldung 'Ausser Betrieb Meldung'
    /// </summary>
    void ShowOutOfOrder(string errorMessage);

    /// <summary>
    /// Führt einen Neustart aus 
    /// </summary>
    void Reboot();

    /// <summary>
    /// Führt ein Herunterfahren aus 
    /// </summary>
    void Shutdown();

    /// <summary>
    /// Füha einen Neustart aller Netzwerke aus. 
    /// </summary>
    bool RestartNetworkAll();
    /// <summary>
    /// Führt einen Netzwerkneustart auf die Konfiguration der angegebenen Netzwerkinterface aus 
    /// </summary>
    bool RestartNetwork(string interfaceName);

    /// <summary>
    /// Synchronisiert die Systemzeit über einen Zeitserver aus 
    /// </summary>
    bool SyncServerTime(string zeitserverUrl);

    /// <summary>
    /// Setzen das Datum und die Zeit 
    /// </summary>
    bool SetTime(DateTime time);

    /// <summary>
    /// Setzen das Timezone 
    /// </summary>
    bool SetTimezone(string timezone);

    /// <summary>
    /// Prüft die angegebene Firmwaredatei
    /// </summary>
    bool CheckFirmware(string? firmwareFilePath);

    /// <summary>
    /// Aktualisiert die Root-Zertifikate
    /// </summary>
    string UpdateRootCertificates();

    /// <summary>
    /// Aktualisiert die Kunden-Zertifikaten
    /// </summary>
    string UpdateCustomCertificates();

    /// <summary>
    /// Bereitet die mitgebene Systemimage-Datei für den Neustartprozess des Moduls vor
    /// </summary>
    string PrepareUpdateSystemImage(string packageName);


    /// <summary>
    /// Liefert die aktuelle Netzwerk-Interface-MTU-Größe
    /// </summary>
    LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.NetworkMtuDefinitionModel GetNetworkDefaultMtu(string interfaceName);

    /// <summary>
    /// Setzt die aktuelle Netzwerk-Interface-MTU-Größe
    /// </summary>
    void SetNetworkDefaultMtu(string interfaceName, int mtuSize);

    /// <summary>
    /// Deaktiviert die mitgegebenen Services für die Ziel-Zielhardware.
    /// </summary>
    void DisableServices(SystemServiceTypeEnum[] systemServices);
  }
}
