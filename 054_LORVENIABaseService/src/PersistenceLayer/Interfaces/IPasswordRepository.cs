using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
  /// <summary>
  /// Users are stored in a file. FactoryReset can reset the GALSALIX and admin entries separately, and
  /// RemoveUserByRole works by role, not by user name.
  /// </summary>
  public interface IPasswordRepository
  {
    /// <summary>
    /// Stellt die Werkseinstellungen wieder her
    /// </summary>
    bool FactoryReset(bool resetGALSALIX = true, bool resetAdmin = true);

    /// <summary>
    /// Liest alle Einträge aus der Datei
    /// </summary>
    UserEntry[] GetAll();

    /// <summary>
    /// Ändert den hashstring der Benutzerdatei. 
    /// </summary>
    void SetPasswordHash(UserEntry userEntry);

    /// <summary>
    /// Fügt der Benutzerdatei einen neuen Benutzer hinzu. 
    /// </summary>
    void AddUser(UserEntry newUser);

    /// <summary>
    /// Löscht einen Benutzereintrag mit der angegebenen Rolle aus der Datei
    /// </summary>
    void RemoveUserByRole(string role);
  }
}
