namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT
{
    /// <summary>
    /// Resets the time terminal data that belongs to a device registration.
    /// </summary>
    public interface IZTDeviceRegisterDataService : IDeviceRegisterDataService
    {
    }
}
