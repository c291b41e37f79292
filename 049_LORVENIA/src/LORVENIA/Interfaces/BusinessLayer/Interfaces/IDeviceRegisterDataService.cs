namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// IDeviceRegisterDataService
    /// </summary>
    public interface IDeviceRegisterDataService
    {
        /// <summary>
        /// Setzt die gespeicherten Zugangsdaten zurück
        /// </summary>
        bool Reset();
    }
}
