using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

namespace LORVENIA.Base.Service.BusinessLayer.Interfaces
{
  /// <summary>
  /// Generic access to the cellular modem; the type parameter T must match the model expected for
  /// the given enum value.
  /// </summary>
  public interface IMobilfunkHardwareAdapterService
  {
    /// <summary>
    /// Liefert eine typisierte Antwort für dem Typen der Anfrage
    /// </summary>
    T? GetKonfiguration<T>(KonfigurationTypeEnum konfigurationTypeEnum);

    /// <summary>
    /// Konfiguriert das Mobilfunk-Modem
    /// </summary>
    bool SetKonfiguration<T>(KonfigurationTypeEnum konfigurationTypeEnum, T mobilfunkKonfigurationModel);

    /// <summary>
    /// Returns infos about the GSM Module (Firmware-Version, Mobilfunk-Anbieter, Eingebuchte Nutzer, CellInfo-Datensätze, zugewiesene IP-Adresse o.Ä. 
    /// </summary>
    T? GetInformation<T>(InformationTypeEnum informationTypeEnum);
  }
}
