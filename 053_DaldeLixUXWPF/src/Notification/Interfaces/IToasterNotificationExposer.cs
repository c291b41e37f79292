namespace DaldeLix.UX.WPF.Notification.Interfaces
{
    /// <summary>
    /// Interface for exposing a toaster notification
    /// </summary>
    public interface IToasterNotificationExposer
    {
        /// <summary>
        /// Metadata for the toast notification
        /// </summary>
        IToasterNotification ToasterNotification { get; }
    }
}
