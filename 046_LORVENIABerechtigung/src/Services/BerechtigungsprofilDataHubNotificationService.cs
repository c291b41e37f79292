/*
 * Hooks the permission profile sync into data hub notifications by returning a callback keyed by
 * message type. The profile setting is checked when the callbacks are requested and again on each
 * notification, so disabling the setting later still stops syncs. The callback runs the sync
 * synchronously, logs the result, and never lets an exception escape.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using log4net;
using System.Reflection;

namespace LORVENIA.Berechtigung.Services
{
    public class BerechtigungsprofilDataHubNotificationService : NotificationService, IBerechtigungsprofilDataHubNotificationService
    {
        readonly IBerechtigungsprofilDataHubBusinessService _DataHubZKMessageBusinessService;
        readonly IEinstellungService _EinstellungService;
        static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        public BerechtigungsprofilDataHubNotificationService(IBerechtigungsprofilDataHubBusinessService dataHubZKMessageBusinessService, IEinstellungService einstellungService)
        {
            _DataHubZKMessageBusinessService = dataHubZKMessageBusinessService ?? throw new ArgumentNullException(nameof(dataHubZKMessageBusinessService));
            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
        }

        public override Dictionary<string, Func<Task>> GetNotificationCallbacks()
        {
            // A missing setting counts as enabled; only a setting that exists and is disabled
            // makes this method return null instead of a dictionary.
            var einstellungModel = _EinstellungService.GetByName(EnumEinstellungNamen.Berechtigungsprofil.ToString());
            if (einstellungModel != null && !einstellungModel.IsEnabled)
            {
                _logger.LORVENIAInfo("TuercontrollerNotificationService '{0}' disabled", EnumEinstellungNamen.Berechtigungsprofil.ToString());
                return null;
            }
            
            // The key is the same text as the name of the type that the business service reports
            // as its DataHubMessageType.
            return new Dictionary<string, Func<Task>>()
            {
                { "BerechtigungprofilModel", OnBerechtigungprofilNotification },
            };
        }


        /// <summary>
        /// The sync runs on the calling thread before a completed task is returned, so the caller
        /// is blocked for the whole sync.
        /// </summary>
        private Task OnBerechtigungprofilNotification()
        {
            try
            {
                var einstellungModel = _EinstellungService.GetByName(EnumEinstellungNamen.Berechtigungsprofil.ToString());
                if (einstellungModel != null && !einstellungModel.IsEnabled)
                {
                    _logger.LORVENIAInfo("TuercontrollerNotificationService.OnBerechtigungprofilNotification '{0}' disabled", EnumEinstellungNamen.Berechtigungsprofil.ToString());
                    return Task.CompletedTask;
                }
                
                _logger.LORVENIADebug("TuercontrollerNotificationService.OnBerechtigungprofilNotification ...");
                // throwException is true here, so sync failures arrive as exceptions in the catch
                // below, while a result other than Success is only logged as a warning.
                var workerServiceResult = _DataHubZKMessageBusinessService.SyncBerechtigungprofil("DataHub-SyncProfileNotification", false, true);
                if (workerServiceResult != EnumWorkerServiceResult.Success)
                    _logger.LORVENIAWarn("TuercontrollerNotificationService.OnBerechtigungprofilNotification Result '{0}'", workerServiceResult.ToString());
                else
                    _logger.LORVENIADebug("TuercontrollerNotificationService.OnBerechtigungprofilNotification Result '{0}'", workerServiceResult.ToString());

            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("TuercontrollerNotificationService.OnBerechtigungprofilNotification", e);
            }
            return Task.CompletedTask;
        }
    }
}
