/*
 * Declares Start and Stop plus registration of INotificationService instances, which can be
 * removed one at a time or all together with UnregisterAll; it inherits the run state from
 * IIdmBusinessBaseService.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices
{
    public interface INotificationHubClientService : IIdmBusinessBaseService
    {
        public void Start();

        public void Stop();

        public void Register(INotificationService notificationService);
        public void Unregister(INotificationService notificationService);

        public void UnregisterAll();
    }
}
