namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen
{
    /// <summary>
    /// Starts a permission profile sync when the DataHub announces a new profile.
    /// </summary>
    public interface IBerechtigungsprofilDataHubNotificationService : INotificationService
    {
    }
}
