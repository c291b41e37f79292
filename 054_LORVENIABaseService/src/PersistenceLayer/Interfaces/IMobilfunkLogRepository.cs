namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
  /// <summary>
  /// Handles the cellular modem trace log; GetLogfilePath gives the file location.
  /// </summary>
  public interface IMobilfunkLogRepository
  {
    /// <summary>
    /// Löscht alle Sys.Mobilfunk Traces
    /// </summary>
    void DeleteLog();

    /// <summary>
    /// Stellt die Werkseinstellungen wieder her
    /// </summary>
    bool FactoryReset();

    /// <summary>
    /// Liefert den Logfilepfad
    /// </summary>
    string GetLogfilePath();
  }
}
