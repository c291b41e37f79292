namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT
{
    /// <summary>
    /// Cleans up the time terminal databases.
    /// </summary>
    public interface IZeiterfassungscontrollerCleanupService : ICleanupDeviceService
    {
    }
}
