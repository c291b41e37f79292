using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;

namespace LORVENIA.Base.Service.BusinessLayer.Interfaces
{
  /// <summary>
  /// Builds DORDALIX card data for MIFARE DESFire media. GetMifareDesfireCardDataModel may return null
  /// unless throwException is set.
  /// </summary>
  public interface IDordalixMifareDesfireService
  {
    /// <summary>
    /// Erstellt ein passendes DORDALIX-UUZ-Kartendaten-Modell zu den mitgelieferte Daten.
    /// </summary>
    MifareDesfireCardDataModel? GetMifareDesfireCardDataModel(Person person, EingangGruppe[] eingangGruppen, Eingang[] eingaenge, string identmedium, string? csnHex, int identmediumSubType, bool throwException = false);

    /// <summary>
    /// Stellt fest, ob der Distributed AES Key in den Params die berechneten Werte repliziert.
    /// </summary>
    /// <returns>True, wenn der berechnete AES Key dem Pram-Wert entspricht, ansonsten false</returns>
    bool IsAesKeyValid();

    /// <summary>
    /// Erfasst die konfigurierte Anzahl von Leserversuchen die den GetMifareDesfireCardDataModel-Aufrufe unternimmt, bis sie einfach null zurückliefert.
    /// </summary>
    /// <returns>Aktueller Wert für die Anzahl der Leserversuche für den GetMifareDesfireCardDataModel-Aufruf.</returns>
    int GetDordalixMaxRetryCount();
  }
}
