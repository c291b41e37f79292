using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
  /// <summary>
  /// Nameserver entries are stored per network interface; DeleteAll with null applies to every
  /// interface.
  /// </summary>
  public interface INameserverRepository
  {
    /// <summary>
    /// Stellt die Werkseinstellungen wieder her
    /// </summary>
    bool FactoryReset();

    /// <summary>
    /// Liest alle Einträge aus der Datei
    /// </summary>
    NameserverModel[] GetAll();

    /// <summary>
    /// Bearbeitet den Nameserver
    /// </summary>
    NameserverModel AddOrEdit(NameserverModel dnsModel);

    /// <summary>
    /// Löscht alle persistierten Einträge optional auf ein bestimmtes Netzwerkinterface beschränkt
    /// </summary>
    void DeleteAll(string? interfaceName = null);

    /// <summary>
    /// Löscht den Nameserver
    /// </summary>
    void Delete(NameserverModel dnsModel);
  }
}
