/*
 * Responds to remote progress request messages by running the remote progress request handler. It
 * registers one callback with the NotificationService base, keyed by the name of
 * RequestRemoteProgressMessageModel. When that callback runs, it calls ProcessAsync with a fixed
 * source label and logs the result, warning on any result other than Success. Exceptions inside
 * the callback are logged and not passed on.
 */
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

/// <summary>
/// RemoteProgressNotificationService
/// </summary>
/// <seealso cref="NotificationService"/>
/// <seealso cref="LORVENIA.Interfaces.BusinessLayer.Interfaces.IRemoteProgressNotificationService"/>
public class RemoteProgressNotificationService : NotificationService, IRemoteProgressNotificationService
{
    private readonly IRemoteProgressRequestProcessHandler _RemoteProgressRequestProcessHandler;

    /// <summary>
    /// Initializes a new instance of the <see cref="RemoteProgressNotificationService"/> class.
    /// </summary>
    /// <param name="remoteProgressRequestProcessHandler">Parameter for <see cref="IRemoteProgressRequestProcessHandler"/></param>
    public RemoteProgressNotificationService(IRemoteProgressRequestProcessHandler remoteProgressRequestProcessHandler)
    {
        _RemoteProgressRequestProcessHandler = remoteProgressRequestProcessHandler ?? throw new ArgumentNullException(nameof(remoteProgressRequestProcessHandler));
    }

    /// <inheritdoc cref="NotificationService.GetNotificationCallbacks"/>
    public override Dictionary<string, Func<Task>> GetNotificationCallbacks()
    {
        // A new dictionary is built on each call, and the key is the type's simple name without
        // its namespace.
        return new Dictionary<string, Func<Task>>
        {
            { typeof(RequestRemoteProgressMessageModel).Name, OnRequestRemoteProgressNotification }
        };
    }
    
    /// <summary>
    /// On request remote progress notification
    /// </summary>
    private async Task OnRequestRemoteProgressNotification()
    {
        try
        {
            _logger.LORVENIADebug("RemoteProgressNotificationService.OnRequestRemoteProgressNotification ...");

            // The fixed string identifies this caller to the handler. ConfigureAwait(false) lets
            // the continuation run without the captured synchronization context.
            EnumWorkerServiceResult processWorkerServiceResult = await _RemoteProgressRequestProcessHandler.ProcessAsync("DataHub-RemoteProgressNotification").ConfigureAwait(false);

            if (processWorkerServiceResult != EnumWorkerServiceResult.Success)
            {
                _logger.LORVENIAWarn("RemoteProgressNotificationService.OnRequestRemoteProgressNotification Result '{0}'", processWorkerServiceResult.ToString());
            }
            else
            {
                _logger.LORVENIADebug("RemoteProgressNotificationService.OnRequestRemoteProgressNotification Result '{0}'", processWorkerServiceResult.ToString());
            }
        }
        catch (Exception ex)
        {
            // Any exception, including one from ProcessAsync, is logged at fatal level and
            // swallowed, so the returned task completes without a fault.
            _logger.LORVENIAFatal("RemoteProgressNotificationService.OnRequestRemoteProgressNotification", ex);
        }
    }

    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
}
