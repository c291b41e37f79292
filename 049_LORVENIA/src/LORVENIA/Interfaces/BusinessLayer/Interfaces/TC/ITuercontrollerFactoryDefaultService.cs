namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.TC
{
    /// <summary>
    /// Resets the door controller part of the device to factory default.
    /// </summary>
    public interface ITuercontrollerFactoryDefaultService : IFactoryDefaultService
    {
    }
}
