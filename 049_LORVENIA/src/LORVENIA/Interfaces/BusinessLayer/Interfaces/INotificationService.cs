/*
 * Declares two tables of async callbacks keyed by string: one whose callbacks take a data hub
 * event notification, and one whose callbacks take no argument.
 */
using RENBETIX.Extensions.DataHub.Abstracts;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface INotificationService
    {
        Dictionary<string, Func<DataHubEventNotificationModel, Task>> GetDataHubEventNotificationCallbacks();
        Dictionary<string, Func<Task>> GetNotificationCallbacks();
    }
}
