/*
 * Registers two notification handlers with the base notification service, and a named setting can
 * switch each one off. Data hub events registered under the name "BuchungModel" pass their tags on
 * to the ZWM business service. A parameterless notification registered under the name
 * "ZeiterfassungsprofilModel" starts a profile sync. Each setting is read when the callback
 * dictionary is built and again on every call, so switching a setting off later still stops
 * handling. A missing setting counts as enabled; only an explicit IsEnabled of false disables.
 * Handler exceptions are logged as fatal and not rethrown.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using RENBETIX.Extensions.DataHub.Abstracts;
using RENBETIX.Extensions.ZEProfil.Abstracts.Models;
using RENBETIX.Extensions.ZW.Abstracts.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using log4net;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Base.Service.Globals;


namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
public class ZeiterfassungscontrollerNotificationService : NotificationService, IZeiterfassungscontrollerNotificationService
{
    private static readonly ILog _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private readonly IZWMBusinessService _ZwmBusinessService;
    private readonly IDataHubZEMessageBusinessService _DataHubZEMessageBusinessService;
    private readonly IEinstellungService _EinstellungService;

    public ZeiterfassungscontrollerNotificationService(
        IZWMBusinessService zWMBusinessService,
        IDataHubZEMessageBusinessService dataHubZEMessageBusinessService,
        IEinstellungService einstellungService)
    {
        // The constructor fails fast on any null dependency, so the handlers never need to
        // null-check these fields.
        _ZwmBusinessService = zWMBusinessService ?? throw new ArgumentNullException(nameof(zWMBusinessService));
        _DataHubZEMessageBusinessService = dataHubZEMessageBusinessService ?? throw new ArgumentNullException(nameof(dataHubZEMessageBusinessService));
        _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
    }

    /// <summary>
    /// Returns null instead of an empty dictionary when the controller setting is explicitly
    /// disabled; otherwise returns one entry mapping "BuchungModel" to the data hub handler.
    /// </summary>
    public override Dictionary<string, Func<DataHubEventNotificationModel, Task>>? GetDataHubEventNotificationCallbacks()
    {
        EinstellungModel? einstellung = _EinstellungService.GetByName(EnumEinstellungNamen.ZeiterfassungscontrollerNotification.ToString());
        // A setting that is not configured (null) falls through and counts as enabled.
        if (einstellung is not null && einstellung.IsEnabled == false)
        {
            _logger.LORVENIAInfo("ZeiterfassungscontrollerNotificationService '{0}' disabled", EnumEinstellungNamen.ZeiterfassungscontrollerNotification.ToString());
            return null;
        }

        return new()
        {
            { nameof(BuchungModel), OnDataHubEventNotification }
        };
    }

    /// <summary>
    /// Uses the profile setting rather than the controller setting, so profile sync and booking
    /// events can be switched independently.
    /// </summary>
    public override Dictionary<string, Func<Task>>? GetNotificationCallbacks()
    {
        EinstellungModel? einstellung = _EinstellungService.GetByName(EnumEinstellungNamen.ZeiterfassungsprofilNotification.ToString());
        if (einstellung is not null && einstellung.IsEnabled == false)
        {
            _logger.LORVENIAInfo("ZeiterfassungscontrollerNotificationService '{0}' disabled", EnumEinstellungNamen.ZeiterfassungsprofilNotification.ToString());
            return null;
        }

        return new()
        {
            { nameof(ZeiterfassungsprofilModel), OnZEProfilNotification }
        };
    }

    private async Task OnDataHubEventNotification(DataHubEventNotificationModel dataHubEventNotificationModel)
    {
        // Checked again per event because the callback dictionary may have been built while the
        // setting was still enabled.
        EinstellungModel? einstellung = _EinstellungService.GetByName(EnumEinstellungNamen.ZeiterfassungscontrollerNotification.ToString());
        if (einstellung is not null && einstellung.IsEnabled == false)
        {
            _logger.LORVENIAInfo("ZeiterfassungscontrollerNotificationService.OnDataHubEventNotification '{0}' disabled", EnumEinstellungNamen.ZeiterfassungscontrollerNotification.ToString());
            return;
        }

        // The checks run in order: setting, model, tags. Each failed check returns without
        // throwing, and only a disabled setting is logged at info rather than error.
        if (dataHubEventNotificationModel is null)
        {
            _logger.LORVENIAError("ZeiterfassungscontrollerNotificationService.OnDataHubEventNotification dataHubEventNotificationModel is null");
            return;
        }

        if (dataHubEventNotificationModel.Tags is null)
        {
            _logger.LORVENIAError("ZeiterfassungscontrollerNotificationService.OnDataHubEventNotification dataHubEventNotificationModel.Tags is null", null, "Tags");
            return;
        }

        try
        {
            _logger.LORVENIADebug("ZeiterfassungscontrollerNotificationService.OnDataHubEventNotification ...");
            // Only the Tags collection is forwarded, not the whole model. ConfigureAwait(false) is
            // fine because nothing after the await needs the original context.
            await _ZwmBusinessService.ProcessDataHubEventNotificationAsync(dataHubEventNotificationModel.Tags).ConfigureAwait(false);
        }
        catch (Exception lorveniaEx)
        {
            // The exception is swallowed, so the returned task completes normally even when
            // processing fails.
            _logger.LORVENIAFatal("ZeiterfassungscontrollerNotificationService.OnDataHubEventNotification", lorveniaEx);
        }
    }

    /// <summary>
    /// Runs synchronously and returns an already completed task, so the sync call blocks the
    /// caller. The setting lookup is inside the try, so a lookup failure is logged too.
    /// </summary>
    private Task OnZEProfilNotification()
    {
        try
        {
            EinstellungModel? einstellung = _EinstellungService.GetByName(EnumEinstellungNamen.ZeiterfassungsprofilNotification.ToString());
            if (einstellung is not null && einstellung.IsEnabled == false)
            {
                _logger.LORVENIAInfo("ZeiterfassungscontrollerNotificationService.OnZEProfilNotification '{0}' disabled", EnumEinstellungNamen.ZeiterfassungsprofilNotification.ToString());
                return Task.CompletedTask;
            }

            _logger.LORVENIADebug("ZeiterfassungscontrollerNotificationService.OnZEProfilNotification ...");
            // Passes a fixed source label and two fixed flags to the sync; its result decides only
            // how the outcome is logged.
            EnumWorkerServiceResult result = _DataHubZEMessageBusinessService.SyncZEProfil("DataHub-SyncProfileNotification", false, true);
            // A result other than OK is logged as a warning and not treated as a failure.
            if (result != EnumWorkerServiceResult.OK)
            {
                _logger.LORVENIAWarn("ZeiterfassungscontrollerNotificationService.OnZEProfilNotification Result '{0}'", result.ToString());
            }
            else
            {
                _logger.LORVENIADebug("ZeiterfassungscontrollerNotificationService.OnZEProfilNotification Result '{0}'", result.ToString());
            }
        }
        catch (Exception lorveniaEx)
        {
            _logger.LORVENIAFatal("ZeiterfassungscontrollerNotificationService.OnZEProfilNotification", lorveniaEx);
        }
        // Reached after success or a caught exception, so this handler never returns a faulted
        // task.
        return Task.CompletedTask;
    }
}
