namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.TC
{
    /// <summary>
    /// DataHub notifications the door controller reacts to.
    /// </summary>
    public interface ITuercontrollerNotificationService : INotificationService
    {
    }
}
