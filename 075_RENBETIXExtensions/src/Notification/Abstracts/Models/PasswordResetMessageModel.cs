namespace RENBETIX.Extensions.Notification.Abstracts.Models
{
    /// <summary>
    /// DataHub message that resets a device's admin password; Authority and Jwt name and prove the sender.
    /// </summary>
    public class PasswordResetMessageModel
    {
        public string Authority { get; set; }

        public string Jwt { get; set; }
    }
}
