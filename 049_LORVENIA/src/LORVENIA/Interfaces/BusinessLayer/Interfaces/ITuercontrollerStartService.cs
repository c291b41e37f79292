namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// The door controller part that the base service starts, stops and asks for its hardware.
    /// </summary>
    public interface ITuercontrollerStartService : IDevicecontrollerService
    {
    }
}
