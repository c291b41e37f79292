using System;
using LORVENIA.Base.Service.DBContext.Configuration;


namespace LORVENIA.Base.Service.BusinessLayer.Interfaces
{
  /// <summary>
  /// LORVENIA-Service bieten zur Persist LORVENIA-Service-Configuration den folgenden Weg an.
  /// </summary>
  public interface IDevicecontrollerConfigurationDBContextFactory
  {
    /// <summary>
    /// Erzeugt einen neuen <see cref="DevicecontrollerConfigurationDBContext"/>, der zu der tatsächlichen Persistenz-Schicht des LORVENIA-Services passt.
    /// </summary>
    /// <returns>Ein <see cref="DevicecontrollerConfigurationDBContext"/> zu der tatsächlichen Persistenz-Schicht des LORVENIA-Services konfiguriert ist.</returns>
    DevicecontrollerConfigurationDBContext CreateDbContext();

    /// <summary>
    /// Durchführt alle in der lokalen SQLite-Datenbank erstellten Datenbank-Migrationen.
    /// </summary>
    void DataBaseMigrate();

    /// <summary>
    /// Migrates a database file path.
    /// </summary>
    void DataBaseMigrate(string databaseFilePath);

    /// <summary>
    /// Stellt die Werkseinstellungen der <see cref="DevicecontrollerConfigurationDBContext"/> wieder her
    /// </summary>
    /// <returns>
    /// Falls dieser weg an die DevicecontrollerConfigurationDB übertragen wird, wird true übergeben.
    ///<br></br>
    /// Falls dieser weg nicht an die DevicecontrollerConfigurationDB übertragen oder eine Exception geworfen wird, gibt der Rückgabewert false aus
    /// </returns>
    bool FactoryReset();
  }
}
