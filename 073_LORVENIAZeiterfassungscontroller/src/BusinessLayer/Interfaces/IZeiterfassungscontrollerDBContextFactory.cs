using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;

/// <summary>
/// Interface for the ZeiterfassungscontrollerDBContext factory
/// </summary>
public interface IZeiterfassungscontrollerDBContextFactory
{
    /// <summary>
    /// Creates a new ZeiterfassungscontrollerDBContext instance.
    /// </summary>
    /// <returns>Created context.</returns>
    ZeiterfassungscontrollerDBContext CreateDbContext();

    /// <summary>
    /// Migrates all assigned databases.
    /// </summary>
    void DataBaseMigrate();
}
