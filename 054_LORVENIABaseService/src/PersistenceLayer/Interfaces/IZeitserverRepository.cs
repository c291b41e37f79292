namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
  /// <summary>
  /// Time server setting kept in a file; SetZeitserver returns a string after the change.
  /// </summary>
  public interface IZeitserverRepository
  {
    /// <summary>
    /// Stellt die Werkseinstellungen wieder her
    /// </summary>
    bool FactoryReset();

    /// <summary>
    /// Liest die Zeitsynchroniserungseinrichtung aus der Datei
    /// </summary>
    string GetZeitserver();

    /// <summary>
    /// Ändert den Zeitserver
    /// </summary>
    string SetZeitserver(string zeitserver);
  }
}
