/*
 * Shows the stored events, their details and the page for sending them to the management system.
 * Which list is loaded depends on what the device identity service reports: door-controller events
 * through the TC handler, time-terminal events through the ZT handler, or both. All services are
 * resolved once from the Unity container in the constructor, and a null resolution throws. The
 * sync page's counts and times come from the event service, and the hostname comes from the device
 * registration. Errors end up as model-state errors on the rendered view.
 */
using System;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

/// <summary>
/// The event log: the stored events of the device kind (access events of the door controller, bookings of the time
/// terminal), their details, deleting them all, and sending the events not yet sent to the management system.
/// </summary>
public class EreignisseController : Controller
{
    private static readonly ILog _logger =
        LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

    private readonly IDeviceIdentityService _DeviceIdentityService;
    private readonly ITCEventGetHandler _TCEventGetHandler;
    private readonly IZTEventGetHandler _ZTEventGetHandler;
    private readonly IEventService _EventService;
    private readonly IDataHubEventBusinessService _DataHubEventBusinessService;
    private readonly IDeviceRegisterService _DeviceRegisterService;

    public EreignisseController()
    {
        // The container is fetched once and reused for all six resolutions.
        var container = UnityConfigWebApp.GetConfiguredContainer();
        _DeviceIdentityService = container.Resolve<IDeviceIdentityService>() ?? throw new ArgumentNullException("deviceIdentityService");
        _TCEventGetHandler = container.Resolve<ITCEventGetHandler>() ?? throw new ArgumentNullException("tCEventGetHandler");
        _ZTEventGetHandler = container.Resolve<IZTEventGetHandler>() ?? throw new ArgumentNullException("zTEventGetHandler");
        _EventService = container.Resolve<IEventService>() ?? throw new ArgumentNullException("eventService");
        _DataHubEventBusinessService = container.Resolve<IDataHubEventBusinessService>() ?? throw new ArgumentNullException("dataHubEventBusinessService");
        _DeviceRegisterService = container.Resolve<IDeviceRegisterService>() ?? throw new ArgumentNullException("deviceRegisterService");
    }

    /// <summary>
    /// `limit` caps how many events of each kind are loaded. It defaults to 100.
    /// </summary>
    public IActionResult Index(int limit = 100)
    {
        return View(CreateViewModel(limit));
    }

    /// <summary>
    /// The list alone (the login filter lets it through without a session).
    /// </summary>
    public IActionResult GetAll(int limit = 100)
    {
        return PartialView("IndexGrid", CreateViewModel(limit));
    }

    public IActionResult Details(Guid id)
    {
        // When the device runs both functions, the TC handler is asked first and its result is
        // used. An id that the chosen handler does not know gives 404.
        EventModel model = _DeviceIdentityService.IsTCAvailable() ? _TCEventGetHandler.Get(id) : _ZTEventGetHandler.Get(id);
        if (model == null)
        {
            return NotFound();
        }

        return View(model);
    }

    /// <summary>
    /// Deletes all stored events (the login filter lets it through without a session).
    /// </summary>
    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult DeleteEreignisse()
    {
        try
        {
            _EventService.DeleteAll();
            // The list after deleting uses a fixed limit of 100, whatever limit the page had
            // before.
            var vm = CreateViewModel(100);
            vm.Message = WebAppText.EreignisLog_Index_AlleEreignisseLoeschenOk;
            return View("Index", vm);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("Ereignisse löschen", ex);
            ModelState.AddModelError(string.Empty, ex.Message);
            return View("Index", CreateViewModel(100));
        }
    }

    public IActionResult IndexSync()
    {
        return View(CreateSyncViewModel());
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Sync()
    {
        try
        {
            // Only Success counts as success here. Any other result, NoData included, is shown as
            // an error.
            var result = _DataHubEventBusinessService.ForceSyncBuchungen(true);
            if (result != EnumWorkerServiceResult.Success)
            {
                ModelState.AddModelError(string.Empty, "Error: " + result + ". See logfile for details.");
            }
        }
        catch (Exception ex)
        {
            // The exception is logged at error level and the page is still rendered below.
            _logger.LORVENIAError("Ereignisse senden", ex);
            ModelState.AddModelError(string.Empty, ex.Message);
        }

        // The sync model is rebuilt after the attempt, so the counts and times reflect whatever
        // was sent.
        return View("IndexSync", CreateSyncViewModel());
    }

    private EventUebersichtViewModel CreateViewModel(int limit)
    {
        // Both lists can be filled, because the TC and ZT checks are independent. An exception
        // leaves any list that was not loaded yet unset, and the view gets the model error
        // together with what was loaded.
        var vm = new EventUebersichtViewModel { Limit = limit };
        try
        {
            if (_DeviceIdentityService.IsTCAvailable())
            {
                // The handler receives the limit and fixed arguments. Their meaning lies in the
                // handler.
                vm.TCEvents = _TCEventGetHandler.GetAll(limit, true, null, null, true);
            }

            if (_DeviceIdentityService.IsZTAvailable())
            {
                vm.ZTEvents = _ZTEventGetHandler.GetAll(limit, true, null, null, true);
            }
        }
        catch (Exception ex)
        {
            ModelState.AddModelError(string.Empty, ex.Message);
        }

        return vm;
    }

    private EventSyncViewModel CreateSyncViewModel()
    {
        // The time of the last deletion is shown as the last send time. Without a device
        // registration, the hostname falls back to the "not registered" text.
        return new EventSyncViewModel
        {
            EventsCount = _EventService.GetNotDeletedCount(),
            LastEventTime = _EventService.GetLastSavedEventtime(),
            LastSendTime = _EventService.GetLastDeletedtime(),
            ManagementSystemHostname = _DeviceRegisterService.GetRegisterDeviceModel()?.ServiceHost ?? WebAppText.EventSyncViewModel_ManagementSystemHostname_NotRegistered_Display
        };
    }
}
