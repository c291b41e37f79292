/*
 * Implements the common behaviour of an entrance that reacts to hardware events from its reader
 * and IO device and drives door outputs by raising port-action-set events for subscribers to
 * handle. Init must run first: it loads the entrance models, lists the devices whose boot it waits
 * for, creates the subclass modules and starts a one-second timer. ProcessEreignis drops events
 * from foreign devices and queues every event until all expected devices have booted or 30 seconds
 * have passed. After that it drains the queue, runs the permission check for ident-medium reads
 * and hands each event to every module. The timer thread also feeds the modules and can drain the
 * queue, so both paths share the queue and the expected-device list.
 */
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;
using LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Timers;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using RENBETIX.Extensions.ZK.Abstracts.Models;
using LORVENIA.Base.Service.Globals;
using BerechtigungsPruefungResult = LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models.BerechtigungsPruefungResult;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public abstract class EingangAdapterBase : IEingangAdapter, IEingangAdapterBase
    {
        /// <summary>
        /// Raised with a port action set and a negate flag. TuerfreigebenAus and SendeAlarmAus
        /// raise the negated form to reset the outputs that TuerfreigebenEin and SendeAlarmEin set.
        /// </summary>
        public virtual event Action<EnumPortAktionSet, bool> SendPortActionSet;

        public virtual void RaiseSendPortActionSet(EnumPortAktionSet portAktionSetNr, bool portAktionenNegieren = false)
        {
            // With no subscriber the null-conditional call does nothing, so no output change
            // happens and no exception is thrown.
            SendPortActionSet?.Invoke(portAktionSetNr, portAktionenNegieren);
        }

        public virtual event Action<EnumBodyType, object, GeraeteModel> SendAction;

        /// <summary>
        /// Forwards a body of the given type for a device to SendAction subscribers. Nothing in
        /// this class calls it, so it only serves derived classes and modules.
        /// </summary>
        public virtual void RaiseSendAction(EnumBodyType enumBodyType, object body, GeraeteModel geraet)
        {
            SendAction?.Invoke(enumBodyType, body, geraet);
        }

        /// <summary>
        /// A single static logger is shared by every adapter instance and is obtained from the
        /// entry assembly under the service logger name.
        /// </summary>
        protected static readonly ILog _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        // Tuertimer
        private volatile System.Timers.Timer _tuerTimerTotalSeconds;
        /// <summary>
        /// Guards _tuerTimerTicks, because a long is not guaranteed to be read or written
        /// atomically. The timer thread writes it and callers of TuerTimerTotalSeconds read it from
        /// other threads.
        /// </summary>
        private readonly object _lockTimerTicks = new object();
        /// <summary>
        /// Holds whole seconds since DateTime.MinValue as of the last stamp. It is 0 before Init
        /// and after Deinit.
        /// </summary>
        private long _tuerTimerTicks;

        // in Seconds
        private void SetTuerTimerTicks()
        {
            lock(_lockTimerTicks)
            {
                // The value uses local time and truncates to whole seconds, so two readings one
                // tick apart usually differ by 1 and their difference gives elapsed seconds.
                _tuerTimerTicks = (long)(DateTime.Now - DateTime.MinValue).TotalSeconds;
            }
        }

        /// <summary>
        /// Returns the last stamp, not the current time. It can lag by about a second plus however
        /// long the tick handler runs, because the stamp is only refreshed at the start of each
        /// tick.
        /// </summary>
        public long TuerTimerTotalSeconds 
        { 
            get 
            { 
                lock (_lockTimerTicks) 
                { 
                    return _tuerTimerTicks; 
                } 
            } 
        }

        /// <summary>
        /// Replaced by CreateModules on every Init. Deinit, OnTimedEvent, ProcessEreignis and the
        /// alarm queries enumerate it, so they need Init to have run first.
        /// </summary>
        protected IEnumerable<IEingangAdapterModul> EingangAdapterModules { get; private set; }

        EnumTuerStatus _TuerStatus;
        public EnumTuerStatus TuerStatus
        { 
            get
            {
                return _TuerStatus;
            }
            set
            {
                _TuerStatus = value;
            }
        }

        /// <summary>
        /// Set at the end of Init. It is the reference point for the 30-second boot wait in
        /// PruefeMaxWartezeitForGeraeteBoot.
        /// </summary>
        private DateTime _StartTime;
        /// <summary>
        /// This timer and the one below are created in InitRueckmelderModel and handed to the
        /// RueckmelderModel. The adapter itself never reads them.
        /// </summary>
        private EingangTimerModel _TueroffenTimer;
        private EingangTimerModel _TuerfreigabeTimer;
        /// <summary>
        /// True once no expected device is left in the list, whether each one reported a boot or
        /// the wait timed out. It is true immediately when the entrance has no port actions.
        /// </summary>
        public bool IsEingangAdapterReady => _ErwarteteGeraeteIds.Count <= 0;

        /// <summary>
        /// Subclasses set the protected flag, and ProcessEreignis clears it before each
        /// ident-medium check. Setting it therefore only suppresses the check when done after that
        /// reset, for example in an override of ProcessEreignisEingabeIM before it calls
        /// ProcessEreignisEingabeIMBase.
        /// </summary>
        public bool IsStoppedProcessEreignis => _StopProcessingEreignis;

        /// <summary>
        /// Distinct device ids taken from the port actions. Entries are removed when their boot
        /// event arrives, and the whole list is cleared on timeout or Deinit.
        /// </summary>
        private List<Guid> _ErwarteteGeraeteIds = new List<Guid>();
        /// <summary>
        /// Each entry is an object[3] holding the event, the hardware device and the port action,
        /// in that order, which is the order the dequeue casts rely on. The queue object itself is
        /// the lock.
        /// </summary>
        private Queue<object[]> _WaitEingangReadyEreignisQueue = new Queue<object[]>();
        /// <summary>
        /// Boot wait limit in seconds. After it passes, the adapter stops waiting for devices that
        /// have not reported a boot.
        /// </summary>
        private readonly int _MaxSecondsWaitForGeraeteBoot = 30;
        /// <summary>
        /// Maps an ident-medium key to its last accepted access time. Within this class entries are
        /// only added or updated, never removed.
        /// </summary>
        private Dictionary<string, DateTimeOffset> _ZutrittsWiederholVerzoegerungDict = new Dictionary<string, DateTimeOffset>();
        private EingangParameterModel _EingangParameter_ZutrittsWiederholVerzoegerung = null;
        private bool _isZutrittsWiederholVerzoegerungActive = false;

        /// <summary>
        /// Taken from the TransponderSchreibstation entrance parameter. It is not read in this
        /// class.
        /// </summary>
        protected bool _IsTransponderschreibstationActive = false;

        protected LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC.ITCEventAddHandler _TCEventAddHandler;

        protected EingangMitWriteDesfireDataModul _EingangMitWriteDesfireDataModul;

        protected bool _StopProcessingEreignis;

        public EingangAdapterBase()
        {
        }

        /// <summary>
        /// The order of steps matters. Models and parameters are set first, then the
        /// RueckmelderModel is built, then modules are initialised with this adapter, and only then
        /// is the timer started. This way no tick reaches a module before it is initialised, and
        /// the boot wait starts with _StartTime. Calling Init a second time without Deinit throws
        /// in InitTuerTimer after the modules have already been recreated.
        /// </summary>
        public void Init(EingangDefinition eingangDefModel, 
                                EingangModel eingangModel, 
                                EingangPortAktionModel[] eingangPortAktionModels,
                                IBerechtigungService berechtigungsService,
                                ITCEventAddHandler tcEventAddHandler,
                                IGeraeteService geraeteService,
                                IDordalixMifareDesfireService dordalixMifareDesfireService)
        {
            // The null check comes before any field is assigned, so a missing handler leaves the
            // adapter state untouched.
            _TCEventAddHandler = tcEventAddHandler ?? throw new ArgumentNullException(nameof(tcEventAddHandler));
            EingangDefModel = eingangDefModel;
            EingangModel = eingangModel;
            EingangPortAktionModels = eingangPortAktionModels;
            BerechtigungsService = berechtigungsService;
            // No scheduled mode: the value GetAktBetriebsmodusForEingang returns outside the
            // permanent release and permanent lock rules.
            Betriebsmodus = default;
            _StopProcessingEreignis = false;
            _ErwarteteGeraeteIds.Clear();
            // For example, three port actions on devices A, A and B give the expected list {A, B}.
            // The adapter is not ready until both A and B have booted or 30 seconds have passed.
            _ErwarteteGeraeteIds.AddRange(EingangPortAktionModels.Select(e => e.RefIdGeraet).Distinct());
            InitEingangParameter();
            InitRueckmelderModel();
            // Locked because the timer thread can drain the same queue concurrently.
            lock (_WaitEingangReadyEreignisQueue)
            {
                _WaitEingangReadyEreignisQueue.Clear();
            }

            EingangAdapterModules = CreateModules();
            foreach (var modul in EingangAdapterModules)
            {
                modul.Init(this, geraeteService, dordalixMifareDesfireService);
            }

            InitTuerTimer();
            _StartTime = DateTime.Now;
        }

        protected virtual void InitEingangParameter()
        {
            // Only the first matching parameter counts. If the parameter is missing, the active
            // flag keeps its previous value, which is false on a fresh instance.
            this._EingangParameter_ZutrittsWiederholVerzoegerung = EingangModel.EingangParameter.FirstOrDefault(f => f.Nr == EnumEingangParameter.ZutrittsWiederholVerzoegerung);
            if (_EingangParameter_ZutrittsWiederholVerzoegerung != null)
            {
                _isZutrittsWiederholVerzoegerungActive = _EingangParameter_ZutrittsWiederholVerzoegerung.IsActive;
                _logger.LORVENIADebug("Zutrittswiederholung '{0}' an Eingang '{1}'.", _isZutrittsWiederholVerzoegerungActive.ToString(), EingangModel.Name);
            }
            var isStationParameter = EingangModel.EingangParameter.FirstOrDefault(f => f.Nr == EnumEingangParameter.TransponderSchreibstation);
            if (isStationParameter != null)
            {
                _IsTransponderschreibstationActive = isStationParameter.IsActive;
                _logger.LORVENIADebug("TransponderSchreibstation '{0}' an Eingang '{1}'.", _IsTransponderschreibstationActive.ToString(), EingangModel.Name);
            }
        }
        /// <summary>
        /// True wenn der Identmedium zu früh wieder verwendet wird
        /// </summary>
        /// <param name="key">Token des Identmediums</param>
        /// <param name="value">Ereigniszeit</param>
        /// <returns>True wenn der Identmedium zu früh wieder verwedet wird.</returns>
        protected bool IsIdentmediumZutrittsWiederholung(string key, DateTimeOffset value)
        {
            // Zutrittswiederholverzoegerung aktiv ?
            if (!_isZutrittsWiederholVerzoegerungActive)
            {
                // When the delay is inactive, the medium is never blocked and the dictionary is
                // not touched.
                return false;
            }
            // Ausnahme ignore ?
            if (BerechtigungsService.IsIdentMediumKeyIgnoreZutrittsWhverz(key))
            {
                // Keys that the permission service exempts are neither blocked nor recorded.
                return false;
            }
            _logger.LORVENIADebug("Pruefe Zutrittswiederholung. IdentmediumKey '{0}' an Eingang '{1}', Ereigniszeit = {2}.", key, EingangModel.Name, value.ToString());
            // Example with a 60-second delay: an access accepted at t=0 is stored. A read at t=45
            // s satisfies 45 ≤ 60 and is blocked, and the stored time stays at t=0. A read at t=60
            // s is still blocked because the bound is inclusive. A read at t=61 s is accepted and
            // becomes the new stored time.
            if (_ZutrittsWiederholVerzoegerungDict.TryGetValue(key, out var tcEndTime))
            {
                if (value <= tcEndTime.AddSeconds(_EingangParameter_ZutrittsWiederholVerzoegerung.Value))
                {
                    // an Eingang zu kurze Pausenzeit
                    _logger.LORVENIADebug("IdentmediumKey '{0}' an Eingang '{1}' nicht berechtigt, Ereigniszeit = {2}. Grund = Zutrittswiederholverzoegerung aktiv ({3} s), letzter Zutritt = {4}", key, EingangModel.Name, value.ToString(), _EingangParameter_ZutrittsWiederholVerzoegerung.Value.ToString(), tcEndTime.ToString());
                    return true;
                } else
                {
                    _ZutrittsWiederholVerzoegerungDict[key] = value;
                    return false;
                }
            } else
            {
                // The first access of a key is always allowed and is stored as its reference time.
                _ZutrittsWiederholVerzoegerungDict.Add(key, value);
                return false;
            }
        }
        
        /// <summary>
        /// Subclasses can override this. TuerfreigebenEin and Tuerverweigern check RueckmelderModel
        /// for null, so an override may leave it unset.
        /// </summary>
        virtual protected void InitRueckmelderModel()
        {
            _TueroffenTimer = new EingangTimerModel();
            _TuerfreigabeTimer = new EingangTimerModel();
            this.RueckmelderModel = new RueckmelderModel(this, _TuerfreigabeTimer, _TueroffenTimer);
        }

        /// <summary>
        /// The finally block clears the expected-device list and the queue even if stopping the
        /// timer or a module's Deinit throws. The exception still propagates. After this,
        /// IsEingangAdapterReady reports true.
        /// </summary>
        public void Deinit()
        {
            try
            {
                // The timer is stopped before the modules are deinitialised, so no new tick starts
                // calling into them.
                DeinitTuerTimer();

                foreach (var modul in EingangAdapterModules)
                {
                    modul.Deinit();
                }
            }
            finally
            {
                _ErwarteteGeraeteIds.Clear();
                lock (_WaitEingangReadyEreignisQueue)
                {
                    _WaitEingangReadyEreignisQueue.Clear();
                }
            }
        }

        private void InitTuerTimer()
        {
            // A timer that already exists means Init ran without a matching Deinit.
            if (_tuerTimerTotalSeconds != null)
            {
                throw new InvalidOperationException("Tuertimer is already running");
            }

            // AutoReset would fire every second regardless of handler duration. OnTimedEvent stops
            // and restarts the timer around its work instead.
            _tuerTimerTotalSeconds = new System.Timers.Timer
            {
                Interval = 1000, // 1 second
                AutoReset = true
            };
            _tuerTimerTotalSeconds.Elapsed += OnTimedEvent;
            // Stamping right away makes TuerTimerTotalSeconds non-zero as soon as Init returns,
            // rather than one second later.
            SetTuerTimerTicks();
            _tuerTimerTotalSeconds.Start();
            _logger.LORVENIADebug("Tuertimer Eingang '{0}' initialisiert.", EingangModel.Name);
        }

        private void DeinitTuerTimer()
        {
            if (_tuerTimerTotalSeconds == null)
            {
                return;
            }

            _tuerTimerTotalSeconds.Stop();
            _tuerTimerTotalSeconds.Elapsed -= OnTimedEvent;
            _tuerTimerTotalSeconds.Dispose();
            _tuerTimerTotalSeconds = null;
            // Resets the seconds counter to the pre-Init value of 0.
            _tuerTimerTicks = 0;
            _logger.LORVENIADebug("Tuertimer Eingang '{0}' deinitialisiert.", EingangModel.Name);
        }

        /// <summary>
        /// Runs on a thread-pool thread, concurrently with ProcessEreignis. Stopping the timer
        /// first prevents overlapping ticks when a slow module or a queue drain takes more than a
        /// second. The next tick comes about one second after Start.
        /// </summary>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            SetTuerTimerTicks();
            _tuerTimerTotalSeconds.Stop();

            // While devices are still awaited, each tick checks the boot timeout, which may drain
            // the queue on this thread.
            if (!IsEingangAdapterReady)
            {
                PruefeMaxWartezeitForGeraeteBoot();
            }

            foreach (var modul in EingangAdapterModules)
            {
                modul.OnTimedEvent(source, e);
            }
            _tuerTimerTotalSeconds.Start();
        }

        /// <summary>
        /// Entry point for each hardware event. The steps run in this order: the responsibility
        /// filter, boot bookkeeping, queueing while not ready, draining the backlog, the
        /// ident-medium check and then the modules.
        /// </summary>
        public void ProcessEreignis(EreignisBaseModel ereignisModel, 
                                                HardwareGeraeteModel hardwareGeraet, 
                                                EingangPortAktionModel portAktion)
        {
            // Events from devices that are neither the reader nor the IO device of this entrance
            // stop here, before logging, boot handling or queueing. This includes boot events.
            if (!IsEingangFuerEreignisZustaendig(ereignisModel, hardwareGeraet))
            {
                return;
            }

            // Log
            _logger.LORVENIATraceFormat("Verarbeite Ereignis. Eingang='{0}'; EreignisModel: Zeit={1}; Adresse={2}; Port={3}; EreignisTyp={4}; EreignisSubTyp={5}; GeraeteName={6};",
                                EingangModel.Name,
                                ereignisModel.EreignisZeit.ToString(),
                                ereignisModel.Adresse,
                                ereignisModel.PortNr.ToString(),
                                ereignisModel.EreignisTyp.ToString(),
                                ereignisModel.EreignisSubTyp.ToString(),
                                hardwareGeraet.Geraet.Name);

            // booted ? 
            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.EreignisInt_Boot)
            {
                // Ereignisdatensatz anlegen
                AddEreignisLog(ereignisModel,EreignisTypeEnum.Ereignis_HardwareLesererxneustart, $"Boot. Adresse={ereignisModel.Adresse}. Eingang {EingangModel.Name}");
                // A boot event only shrinks the expected list. It then continues like any other
                // event and is queued if devices are still missing.
                AktualisiereErwarteteGeraete(hardwareGeraet);
            }


            // Warten bis alle Buslesemodule gestarted und Konfiguriert sind.
            if (!IsEingangAdapterReady)
            {
                if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.EreignisInt_Identmedium)
                {
                    _logger.LORVENIAInfo("Eingang='{0}' nicht bereit. Warte auf Start Busmodule. Ignoriere Transponder", EingangModel.Name);
                }
                EnqueueEreignis(ereignisModel, hardwareGeraet, portAktion);
                return;
            }
            // Draining the backlog before the current event lets the modules see events in arrival
            // order.
            ProcessWaitEingangReadyEreignisQueuedItems();

            // erst das Eingang Ereignis verarbeiten
            _StopProcessingEreignis = false;
            // The exact type comparison means a subclass of EreignisIdentmediumModel does not take
            // the permission path.
            if (ereignisModel.GetType() == typeof(EreignisIdentmediumModel))
            {
                _logger.LORVENIATraceFormat("ProcessEreignis Eingang='{0}' ProcessEreignisEingabeIM ...", EingangModel.Name);
                var ereignisIdmModel = (EreignisIdentmediumModel)ereignisModel;
                ProcessEreignisEingabeIM(ereignisIdmModel, hardwareGeraet);
            }

            // danach die Module
            _logger.LORVENIATraceFormat("ProcessEreignis Eingang='{0}' Modules ...", EingangModel.Name);
            // Every accepted event reaches every module, ident-medium events included, after the
            // permission path has run.
            foreach (var modul in EingangAdapterModules)
            {
                modul.ProcessEreignis(ereignisModel, hardwareGeraet, portAktion);
            }
        }

        /// <summary>
        /// Public access to the non-virtual base check. It lets an override of
        /// ProcessEreignisEingabeIM, or outside code, run the base behaviour directly.
        /// </summary>
        public void ProcessEreignisEingabeIMBase(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            ProcessEreignisEingabeIMIntern(ereignisModel, hardwareGeraet);
        }

        virtual protected void ProcessEreignisEingabeIM(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            ProcessEreignisEingabeIMIntern(ereignisModel, hardwareGeraet);
        }

        private void ProcessEreignisEingabeIMIntern(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            // Checked here, after ProcessEreignis reset the flag, so only a flag set in between
            // suppresses the check.
            if (IsStoppedProcessEreignis)
            {
                _logger.LORVENIADebug("EingangAdapterBase.ProcessEreignisEingabeIMIntern _StopProcessingEreignis = true");
                return;
            }

            // The switch has only a default branch, so every Betriebsmodus value goes through the
            // same permission check.
            switch (Betriebsmodus)
            {
                default:
                    // Prüfung auf Berechtigung
                    var stopWatch = new Stopwatch();
                    stopWatch.Start();

                    // Returns null when the permission service throws. The else branch then treats
                    // the read as denied, with a null message and person.
                    var pruefungResult = IsIdentMediumBerechtigt(ereignisModel);

                    stopWatch.Stop();
                    _logger.LORVENIADebug("Dauer Prüfung={0}ms. Eingang '{1}' fuer Ausweis '{2}' an Leser '{3} ({4}.{5})'",
                                stopWatch.ElapsedMilliseconds.ToString(),
                                EingangModel.Name,
                                ereignisModel.IdentMediumMasked,
                                hardwareGeraet.Geraet.Name,
                                ereignisModel.Adresse,
                                ereignisModel.PortNr.ToString());

                    // The masked token appears in the info lines only when debug logging is on.
                    // Otherwise the empty string yields text like "per Ausweis an Leser".
                    var tokenLogMsg = string.Empty;
                    if (_logger.IsDebugEnabled)
                    {
                        tokenLogMsg = "'" + ereignisModel.IdentMediumMasked + "' ";
                    }
                    if (pruefungResult != null && pruefungResult.IsBerechtigt)
                    {
                        TuerfreigebenEin(ereignisModel, EreignisTypeEnum.Ereignis_AccesgrantedNormal, pruefungResult.Message, pruefungResult.RefId_GlobalPerson);
                        _logger.LORVENIAInfo("Zutritt frei Eingang '{0}' per Ausweis {1}an Leser '{2} ({3}.{4})'",
                                    EingangModel.Name,
                                    tokenLogMsg,
                                    hardwareGeraet.Geraet.Name,
                                    ereignisModel.Adresse,
                                    ereignisModel.PortNr.ToString());
                    }
                    else
                    {
                        Tuerverweigern(ereignisModel, EreignisTypeEnum.Ereignis_AccessdeniedNormal, pruefungResult?.Message, pruefungResult?.RefId_GlobalPerson);
                        _logger.LORVENIAInfo("Zutritt verweigern Eingang '{0}' fuer Ausweis {1}an Leser '{2} ({3}.{4})' '{5}'",
                                        EingangModel.Name,
                                        tokenLogMsg,
                                        hardwareGeraet.Geraet.Name,
                                        ereignisModel.Adresse,
                                        ereignisModel.PortNr.ToString(),
                                        pruefungResult?.Message);

                    }
                    // Runs after both grant and deny, so an active door or sabotage alarm raises
                    // the alarm set again on every card read.
                    PruefeUndAlarmiere();
                    break;
            }
        }

        /// <summary>
        /// The steps run in this order: RueckmelderModel, the ZutrittFrei port action set, then the
        /// event record. infoMsg and the person token go only into the record.
        /// </summary>
        public void TuerfreigebenEin(EreignisBaseModel ereignisModel, EreignisTypeEnum ereignisLogTyp, string infoMsg, string refId_GlobalPerson = null)
        {
            // Rueckmelder
            if (RueckmelderModel != null)
            {
                RueckmelderModel.Tuerfreigeben(ereignisModel);
            }

            // Ausgang auf Freigabe des Motors setzen
            RaiseSendPortActionSet(EnumPortAktionSet.ZutrittFrei);

            _logger.LORVENIADebug("Tuer freigeben ein Eingang '{0}'. Ereignis von Adresse={1} PortNr={2}", EingangModel.Name, ereignisModel.Adresse, ereignisModel.PortNr.ToString());
            // Ereignisdatensatz anlegen "Zutritt frei"
            AddEreignisLog(ereignisModel, ereignisLogTyp, infoMsg, refId_GlobalPerson);
        }

        /// <summary>
        /// Only resets the ZutrittFrei outputs. It neither calls the RueckmelderModel nor writes an
        /// event record.
        /// </summary>
        public void TuerfreigebenAus(EreignisBaseModel ereignisModel)
        {
            // Ausgang auf Freigabe des Motors rücksetzen
            RaiseSendPortActionSet(EnumPortAktionSet.ZutrittFrei, true);

            _logger.LORVENIADebug("Tuer freigeben aus Eingang '{0}'. Ereignis von Adresse={1} PortNr={2}", EingangModel.Name, ereignisModel.Adresse, ereignisModel.PortNr.ToString());
        }

        /// <summary>
        /// Mirrors TuerfreigebenEin with the ZutrittVerweigert set. The message and person may be
        /// null when the permission check failed.
        /// </summary>
        public void Tuerverweigern(EreignisBaseModel ereignisModel, EreignisTypeEnum ereignisLogTyp, string infoMsg, string refId_GlobalPerson = null)
        {
            // Rueckmelder
            if (RueckmelderModel != null)
            {
                RueckmelderModel.Tuerverweigern(ereignisModel);
            }

            // Ausgang auf Verweigern setzen
            RaiseSendPortActionSet(EnumPortAktionSet.ZutrittVerweigert);

            _logger.LORVENIADebug("Zutritt verweigern ein Eingang '{0}'. Ereignis von Adresse={1} PortNr={2}", EingangModel.Name, ereignisModel.Adresse, ereignisModel.PortNr.ToString());

            // Ereignisdatensatz anlegen "Zutritt verweigern"
            AddEreignisLog(ereignisModel, ereignisLogTyp, infoMsg, refId_GlobalPerson);
        }

        /// <summary>
        /// The optional event only adds address and port to the debug log. The output action is the
        /// same with or without it.
        /// </summary>
        public virtual void SendeAlarmEin(EreignisBaseModel ereignisModel = null)
        {
            // Ausgang auf Alarm setzen
            RaiseSendPortActionSet(EnumPortAktionSet.Alarm);

            if (_logger.IsDebugEnabled)
            {
                var info = string.Empty;
                if (ereignisModel != null)
                {
                    info = string.Format(" Ereignis an Adresse={0} PortNr={1}", ereignisModel.Adresse, ereignisModel.PortNr);
                }

                _logger.LORVENIADebug("Alarm ein Eingang '{0}'." + info, EingangModel.Name);
            }
        }

        public virtual void SendeAlarmAus(EreignisBaseModel ereignisModel = null)
        {
            // Ausgang auf Alarm rücksetzen
            RaiseSendPortActionSet(EnumPortAktionSet.Alarm, true);

            if (_logger.IsDebugEnabled)
            {
                var info = string.Empty;
                if (ereignisModel != null)
                {
                    info = string.Format(" Ereignis an Adresse={0} PortNr={1}", ereignisModel.Adresse, ereignisModel.PortNr);
                }

                _logger.LORVENIADebug("Alarm aus Eingang '{0}'." + info, EingangModel.Name);
            }
        }

        public void PruefeUndAlarmiere()
        {
            if (IsAlarm())
            {
                // Blocks the calling thread for 250 ms, so the alarm set is raised that long after
                // the grant or deny set that precedes it in ProcessEreignisEingabeIMIntern.
                Thread.Sleep(250);
                SendeAlarmEin();
            }
        }

        /// <summary>
        /// Verarbeitet die Ereignisse aus der _WaitEingangReadyEreignisQueue
        /// </summary>
        private void ProcessWaitEingangReadyEreignisQueuedItems()
        {
            // Loops until the queue is empty. The lock covers only the dequeue, so modules run
            // outside it and other threads can enqueue in the meantime.
            while (true)
            {
                // The try covers one item at a time. A failing item has already been dequeued, so
                // it is logged and dropped rather than retried, and the loop continues with the
                // next one.
                try
                {
                    object[] valuesFromQueue;
                    lock (_WaitEingangReadyEreignisQueue)
                    {
                        if (_WaitEingangReadyEreignisQueue.Count <= 0)
                        {
                            _logger.LORVENIATraceFormat("EingangAdapterBase.ProcessWaitEingangReadyEreignisQueuedItems Queue empty. break");
                            break;
                        }

                        valuesFromQueue = _WaitEingangReadyEreignisQueue.Dequeue();
                    }

                    // These casts rely on the element order written by EnqueueEreignis.
                    EreignisBaseModel ereignisModel = (EreignisBaseModel)valuesFromQueue[0];
                    HardwareGeraeteModel hardwareGeraet = (HardwareGeraeteModel)valuesFromQueue[1];
                    EingangPortAktionModel portAktion = (EingangPortAktionModel)valuesFromQueue[2];

                    // Log
                    _logger.LORVENIADebug("Verarbeite QueuedEreignis. Eingang='{0}'; EreignisModel: Zeit={1}; Adresse={2}; Port={3}; EreignisTyp={4}; EreignisSubTyp={5}; GeraeteName={6};",
                                        EingangModel.Name,
                                        ereignisModel.EreignisZeit.ToString(),
                                        ereignisModel.Adresse,
                                        ereignisModel.PortNr.ToString(),
                                        ereignisModel.EreignisTyp.ToString(),
                                        ereignisModel.EreignisSubTyp.ToString(),
                                        hardwareGeraet.Geraet.Name);

                    // Replayed events go only to the modules. The ident-medium permission path is
                    // not run for them.
                    foreach (var modul in EingangAdapterModules)
                    {
                        modul.ProcessEreignis(ereignisModel, hardwareGeraet, portAktion);
                    }

                    _logger.LORVENIADebug("Verarbeite QueuedEreignis completed. Eingang='{0}'; EreignisModel: Zeit={1}; Adresse={2}; Port={3}; EreignisTyp={4}; EreignisSubTyp={5}; GeraeteName={6};",
                        EingangModel.Name,
                        ereignisModel.EreignisZeit.ToString(),
                        ereignisModel.Adresse,
                        ereignisModel.PortNr.ToString(),
                        ereignisModel.EreignisTyp.ToString(),
                        ereignisModel.EreignisSubTyp.ToString(),
                        hardwareGeraet.Geraet.Name);
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal("ProcessWaitEingangReadyEreignisQueuedItems", ex);
                }
            }
            _logger.LORVENIATraceFormat("EingangAdapterBase.ProcessWaitEingangReadyEreignisQueuedItems after loop. queue empty");
        }

        /// <summary>
        /// Returns null if the permission service throws. Callers treat null as denied.
        /// </summary>
        public virtual BerechtigungsPruefungResult IsIdentMediumBerechtigt(EreignisIdentmediumModel ereignisModel)
        {
            BerechtigungsPruefungResult result = null;

            try
            {
                result = BerechtigungsService.PruefeBerechtigung(EingangModel.RefTokenGlobalEingang, 
                                                                ereignisModel.IdentMedium, 
                                                                ereignisModel.EreignisTyp, 
                                                                ereignisModel.EreignisZeit);
                _logger.LORVENIADebug("BerechtigungsPruefungInfo: {0}, RefIdGlobalEingang = {1}, identMediumKey = {2}, Zeit = {3}", result.Message, EingangModel.RefTokenGlobalEingang, ereignisModel.IdentMediumMasked, ereignisModel.EreignisZeit.ToString());

                // Zutrittswiederholung ?
                if(result.IsBerechtigt)
                {
                    if(IsIdentmediumZutrittsWiederholung(ereignisModel.IdentMedium, ereignisModel.EreignisZeit))
                    {
                        // The service's result object is changed in place to a denial carrying the
                        // delay message.
                        result.IsBerechtigt = false;
                        result.Message = string.Format("Zutrittswiederholverzoegerung aktiv ({0} s)", _EingangParameter_ZutrittsWiederholVerzoegerung.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("BerechtigungsPruefungung fuer RefIdGlobalEingang = {0}, identMediumKey = {1}, Zeit = {2};", ex, EingangModel.RefTokenGlobalEingang, ereignisModel.IdentMediumMasked, ereignisModel.EreignisZeit.ToString());
            }

            return result;
        }

        /// <summary>
        /// Builds an event record and passes it to the event handler. Failures are logged and
        /// swallowed, so access control continues even when recording fails.
        /// </summary>
        public void AddEreignisLog(EreignisBaseModel ereignisModel,
                                                   EreignisTypeEnum enumEreignisLogTyp,
                                                   string infoText,
                                                   string? refId_GlobalPerson = null)
        {
            try
            {
                TCEventModel tcEvent;
                if (ereignisModel == null)
                {
                    // Without an event, the record carries the current time, the entrance token
                    // and the text, and no device or medium data.
                    tcEvent = new TCEventModel { EventTime = DateTimeOffset.Now, EventType = (int)enumEreignisLogTyp, EingangToken = EingangModel.RefTokenGlobalEingang, Details = infoText };
                }
                else
                {
                    string cardSerial = null;
                    string token = null;
                    // Only an exact EreignisIdentmediumModel contributes card serial and token.
                    // The stored token is the masked form, not the raw IdentMedium.
                    if (ereignisModel.GetType() == typeof(EreignisIdentmediumModel))
                    {
                        var ereignisIdmModel = (EreignisIdentmediumModel)ereignisModel;
                        cardSerial = ereignisIdmModel.CsnHex;

                        token = ereignisIdmModel.IdentMediumMasked;
                    }
                    // A missing person reference is stored as an empty string rather than null.
                    tcEvent = new TCEventModel { EventTime = ereignisModel.EreignisZeit, EventType = (int)enumEreignisLogTyp, IdentmediumToken = token, CardSerialNumber = cardSerial, EventDeviceAddress = ereignisModel.Adresse, EingangToken = EingangModel.RefTokenGlobalEingang, PersonToken = refId_GlobalPerson ?? string.Empty, Details = infoText };
                }
                _TCEventAddHandler.Add(tcEvent);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("AddEreignisLog Event nicht gespeichert", ex);
            }
        }

        #region Booten
        /// <summary>
        /// Prueft ob die Wartezeit auf alle gestarteten Lesermodule aufgelaufen ist.
        /// Wenn nach einer bestimmten Zeit nicht alle Lesermodule gestartet sind, dann einfach da weiterarbeiten.
        /// Ansonsten ist kein Zutritt mehr moeglich.
        /// </summary>
        private void PruefeMaxWartezeitForGeraeteBoot()
        {
            _logger.LORVENIATraceFormat("PruefeMaxWartezeitForGeraeteBoot. Eingang='{0}' Startzeit='{1}' _MaxSecondsWaitForGeraeteBoot={2} ...", EingangModel.Name, _StartTime.ToString(), _MaxSecondsWaitForGeraeteBoot.ToString());

            // Max. Wartezeit abgelaufen ?
            if (_StartTime.CompareTo(DateTime.Now.AddSeconds(-_MaxSecondsWaitForGeraeteBoot)) < 0)
            {
                _ErwarteteGeraeteIds.Clear();
                _logger.LORVENIADebug("Max. Wartezeit erreicht. Eingang='{0}' Startzeit='{1}'", EingangModel.Name, _StartTime.ToString());
                // The backlog is drained on the timer thread right away instead of waiting for the
                // next hardware event.
                ProcessWaitEingangReadyEreignisQueuedItems();
            }
        }


        private void AktualisiereErwarteteGeraete(HardwareGeraeteModel? hardwareGeraet)
        {
            // Devices not in the list are ignored. This covers devices without port actions and
            // boots repeated after the device was already removed.
            if (_ErwarteteGeraeteIds.Contains(hardwareGeraet.Geraet.Id))
            {
                _ErwarteteGeraeteIds.Remove(hardwareGeraet.Geraet.Id);

                _logger.LORVENIADebug("Geraet '{2}' boot. Eingang='{0}'; Adresse={1}; NotBooted={3}",
                                    EingangModel.Name,
                                    hardwareGeraet.Geraet.Adresse,
                                    hardwareGeraet.Geraet.Name,
                                    _ErwarteteGeraeteIds.Count.ToString());
            }
        }

        /// <summary>
        /// Ereignis für den EreignisHandler in die Warteschlange legen, bis alle Lesermodulle konfiguriert sind ...
        /// </summary>
        private void EnqueueEreignis(
                                    EreignisBaseModel ereignisModel, 
                                    HardwareGeraeteModel hardwareGeraet, 
                                    EingangPortAktionModel portAktion)
        {
            // Locked because the drain may run on the timer thread at the same time.
            lock (_WaitEingangReadyEreignisQueue)
            {
                _WaitEingangReadyEreignisQueue.Enqueue(new object[] { ereignisModel, hardwareGeraet, portAktion });
            }
        }
        #endregion
        private bool IsEingangFuerEreignisZustaendig( EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            // ist Eingang für den Leser oder das IO-Geraet dieses Ereignisses zuständig ?
            if (!(EingangModel.RefIdGeraet_Leser == hardwareGeraet.Geraet.Id || EingangModel.RefIdGeraet_IO == hardwareGeraet.Geraet.Id))
            {
                _logger.LORVENIADebug("EingangAdapter nicht zuständig. Eingang='{0}'; Adresse={1}; EreignisTyp={2}; GeraeteName={3};",
                                EingangModel.Name,
                                ereignisModel.Adresse,
                                ereignisModel.EreignisTyp.ToString(),
                                hardwareGeraet.Geraet.Name);
                return false;
            }

            return true;
        }

        #region Alarm
        public bool IsTuerAlarm()
        {
            // An exact type match picks the first rueckmelder module. Without such a module there
            // is no door alarm.
            var module = EingangAdapterModules.FirstOrDefault(m => m.GetType() == typeof(EingangMitRueckmelderModul));
            return (module != null && module.IsModulAlarm());
        }

        public bool IsSabotageAlarm()
        {
            // Same lookup for the sabotage module. A missing module means no sabotage alarm.
            var module = EingangAdapterModules.FirstOrDefault(m => m.GetType() == typeof(EingangMitSabotageModul));
            return (module != null && module.IsModulAlarm());
        }

        public bool IsAlarm()
        {
            return IsTuerAlarm() || IsSabotageAlarm();
        }
        #endregion

        #region Eingang Anlegen Löschen
        public virtual List<EingangPortAktionModel> GetEingangPortAktionen( EingangModel newEingangModel,
                                                                            EingangDefinition eingangDefinition,
                                                                            GeraeteModel geraeteModel,
                                                                            ModulPortAktionDefinition[] modulPortAktionDefs,
                                                                            int modulAktionTyp,
                                                                            EingangPortAktionErweitertModel[]? eingangPortAktionErweitertEntries = null
                                                                            )
        {
            // Uses only its arguments, not the adapter's state. Definitions whose
            // AutomappingAnzahl is below 1 produce no entries.
            var epaDefinitionenMitAutomappingAnzahl = eingangDefinition.EingangPortaktionDefinitionen.Where(p => p.AutomappingAnzahl >= 1).ToArray();
            var outputrelaisVariabel = false;
            // Descending order is used only when the action type is 0, extended entries were
            // passed, the device definition number is 3 and at least one extended entry references
            // this device.
            if (modulAktionTyp == 0 && eingangPortAktionErweitertEntries != null && geraeteModel.RefNrGeraeteDefinition == 3)
            {
                outputrelaisVariabel = eingangPortAktionErweitertEntries.Where(epa => epa.RefIdGeraet == geraeteModel.Id).Count() > 0;
            }

            // Moegliche Ergebnisse
            List<EingangPortAktionModel> ergebnisEpa = new List<EingangPortAktionModel>();
            foreach (var epaDefinition in epaDefinitionenMitAutomappingAnzahl)
            {
                // Pro Anzahl des Automappings müssen Einträge in der EPA angelegt werden
                var mpaDefs = modulPortAktionDefs.Where(p => p.RefIdPortAktionDefinition == epaDefinition.RefIdPortAktionDefinition && p.ModulAktionTyp == modulAktionTyp).ToArray();
                if (outputrelaisVariabel)
                {
                    mpaDefs = mpaDefs.OrderByDescending(m => m.RefPortNrModulPortDefinition).Take(epaDefinition.AutomappingAnzahl).ToArray();

                }
                else
                {

                    mpaDefs = mpaDefs.OrderBy(m => m.RefPortNrModulPortDefinition).Take(epaDefinition.AutomappingAnzahl).ToArray();

                }
                foreach (var mpaDefinition in mpaDefs)
                {
                    var epaEntry = CreateEpaEntryForMpaDefinitionEntry(geraeteModel.Id, newEingangModel, mpaDefinition, epaDefinition);
                    ergebnisEpa.Add(epaEntry);
                }
            }

            return ergebnisEpa;
        }

        protected EingangPortAktionModel CreateEpaEntryForMpaDefinitionEntry(Guid geraeteId, EingangModel newEingangModel, ModulPortAktionDefinition mpaDefinition, EingangPortAktionDefinition epaDefinition)
        {
            // Each call creates a new Id, so calling it again for the same definitions yields
            // distinct entries.
            var epaEntry = new EingangPortAktionModel
            {
                Id = Guid.NewGuid(),
                RefIdEingang = newEingangModel.Id,
                RefIdGeraet = geraeteId,
                RefIdEingangPortAktionDefinition = epaDefinition.Id,
                RefIdModulPortAktionDefinition = mpaDefinition.Id,
            };
            // The three timed relay actions take their duration from the entrance's release time
            // in seconds. Every other action uses the module definition's default duration.
            switch (epaDefinition.RefNrPortAktionDefinition)
            {
                case EnumPortAktionTyp.TuerRelaisZeitdauerEinschalten:
                case EnumPortAktionTyp.ZutrittFreiSignalZeitdauerEinschalten:
                case EnumPortAktionTyp.FahrstuhlRelaisZeitdauerEinschalten:
                    epaEntry.Dauer = newEingangModel.FreigabezeitInSec;
                    break;
                default:
                    epaEntry.Dauer = mpaDefinition.DauerStandard;
                    break;
            }
            // The entry takes over the modifier and change time of the new entrance.
            epaEntry.LastModifier = newEingangModel.LastModifier;
            epaEntry.LastChange = newEingangModel.LastChange;
            return epaEntry;
        }

        #endregion

        #region EMA
        /// <summary>
        /// The base adapter has no EMA support. Setting is a no-op and the status getter always
        /// reports false, unless a subclass overrides both.
        /// </summary>
        virtual public void SetEmaStatus(bool isEmaScharf)
        {
        }
        virtual public bool GetEmaStatus()
        {
            return false;
        }
        #endregion

        #region Eigenschaften

        public EingangDefinition EingangDefModel { get; private set; }
        public EingangModel EingangModel { get; private set; }
        public EingangPortAktionModel[] EingangPortAktionModels { get; private set; }
        
        public IBerechtigungService BerechtigungsService { get; private set; }
        /// <summary>
        /// Publicly settable. Init resets it to default, and ProcessEreignisEingabeIMIntern
        /// currently treats every value alike.
        /// </summary>
        public EnumBetriebsmodus Betriebsmodus { get; set; }
        #endregion

        #region RelaisAnzahlen
        /// <summary>
        /// int.MaxValue means no limit unless a subclass assigns a smaller value.
        /// </summary>
        protected int _MaxAnzahlIoRelaisProGeraet = int.MaxValue;

        public virtual int GetMaxAnzahlIoRelaisProGeraet()
        {
            return _MaxAnzahlIoRelaisProGeraet;
        }
        #endregion

        
        /// <summary>
        /// Wird von den Unterklassen ueberschrieben und retourniert die konkreten Module die im Eingang verwendet werden.
        /// </summary>
        protected abstract IEnumerable<IEingangAdapterModul> CreateModules();

        /// <summary>
        /// Assigned by InitRueckmelderModel during Init. It can be null if an override does not
        /// create it.
        /// </summary>
        public RueckmelderModel RueckmelderModel { get; protected set; }

    }
}
