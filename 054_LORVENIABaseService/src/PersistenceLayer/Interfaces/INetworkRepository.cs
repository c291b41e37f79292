using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
  /// <summary>
  /// Network settings per interface. CreateNetworkInterfaceTempFile and
  /// DeleteNetworkInterfaceTempFile form a pair around a temporary copy of the normal
  /// configuration.
  /// </summary>
  public interface INetworkRepository
  {
    /// <summary>
    /// Stellt die Werkseinstellungen wieder her
    /// </summary>
    bool FactoryReset();

    /// <summary>
    /// Bearbeitet das Netzwerk
    /// </summary>
    NetworkV4Entry Edit(NetworkV4Entry editEntry);

    /// <summary>
    /// Ermittelt, ob das Netzwerk  per DHCP konfiguriert ist
    /// </summary>
    bool IsDhcpEnabled(string networkInterfaceId);

    /// <summary>
    /// Kopiert die normale Netzwerkkonfiguration in eine temporäre Datei
    /// </summary>
    void CreateNetworkInterfaceTempFile();

    /// <summary>
    /// Löscht die temporäre Datei anstelle der normalen Netzwerkkonfiguration
    /// </summary>
    void DeleteNetworkInterfaceTempFile();

    /// <summary>
    /// Liest den Eintrage aus der Datei für die angegebene Netzwerkinterface
    /// </summary>
    NetworkV4Entry Get(string networkInterfaceId);
  }
}
