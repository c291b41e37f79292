/*
 * Registers a notification callback that runs a permission profile sync through the injected
 * DataHub worker service when the notification keyed by the profile model name arrives.
 * GetNotificationCallbacks and the callback both read the EU_SMARTNET_DATAHUB_WORKER setting. A
 * setting that exists but is disabled suppresses the work, while a missing setting counts as
 * enabled. The callback does its work synchronously and returns an already completed task, so
 * anyone awaiting it is really waiting for the sync itself.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.WorkerServices;
using System.Net.Http.Json;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Models;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
    using LORVENIA.Base.Service.BusinessLayer.Services;

    public class TuercontrollerNotificationService : NotificationService, ITuercontrollerNotificationService
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly IDataHubZKMessageBusinessService _DataHubZKMessageBusinessService;
        private readonly IEinstellungService _EinstellungService;

        public TuercontrollerNotificationService(
                    IDataHubZKMessageBusinessService dataHubZKMessageBusinessService,
                    IEinstellungService einstellungService
                    )
        {
            // Both dependencies are required, so a null argument fails at construction rather than
            // later inside a notification.
            _DataHubZKMessageBusinessService = dataHubZKMessageBusinessService ?? throw new ArgumentNullException(nameof(dataHubZKMessageBusinessService));
            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
        }

        /// <summary>
        /// Returns null rather than an empty dictionary when the worker setting is disabled, so no
        /// callback is handed out at all. The setting is read only at this moment, which is why the
        /// callback checks it again.
        /// </summary>
        public override Dictionary<string, Func<Task>> GetNotificationCallbacks()
        {
            var einstellungWorker = _EinstellungService.GetByName(EnumEinstellungNamen.EU_SMARTNET_DATAHUB_WORKER.ToString());
            if (einstellungWorker != null && !einstellungWorker.IsEnabled)
            {
                _logger.LORVENIAInfo($"{nameof(TuercontrollerNotificationService)} '{EnumEinstellungNamen.EU_SMARTNET_DATAHUB_WORKER.ToString()}' disabled");
                return null;
            }

            // The key is the literal type name "BerechtigungprofilModel" produced by nameof, so it
            // has to match the name under which such notifications are raised.
            Dictionary<string, Func<Task>> callbacks = new Dictionary<string, Func<Task>>
            {
                { nameof(BerechtigungprofilModel), OnBerechtigungprofilNotification }
            };
            return callbacks;
        }

        private Task OnBerechtigungprofilNotification()
        {
            try
            {
                // Checked again on each notification because the setting may have been switched
                // off after the callbacks were handed out.
                var einstellungWorker = _EinstellungService.GetByName(EnumEinstellungNamen.EU_SMARTNET_DATAHUB_WORKER.ToString());
                if (einstellungWorker != null && !einstellungWorker.IsEnabled)
                {
                    _logger.LORVENIAInfo($"{nameof(TuercontrollerNotificationService)}.{nameof(OnBerechtigungprofilNotification)} '{EnumEinstellungNamen.EU_SMARTNET_DATAHUB_WORKER.ToString()}' disabled");
                    return Task.CompletedTask;
                }

                _logger.LORVENIADebug($"{nameof(TuercontrollerNotificationService)}.{nameof(OnBerechtigungprofilNotification)} ...");
                // forceSync is false and throwException is true, so a failing sync can surface as
                // an exception, which the catch below logs as fatal instead of letting it escape
                // the callback.
                var result = _DataHubZKMessageBusinessService.SyncBerechtigungprofil($"DataHub-SyncProfileNotification", false, true);
                if (result != EnumWorkerServiceResult.Success)
                {
                    _logger.LORVENIAWarn($"{nameof(TuercontrollerNotificationService)}.{nameof(OnBerechtigungprofilNotification)} Result '{result.ToString()}'");
                }
                else
                {
                    _logger.LORVENIADebug($"{nameof(TuercontrollerNotificationService)}.{nameof(OnBerechtigungprofilNotification)} Result '{result.ToString()}'");
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(TuercontrollerNotificationService)}.{nameof(OnBerechtigungprofilNotification)}", ex);
            }

            // Reached after success, after a non-success result and after a caught exception
            // alike, so the returned task never faults.
            return Task.CompletedTask;
        }

    }
}
