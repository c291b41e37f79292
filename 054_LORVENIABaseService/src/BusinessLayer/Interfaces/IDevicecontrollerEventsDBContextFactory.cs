using System;
using LORVENIA.Base.Service.DBContext.Events;


namespace LORVENIA.Base.Service.BusinessLayer.Interfaces
{
  /// <summary>
  /// Creates contexts for the events database, with a separate read-only context that combines
  /// current and archived events.
  /// </summary>
  public interface IDevicecontrollerEventsDBContextFactory
  {
    /// <summary>
    /// Erzeugt einen neuen <see cref="DevicecontrollerEventsDBContext"/>, der zu der tatsächlichen Schlüssel-Persistenz-Infos passt. 
    /// </summary>
    /// <returns>Ein <see cref="DevicecontrollerEventsDBContext"/>, der zu der Konfiguration passt.</returns>
    DevicecontrollerEventsDBContext CreateDbContext();

    /// <summary>
    /// Returnes the Eventdatabase merging the Eventscurrent (if exists) and the Eventsarchived - updates the Database
    /// </summary>
    DevicecontrollerEventsDBContext CreateReadonlyDbContext();

    /// <summary>
    /// Durchführt alle in der lokalen SQLite-Datenbank erstellten Datenbank-Migrationen.
    /// </summary>
    void DataBaseMigrate();

    /// <summary>
    /// Stellt die Werkseinstellungen der <see cref="DevicecontrollerEventsDBContext"/> wieder her
    /// </summary>
    /// <returns>
    /// Falls dieser weg an die <see cref="DevicecontrollerEventsDBContext"/> übertragen wird, wird true übergeben.<br></br>
    /// Falls dieser weg nicht an die <see cref="DevicecontrollerEventsDBContext"/> übertragen oder eine Exception geworfen wird, gibt der Rückgabewert false aus
    /// </returns>
    bool FactoryReset();
  }
}
