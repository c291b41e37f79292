namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.TService
{
    /// <summary>
    /// Notification connections to a TService DataHub the device is registered at directly.
    /// </summary>
    public interface ITServiceDataHubNotificationService : IDataHubNotificationService
    {
    }
}
