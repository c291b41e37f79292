namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT
{
    /// <summary>
    /// Resets the time terminal part of the device to factory default.
    /// </summary>
    public interface IZeiterfassungscontrollerFactoryDefaultService : IFactoryDefaultService
    {
    }
}
