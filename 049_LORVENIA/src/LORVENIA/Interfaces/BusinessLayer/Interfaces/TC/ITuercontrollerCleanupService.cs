namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.TC
{
    /// <summary>
    /// Cleans up the door controller databases.
    /// </summary>
    public interface ITuercontrollerCleanupService : ICleanupDeviceService
    {
    }
}
