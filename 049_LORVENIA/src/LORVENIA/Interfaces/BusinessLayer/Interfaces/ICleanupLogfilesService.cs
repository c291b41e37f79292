namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Removes log files that are older than their configured keeping time.
    /// </summary>
    public interface ICleanupLogfilesService : ICleanupDeviceService
    {
    }
}
