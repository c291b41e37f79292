namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Answers DataHub requests for the progress of a remote firmware update.
    /// </summary>
    public interface IRemoteProgressNotificationService : INotificationService
    {
    }
}
