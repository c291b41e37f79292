namespace RENBETIX.Extensions.Notification.Abstracts.Models
{
    /// <summary>
    /// DataHub message that asks a device to report its progress; Authority and Jwt name and prove the sender.
    /// </summary>
    public class RequestRemoteProgressMessageModel
    {
        public string Authority { get; set; }

        public string Jwt { get; set; }
    }
}
