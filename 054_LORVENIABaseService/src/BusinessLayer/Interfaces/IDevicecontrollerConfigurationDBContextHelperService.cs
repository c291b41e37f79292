using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.BusinessLayer.Interfaces
{
  /// <summary>
  /// Handles changes to the stored RSA encryption data of the databases under the given directory.
  /// </summary>
  public interface IDevicecontrollerConfigurationDBContextHelperService
  {
    /// <summary>
    /// Prüft, ob Entity die konfigurierte Verschlüsselung (sqlcipher.rsa_private_key_hex_string) zur DB persistiert hat
    /// und vergleicht diese ggf mit den neuen Verschlüsselungs-Daten. Bei einer Differenz wird die DB entschlüsselt
    /// und neu verschlüsselt.
    /// </summary>
    void MigrateVerschluesselungRsa(string databaseDirectoryPath, KeyRsaModel keyRsaModel);
  }
}
