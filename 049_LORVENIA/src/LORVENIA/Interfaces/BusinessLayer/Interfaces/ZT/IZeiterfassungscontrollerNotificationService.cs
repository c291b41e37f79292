namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT
{
    /// <summary>
    /// DataHub notifications the time terminal reacts to.
    /// </summary>
    public interface IZeiterfassungscontrollerNotificationService : INotificationService
    {
    }
}
