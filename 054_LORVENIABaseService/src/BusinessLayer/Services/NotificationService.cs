using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RENBETIX.Extensions.DataHub.Abstracts;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

/// <summary>
/// Base of the services that react to DataHub notifications: a service offers its callbacks by
/// message type name; by default it has none.
/// </summary>
public abstract class NotificationService : INotificationService
{
    public virtual Dictionary<string, Func<DataHubEventNotificationModel, Task>> GetDataHubEventNotificationCallbacks() => new();

    public virtual Dictionary<string, Func<Task>> GetNotificationCallbacks() => new();
}
