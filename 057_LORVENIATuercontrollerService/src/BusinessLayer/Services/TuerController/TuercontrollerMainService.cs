/*
 * Start builds accessors from the profile's devices and entrances, creates two blocking queues,
 * each drained by its own background thread, initialises the entrances and then initialises and
 * resets each hardware accessor. Events come in through EnqueueEreignis, and the event thread
 * matches each one to a device by hardware name and address. It then passes the event to every
 * entrance, together with that entrance's port action on the reporting port. Entrances answer
 * through EnqueuePortAktionSet or EnqueueAktion, which resolve each device to its hardware
 * accessor and queue one batch per accessor for the action thread. Stop deinitialises the
 * hardware, drains and ends both workers, deinitialises the entrances and clears the lists, so
 * Start can run again. The configuration, information and device-parameter calls go to the
 * adapters of the running accessors, and HardwareScan builds temporary accessors of its own.
 */
using System.Collections.Concurrent;
using System.Reflection;
using log4net;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;
using LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;

/// <summary>
/// Runs one door controller profile: one hardware accessor per hardware definition that has
/// devices in the profile and one entrance accessor per entrance. Hardware events are queued and
/// handed to the entrances on one worker thread; the port actions the entrances ask for are queued
/// and sent to the hardware on another, so an entrance never waits for the bus.
/// </summary>
public class TuercontrollerMainService : ITuercontrollerMainService
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    private readonly IProfilTuerControllerService _ProfilTuerControllerService;
    private readonly IHardwareDefinitionService _HardwareDefinitionService;
    private readonly IGeraeteService _GeraeteService;
    private readonly IGeraeteDefinitionService _GeraeteDefinitionService;
    private readonly IModulPortAktionDefinitionService _ModulPortAktionDefinitionService;
    private readonly IEingangService _EingangService;
    private readonly IEingangDefinitionService _EingangDefinitionService;
    private readonly IEingangPortAktionService _EingangPortAktionService;
    private readonly IPortaktionsetDefinitionService _PortaktionsetDefinitionService;
    private readonly ITransponderEinstellungenService _TransponderEinstellungenService;
    private readonly IEreignisModelFactory _EreignisModelFactory;
    private readonly ISystemconfigGetHandler _SystemconfigGetHandler;
    private readonly ITCEventAddHandler _TCEventAddHandler;
    private readonly IDordalixMifareDesfireService _DordalixMifareDesfireService;

    /// <summary>
    /// These lists are filled only by the Create methods inside Start and emptied only in Stop; in
    /// between, the worker threads and the public calls read them.
    /// </summary>
    private readonly List<HardwareAccessor> _HardwareAccessors = new();
    private readonly List<EingangAccessor> _EingangAccessors = new();

    /// <summary>
    /// This queue is null before the first Start. After Stop it is left completed rather than
    /// nulled, so a late add throws inside TryAdd and the event is dropped.
    /// </summary>
    private BlockingCollection<EreignisBaseModel> _EreignisQueue;
    /// <summary>
    /// Each item is one batch for one hardware accessor, so the action thread hands the accessor
    /// all actions of a set in a single ProcessAktion call.
    /// </summary>
    private BlockingCollection<(HardwareAccessor Accessor, AktionModel[] Aktionen)> _AktionQueue;
    private Thread _EreignisWorker;
    private Thread _AktionWorker;

    public TuercontrollerMainService(
        IBerechtigungService berechtigungService,
        IProfilTuerControllerService profilTuerControllerService,
        IHardwareDefinitionService hardwareDefinitionService,
        IGeraeteService geraeteService,
        IGeraeteDefinitionService geraeteDefinitionService,
        IModulPortAktionDefinitionService modulPortAktionDefinitionService,
        IEingangService eingangService,
        IEingangDefinitionService eingangDefinitionService,
        IEingangPortAktionService eingangPortAktionService,
        IPortaktionsetDefinitionService portaktionsetDefinitionService,
        ITransponderEinstellungenService transponderEinstellungenService,
        IEreignisModelFactory ereignisModelFactory,
        ISystemconfigGetHandler systemconfigGetHandler,
        ITCEventAddHandler tcEventAddHandler,
        IDordalixMifareDesfireService dordalixMifareDesfireService)
    {
        BerechtigungsService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService));
        _ProfilTuerControllerService = profilTuerControllerService ?? throw new ArgumentNullException(nameof(profilTuerControllerService));
        _HardwareDefinitionService = hardwareDefinitionService ?? throw new ArgumentNullException(nameof(hardwareDefinitionService));
        _GeraeteService = geraeteService ?? throw new ArgumentNullException(nameof(geraeteService));
        _GeraeteDefinitionService = geraeteDefinitionService ?? throw new ArgumentNullException(nameof(geraeteDefinitionService));
        _ModulPortAktionDefinitionService = modulPortAktionDefinitionService ?? throw new ArgumentNullException(nameof(modulPortAktionDefinitionService));
        _EingangService = eingangService ?? throw new ArgumentNullException(nameof(eingangService));
        _EingangDefinitionService = eingangDefinitionService ?? throw new ArgumentNullException(nameof(eingangDefinitionService));
        _EingangPortAktionService = eingangPortAktionService ?? throw new ArgumentNullException(nameof(eingangPortAktionService));
        _PortaktionsetDefinitionService = portaktionsetDefinitionService ?? throw new ArgumentNullException(nameof(portaktionsetDefinitionService));
        _TransponderEinstellungenService = transponderEinstellungenService ?? throw new ArgumentNullException(nameof(transponderEinstellungenService));
        _EreignisModelFactory = ereignisModelFactory ?? throw new ArgumentNullException(nameof(ereignisModelFactory));
        _SystemconfigGetHandler = systemconfigGetHandler ?? throw new ArgumentNullException(nameof(systemconfigGetHandler));
        _TCEventAddHandler = tcEventAddHandler ?? throw new ArgumentNullException(nameof(tcEventAddHandler));
        _DordalixMifareDesfireService = dordalixMifareDesfireService ?? throw new ArgumentNullException(nameof(dordalixMifareDesfireService));
    }

    /// <summary>
    /// This is set only once Start has fully succeeded and is cleared by Stop, so non-null means
    /// running and blocks a second Start.
    /// </summary>
    public ProfilTuerControllerModel RunningProfilTuerControllerModel { get; private set; }

    public IBerechtigungService BerechtigungsService { get; }

    public void Start(Guid idProfilTuerControllerModel)
    {
        if (RunningProfilTuerControllerModel != null)
        {
            throw new InvalidOperationException("TuercontrollerMainService already running");
        }

        // An unknown profile throws before anything is created, so there is nothing to tear down
        // yet.
        var profil = _ProfilTuerControllerService.Get(idProfilTuerControllerModel)
            ?? throw new ArgumentException($"Hardwareprofil '{idProfilTuerControllerModel}' not found", nameof(idProfilTuerControllerModel));

        _logger.LORVENIAInfo("Starte Hardwareprofil '{0}' ...", profil.Bezeichnung);

        try
        {
            // If either Create method throws, the queues are still null for a first Start, and the
            // Stop in the catch skips them.
            CreateHardwareAccessors(idProfilTuerControllerModel);
            CreateEingangAccessors(idProfilTuerControllerModel);

            // Fresh queues are created on every Start, because the ones from a previous run were
            // completed by Stop and can no longer take items.
            _EreignisQueue = new BlockingCollection<EreignisBaseModel>();
            _AktionQueue = new BlockingCollection<(HardwareAccessor, AktionModel[])>();
            _EreignisWorker = StartWorker("TuercontrollerEreignisWorker", ProcessEreignisQueue);
            _AktionWorker = StartWorker("TuercontrollerAktionWorker", ProcessAktionQueue);

            // The entrances are ready before the hardware reports its first event.
            foreach (var eingangAccessor in _EingangAccessors)
            {
                eingangAccessor.Init();
            }

            foreach (var hardwareAccessor in _HardwareAccessors)
            {
                // Each accessor is initialised before its reset, and all entrances were
                // initialised above, so the first event finds every entrance ready.
                hardwareAccessor.Init();
                // The reset restarts the bus devices and opens the adapter for their events.
                hardwareAccessor.Reset();
            }
        }
        catch
        {
            // Stop tears down whatever part was built; because RunningProfilTuerControllerModel is
            // still null, a later Start is allowed after the rethrow.
            Stop();
            throw;
        }

        RunningProfilTuerControllerModel = profil;

        _logger.LORVENIAInfo("Hardwareprofil '{0}' gestartet: {1} Hardware, {2} Eingaenge", profil.Bezeichnung, _HardwareAccessors.Count.ToString(), _EingangAccessors.Count.ToString());
    }

    public void Stop()
    {
        foreach (var hardwareAccessor in _HardwareAccessors)
        {
            Try(hardwareAccessor.Deinit, "HardwareAccessor.Deinit");
        }

        // Events already queued still reach the entrances, their actions find the hardware gone.
        StopWorker(_EreignisQueue, _EreignisWorker);
        StopWorker(_AktionQueue, _AktionWorker);

        // The entrances are deinitialised only after the event worker has been joined, so no event
        // reaches an entrance that is being torn down.
        foreach (var eingangAccessor in _EingangAccessors)
        {
            Try(eingangAccessor.Deinit, "EingangAccessor.Deinit");
        }

        // Clearing the lists and the running profile lets the next Start rebuild from scratch
        // instead of adding to stale accessors.
        _HardwareAccessors.Clear();
        _EingangAccessors.Clear();
        RunningProfilTuerControllerModel = null;
    }

    public GeraeteStatusModel[] GetGeraeteStatus()
    {
        // This flattens the device status of each running adapter, with a null status array
        // counting as empty; after Stop the list is empty, so the result is too.
        return _HardwareAccessors.Where(h => h.HardwareAdapter != null)
            .SelectMany(h => h.HardwareAdapter.GetAllGeraeteStatus() ?? [])
            .ToArray();
    }

    public void EnqueueEreignis(EreignisBaseModel model)
    {
        if (model == null)
        {
            return;
        }

        // The field is read once, so the null check and the add use the same queue instance.
        var queue = _EreignisQueue;
        // Before the first Start the queue is null, and after Stop it is completed; in both cases
        // the event is only logged and dropped.
        if (queue == null || !TryAdd(queue, model))
        {
            _logger.LORVENIADebug("Ereignis verworfen, Tuercontroller laeuft nicht. Adresse={0} Typ={1}", model.Adresse, model.EreignisTyp.ToString());
        }
    }

    /// <summary>
    /// Sends the port actions of the set with the given number that the entrance holds. Negated,
    /// every port of the set is switched off.
    /// </summary>
    public void EnqueuePortAktionSet(EingangAccessor eingangAccessor, EnumPortAktionSet portAktionSetNr, bool portAktionenNegieren)
    {
        if (eingangAccessor == null) throw new ArgumentNullException(nameof(eingangAccessor));

        // The set is found by the numeric value of the enum; an entrance without that set queues
        // nothing and only logs.
        var portAktionSet = eingangAccessor.EingangPortAktionSetDefs.FirstOrDefault(s => s.Nr == (int)portAktionSetNr);
        if (portAktionSet == null)
        {
            _logger.LORVENIADebug("Eingang '{0}' hat kein Portaktionset '{1}'", eingangAccessor.EingangModel.Name, portAktionSetNr.ToString());
            return;
        }

        // A set with no definition list counts as empty, so no entrance port action matches and
        // nothing is queued.
        var refIdDefinitionen = portAktionSet.RefIdEingangPortaktionDefinitionen ?? [];
        var aktionen = new List<(HardwareAccessor Accessor, AktionModel Aktion)>();

        foreach (var eingangPortAktion in eingangAccessor.EingangPortAktionModels.Where(e => refIdDefinitionen.Contains(e.RefIdEingangPortAktionDefinition)))
        {
            // FindGeraet only searches running accessors, so a device on a bus that was not
            // started yields nulls here; it is then logged and skipped below.
            var (hardwareAccessor, hardwareGeraet) = FindGeraet(eingangPortAktion.RefIdGeraet);
            var modulPortAktionDef = hardwareGeraet?.ModulPortAktionDefs?.FirstOrDefault(m => m.Id == eingangPortAktion.RefIdModulPortAktionDefinition);
            if (modulPortAktionDef == null)
            {
                _logger.LORVENIAError("Portaktion '{0}' von Eingang '{1}' hat kein Geraet oder keine Modulportaktion", null, eingangPortAktion.Id.ToString(), eingangAccessor.EingangModel.Name);
                continue;
            }

            // Negation swaps only the action type for PortAusschalten; address, port and duration
            // stay those of the configured action.
            aktionen.Add((hardwareAccessor, new AktionModel
            {
                Adresse = hardwareGeraet.Geraet.Adresse,
                PortNr = modulPortAktionDef.RefPortNrModulPortDefinition,
                PortAktionsTyp = portAktionenNegieren ? EnumPortAktionTyp.PortAusschalten : modulPortAktionDef.RefNrPortAktionDefinition,
                Dauer = eingangPortAktion.Dauer,
                HardwareTyp = hardwareAccessor.Hardware.Name,
            }));
        }

        // The actions are queued as one batch per hardware accessor, keeping their order. For
        // example, actions A1, B1, A2 on buses A and B become two items: A with [A1, A2] and B
        // with [B1].
        foreach (var perHardware in aktionen.GroupBy(a => a.Accessor))
        {
            EnqueueAktionen(perHardware.Key, perHardware.Select(a => a.Aktion).ToArray());
        }
    }

    public void EnqueueAktion(EnumBodyType enumBodyType, object body, GeraeteModel geraet)
    {
        if (geraet == null) throw new ArgumentNullException(nameof(geraet));

        // The device is looked up by Id among the running accessors; an unknown device is logged
        // and dropped instead of throwing.
        var (hardwareAccessor, hardwareGeraet) = FindGeraet(geraet.Id);
        if (hardwareAccessor == null)
        {
            _logger.LORVENIAError("Aktion '{0}' fuer unbekanntes Geraet '{1}'", null, enumBodyType.ToString(), geraet.Name);
            return;
        }

        // The single action carries the body and its type, plus the address and hardware name, but
        // no port or action type.
        EnqueueAktionen(hardwareAccessor, [new AktionModel
        {
            BodyType = enumBodyType,
            Body = body,
            Adresse = hardwareGeraet.Geraet.Adresse,
            HardwareTyp = hardwareAccessor.Hardware.Name,
        }]);
    }

    public HardwareAdapterLibVersionModel[] GetHardwareLibVersion()
    {
        // This returns one version entry per running adapter, in accessor order.
        return _HardwareAccessors.Where(h => h.HardwareAdapter != null)
            .Select(h => h.HardwareAdapter.GetLibVersion())
            .ToArray();
    }

    /// <summary>
    /// Scans the buses of every hardware definition for answering devices. Runs on a service that
    /// was not started.
    /// </summary>
    public HardwareScanResultModel[] HardwareScan()
    {
        // The scan covers every hardware definition, not only those with devices in a profile. Its
        // accessors never enter _HardwareAccessors, so a running profile's lists are untouched.
        var result = new List<HardwareScanResultModel>();

        foreach (var hardwareDefinition in _HardwareDefinitionService.GetAll())
        {
            var hardwareAccessor = new HardwareAccessor(this, hardwareDefinition, _TransponderEinstellungenService, _EreignisModelFactory, _SystemconfigGetHandler);
            try
            {
                hardwareAccessor.InitHardwareScan();
                result.Add(new HardwareScanResultModel
                {
                    RefIdHardwaredefinition = hardwareDefinition.Id,
                    AvailableAdresses = hardwareAccessor.HardwareAdapter.ScanAllDevice() ?? [],
                });
            }
            finally
            {
                // The scan state is released even when the scan throws. The exception still
                // propagates and ends the loop, so the definitions after it are not scanned.
                hardwareAccessor.DeinitHardwareScan();
            }
        }

        return result.ToArray();
    }

    public bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T konfigurationModel)
    {
        // ToArray forces every adapter to be called before All evaluates. For example, with three
        // adapters where the second returns false, all three still receive the configuration and
        // the result is false. With no running adapters the result is false.
        var adapters = RunningAdapters();
        // Every adapter gets the configuration; it counts as set when all of them took it.
        return adapters.Length > 0 && adapters.Select(a => a.SetKonfiguration(configurationTypeEnum, konfigurationModel)).ToArray().All(r => r);
    }

    public T GetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum)
    {
        // The adapters are asked lazily, in order, and the first non-default answer wins, so later
        // adapters are not asked. If no adapter is running or all return default, the result is
        // default(T).
        return RunningAdapters().Select(a => a.GetKonfiguration<T>(configurationTypeEnum))
            .FirstOrDefault(k => !EqualityComparer<T>.Default.Equals(k, default));
    }

    public T GetInformation<T>(InformationTypeEnum informationTypeEnum)
    {
        return RunningAdapters().Select(a => a.GetInformation<T>(informationTypeEnum))
            .FirstOrDefault(i => !EqualityComparer<T>.Default.Equals(i, default));
    }

    public bool SetHardwareDeviceParameter(HardwareDeviceParameterModel hardwareDeviceParameterModel)
    {
        // Any stops at the first adapter that accepts the parameter, so the adapters after it are
        // not called; the result is false when none accepts or none is running.
        return RunningAdapters().Any(a => a.SetHardwareDeviceParameter(hardwareDeviceParameterModel));
    }

    public HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices()
    {
        return RunningAdapters().SelectMany(a => a.GetAllHardwareDevices() ?? []).ToArray();
    }

    private HardwareAbstractionLayer.Interface.IHardwareAdapter[] RunningAdapters()
    {
        // This takes a snapshot of the adapters of the running accessors and leaves out accessors
        // whose adapter is null.
        return _HardwareAccessors.Select(h => h.HardwareAdapter).Where(a => a != null).ToArray();
    }

    private void CreateHardwareAccessors(Guid idProfilTuerController)
    {
        // The devices come from this profile, while the device definitions are loaded in full and
        // searched for each device.
        var geraete = _GeraeteService.GetAll(idProfilTuerController);
        var geraeteDefinitionen = _GeraeteDefinitionService.GetAll();

        foreach (var hardwareDefinition in _HardwareDefinitionService.GetAll())
        {
            var hardwareAccessor = new HardwareAccessor(this, hardwareDefinition, _TransponderEinstellungenService, _EreignisModelFactory, _SystemconfigGetHandler);

            foreach (var geraet in geraete)
            {
                var geraeteDefinition = geraeteDefinitionen.FirstOrDefault(d => d.Id == geraet.RefIdGeraeteDefinition);
                // A device is skipped when its definition is missing or names another hardware
                // definition. Each device therefore goes to the accessor whose hardware Id its
                // definition names.
                if (geraeteDefinition?.RefIdHardwareDefinition != hardwareDefinition.Id)
                {
                    continue;
                }

                // Each device takes along the port action definitions of its device definition and
                // its own entrance port actions, which ProcessEreignis and EnqueuePortAktionSet
                // later match against.
                hardwareAccessor.Geraete.Add(new HardwareGeraeteModel
                {
                    Geraet = geraet,
                    GeraetDef = geraeteDefinition,
                    ModulPortAktionDefs = _ModulPortAktionDefinitionService.GetAllForGeraeteDefinition(geraeteDefinition.Id),
                    EingangPortAktions = _EingangPortAktionService.GetAllForGeraet(geraet.Id),
                });
            }

            // A bus without devices of the profile is not started.
            if (hardwareAccessor.Geraete.Count > 0)
            {
                _HardwareAccessors.Add(hardwareAccessor);
            }
        }
    }

    private void CreateEingangAccessors(Guid idProfilTuerController)
    {
        foreach (var eingang in _EingangService.GetAllForProfilTuerController(idProfilTuerController))
        {
            var eingangDefinition = _EingangDefinitionService.Get(eingang.RefIdEingangDefinition);

            // Each entrance of the profile gets its definition, the port action sets of that
            // definition and its own port actions; EnqueuePortAktionSet searches these later.
            _EingangAccessors.Add(new EingangAccessor(
                this,
                eingang,
                eingangDefinition,
                _PortaktionsetDefinitionService.GetAllForEingangDefinition(eingangDefinition.Id),
                _EingangPortAktionService.GetAllForEingang(eingang.Id),
                _TCEventAddHandler,
                _GeraeteService,
                _DordalixMifareDesfireService));
        }
    }

    /// <summary>
    /// This returns the first running accessor holding a device with the given Id, together with
    /// that device. Both values are null when no accessor holds it, so callers need to check only
    /// one.
    /// </summary>
    private (HardwareAccessor Accessor, HardwareGeraeteModel Geraet) FindGeraet(Guid idGeraet)
    {
        foreach (var hardwareAccessor in _HardwareAccessors)
        {
            var hardwareGeraet = hardwareAccessor.Geraete.FirstOrDefault(g => g.Geraet.Id == idGeraet);
            if (hardwareGeraet != null)
            {
                return (hardwareAccessor, hardwareGeraet);
            }
        }

        return (null, null);
    }

    private void EnqueueAktionen(HardwareAccessor hardwareAccessor, AktionModel[] aktionen)
    {
        var queue = _AktionQueue;
        if (queue == null || !TryAdd(queue, (hardwareAccessor, aktionen)))
        {
            _logger.LORVENIADebug("{0} Aktionen verworfen, Tuercontroller laeuft nicht", aktionen.Length.ToString());
        }
    }

    /// <summary>
    /// Hands an event to every entrance together with the entrance's port action on the reporting
    /// device and port; each entrance decides whether the device is its own.
    /// </summary>
    private void ProcessEreignis(EreignisBaseModel ereignis)
    {
        // The hardware is matched by exact name, but the address is compared ignoring case. For
        // example, an event from address "0a" finds a device stored as "0A".
        var hardwareAccessor = _HardwareAccessors.FirstOrDefault(h => h.Hardware.Name == ereignis.HardwareTyp);
        var hardwareGeraet = hardwareAccessor?.Geraete.FirstOrDefault(g => string.Equals(g.Geraet.Adresse, ereignis.Adresse, StringComparison.OrdinalIgnoreCase));
        if (hardwareGeraet == null)
        {
            _logger.LORVENIADebug("Ereignis von unbekanntem Geraet. Hardware={0} Adresse={1} Typ={2}", ereignis.HardwareTyp, ereignis.Adresse, ereignis.EreignisTyp.ToString());
            return;
        }

        foreach (var eingangAccessor in _EingangAccessors)
        {
            // For each entrance, this takes the first port action on this device that belongs to
            // the entrance and whose module port action sits on the event's port. When there is
            // none, the entrance still receives the event with a null port action.
            var portAktion = hardwareGeraet.EingangPortAktions?.FirstOrDefault(epa =>
                epa.RefIdEingang == eingangAccessor.EingangModel.Id &&
                hardwareGeraet.ModulPortAktionDefs.Any(m => m.Id == epa.RefIdModulPortAktionDefinition && m.RefPortNrModulPortDefinition == ereignis.PortNr));

            eingangAccessor.ProcessEreignis(ereignis, hardwareGeraet, portAktion);
        }
    }

    private void ProcessEreignisQueue()
    {
        // The loop blocks while the queue is empty and ends only when Stop has completed adding
        // and the remaining events are processed.
        foreach (var ereignis in _EreignisQueue.GetConsumingEnumerable())
        {
            // Try keeps one failing event from ending the worker thread, which would leave later
            // events unprocessed.
            Try(() => ProcessEreignis(ereignis), "ProcessEreignis");
        }
    }

    private void ProcessAktionQueue()
    {
        foreach (var (hardwareAccessor, aktionen) in _AktionQueue.GetConsumingEnumerable())
        {
            // Each batch is sent inside Try, so a failing accessor does not end the thread or
            // block the batches for other hardware.
            Try(() => hardwareAccessor.ProcessAktion(aktionen), "ProcessAktion");
        }
    }

    private static Thread StartWorker(string name, ThreadStart work)
    {
        // Background threads do not keep the process alive if Stop is never called.
        var thread = new Thread(work) { Name = name, IsBackground = true };
        thread.Start();
        return thread;
    }

    private static void StopWorker<TItem>(BlockingCollection<TItem> queue, Thread worker)
    {
        // The queue is null when Start failed before creating it, so there is no worker to stop.
        if (queue == null)
        {
            return;
        }

        // After CompleteAdding, the consumer finishes the items already queued and its loop then
        // ends; new adds throw.
        queue.CompleteAdding();
        // The event worker may still queue actions while it drains, so the queues stop in order.
        if (worker != null && worker != Thread.CurrentThread)
        {
            worker.Join();
        }
    }

    private static bool TryAdd<TItem>(BlockingCollection<TItem> queue, TItem item)
    {
        try
        {
            // The queues are unbounded, so TryAdd only fails by throwing once adding is completed.
            return queue.TryAdd(item);
        }
        catch (InvalidOperationException)
        {
            // Adding was completed by Stop.
            return false;
        }
    }

    private static void Try(Action action, string name)
    {
        try
        {
            action();
        }
        catch (Exception ex)
        {
            // The failure is logged under the step name and swallowed, so the caller continues
            // with its next step.
            _logger.LORVENIAFatal($"{nameof(TuercontrollerMainService)}.{name}", ex);
        }
    }
}
