namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Notification connections to the DataHubs that the identity management names.
    /// </summary>
    public interface IIdmDataHubNotificationService : IDataHubNotificationService
    {
    }
}
