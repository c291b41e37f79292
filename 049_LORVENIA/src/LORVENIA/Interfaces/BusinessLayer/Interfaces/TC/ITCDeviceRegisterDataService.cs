namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.TC
{
    /// <summary>
    /// Resets the door controller data that belongs to a device registration.
    /// </summary>
    public interface ITCDeviceRegisterDataService : IDeviceRegisterDataService
    {
    }
}
