namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
  /// <summary>
  /// Removes all syslog files.
  /// </summary>
  public interface ISyslogRepository
  {
    /// <summary>
    /// Löscht alle Syslog-Dateien
    /// </summary>
    void Delete();
  }
}
