using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
  /// <summary>
  /// WPA settings. Get returns null when no network entry exists.
  /// </summary>
  public interface IWpaSupplicantLinuxRepository
  {
    /// <summary>
    /// Liest den Netzwerkeintrag der WPA-Settings
    /// </summary>
    WpaSupplicantEntry? Get();

    /// <summary>
    /// Bearbeitet die WPA-Settings.
    /// </summary>
    WpaSupplicantEntry Edit(WpaSupplicantEntry editWpaSupplicantEntry);

    /// <summary>
    /// Stellt die Werkseinstellungen wieder her
    /// </summary>
    bool FactoryReset();
  }
}
