/*
 * Abstract base for hardware adapters. It wraps a hardware abstraction library and an optional
 * fingerprint sensor library, and turns their JSON callbacks into event models for subscribers of
 * HandleEreignis. Start brings up a worker thread and registers the hardware callback, then runs
 * the subclass hook OnStart, which can call StartModules to start the bus modules and the
 * fingerprint sensor. Callbacks convert and filter each event, write it to the events log and
 * queue it. The single worker thread drains that queue and raises HandleEreignis, but nothing is
 * queued until Reset clears the ignore flag. Stop undoes this: modules first, then OnStop, then
 * the worker and callback.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Libraries;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using log4net;
using log4net.Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;


namespace LORVENIA.Base.HardwareAdapter.Adapters
{
    /// <summary>
    /// Abstrakte Basisklasse für EinwahlL-Hardware-Adapter
    /// </summary>
    public abstract class HardwareAdapter : IHardwareAdapter
    {
        /// <summary>
        /// Both loggers come from the entry assembly's repository. _loggerEreignisse only receives
        /// the tab-separated event lines written by LogEreignis2File, and only when its Info level
        /// is enabled.
        /// </summary>
        protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        protected static readonly ILog _loggerEreignisse = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameEreignisse);

        /// <summary>
        /// The delegate is kept in a field so that the same instance registered in
        /// InitEreignisCallback can be handed back to UnSetCallBackFkt_HandleEreignis in
        /// DeinitEreignisCallback.
        /// </summary>
        private CallbackHandleEreignis _HardwareHandleEreignisCallback = null;

        /// <summary>
        /// This lock is static, so queue access from every adapter instance is serialized on one
        /// shared object, even though each instance has its own queue.
        /// </summary>
        private static readonly object _LockHalEreignisseQueue = new object();
        /// <summary>
        /// Filled by EnqueueEreignis on whatever thread the libraries call back on, and drained by
        /// ProcessQueuedEreignisse on the worker thread. Every access goes through
        /// _LockHalEreignisseQueue, and DeinitWorkers empties it after the worker has stopped.
        /// </summary>
        private readonly Queue<EreignisBaseModel> _HalEreignisseQueue = new Queue<EreignisBaseModel>();  
        /// <summary>
        /// Non-null from InitWorkers until DeinitWorkers; InitWorkers uses it to reject a second
        /// initialization.
        /// </summary>
        private Thread _HalEreignisseWorkerThread = null;
        /// <summary>
        /// Volatile so that the worker loop sees the stop request written by DeinitWorkers on
        /// another thread without a lock.
        /// </summary>
        private volatile bool _StopHalEreignisseWorkerThread = false;

        /// <summary>
        /// Serializes Start and Stop of one instance, so a stop cannot interleave with a start that
        /// is halfway through.
        /// </summary>
        private readonly object _LockAdapterStartStop = new object();
        /// <summary>
        /// Non-null means the hardware modules are running. StartModules sets it only after the
        /// library reported success, StopModules always clears it, and Start refuses to run while
        /// it is set.
        /// </summary>
        protected ModuleConfigurationHalModel _ModuleConfigurationHalModel = null;

        private readonly IHardwareLibrary _HardwareLibrary = null;

        /// <summary>
        /// Static, so fingerprint start and stop are serialized across all adapter instances, while
        /// the already-running check uses each instance's own _FingerprintLibrary.
        /// </summary>
        private static readonly object _LockFingerprintStartStop = new object();
        /// <summary>
        /// Assigned only after the sensor library started successfully, and set back to null by
        /// FingerprintStopModule. While it is null, FingerprintIsSensorConnected returns false, so
        /// every fingerprint operation takes its "not connected" path.
        /// </summary>
        private IFingerprintLibrary _FingerprintLibrary = null;

        /// <summary>
        /// Static and overwritten by each constructor call, so all instances use the service passed
        /// to the most recently constructed adapter.
        /// </summary>
        private static ITransponderEinstellungenService _TransponderEinstellungenService = null;
        /// <summary>
        /// Snapshot taken from the service in InitWorkers and passed to the event factory for every
        /// hardware event. Until the first InitWorkers it is null, and AddHardwareEreignis throws.
        /// </summary>
        private static TransponderEinstellungenModel[] _TransponderEinstellungenModels = null;
        /// <summary>
        /// Joins bus and device numbers in RS485 addresses ("1.3"), is used to split them again
        /// when parsing, and sits between address and port number in the events log.
        /// </summary>
        protected readonly string _AddressSeparator = ".";

        /// <summary>
        /// Starts as true and is set to true again by InitEreignisCallback and
        /// DeinitEreignisCallback. In this class only Reset sets it to false, so EnqueueEreignis
        /// drops every event until Reset has run.
        /// </summary>
        protected bool _IgnoreEreignisse = true;

        protected IEreignisModelFactory _EreignisModelFactory = null;

        protected readonly ISystemconfigGetHandler _SystemconfigGetHandler = null;

        /// <summary>
        /// Subclass-specific prefix that CreateDeviceParameterHalModel strips from the bus part of
        /// a device address before parsing it.
        /// </summary>
        protected abstract string AddressPrefix { get; }

        /// <summary>
        /// Passed as the port argument to FingerprintLibrary.Start.
        /// </summary>
        private readonly string _FingerprintSerialPort = string.Empty;


        private ControllerInfoHalModel _ControllerInfoHalModel = null;

        /// <summary>
        /// Liefert für die Hardware-Abstraction-Layer-Library (HAL) die Hardwareinformation des Controllers
        /// </summary>
        protected ControllerInfoHalModel ControllerInfoHalModel
        {
            get
            {
                // Lazily loaded once from the library and cached. If GetControllerHardwareInfo
                // throws, the field stays null and the next access tries again. Stop clears the
                // cache so a later start reads fresh data.
                if (this._ControllerInfoHalModel == null)
                {
                    this._ControllerInfoHalModel = GetControllerHardwareInfo();
                }
                return this._ControllerInfoHalModel;
            }
        }


        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public HardwareAdapter(ITransponderEinstellungenService transponderEinstellungenService, 
                               IEreignisModelFactory ereignisModelFactory,
                               ISystemconfigGetHandler systemconfigGetHandler)
        {
            // The service is stored in a static field, so constructing a second adapter replaces
            // it for the first one as well.
            HardwareAdapter._TransponderEinstellungenService = transponderEinstellungenService ?? throw new ArgumentNullException(nameof(transponderEinstellungenService));
            this._EreignisModelFactory = ereignisModelFactory ?? throw new ArgumentNullException(nameof(ereignisModelFactory));
            this._SystemconfigGetHandler = systemconfigGetHandler ?? throw new ArgumentNullException(nameof(systemconfigGetHandler));

            // Every adapter instance creates its own library object, and that object is used for
            // bus modules, configuration, events and card writes.
            this._HardwareLibrary = new HardwareLibrary();
        }


        /// <summary>
        /// Implemented by each concrete adapter; the base class does not call it.
        /// </summary>
        public abstract HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices();


        /// <inheritdoc/>
        public void Start()
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(HardwareAdapter), nameof(Start));

            // Holding the start/stop lock for the whole start keeps a concurrent Stop waiting
            // until the adapter is either fully running or fully rolled back.
            lock (this._LockAdapterStartStop)
            {
                // Running is defined by the stored module configuration, which only StartModules
                // sets. An adapter whose OnStart never calls StartModules is not caught here; a
                // second Start then fails in InitWorkers because the worker thread still exists.
                if (this._ModuleConfigurationHalModel != null)
                {
                    throw new InvalidOperationException($"{this.GetType().Name} already running");
                }

                // Records whether InitWorkers completed, so the catch block only tears down
                // workers that this call actually created. If InitWorkers threw because a worker
                // already existed, the existing worker is left alone.
                bool isInitWorkers = false;

                try
                {
                    // Workers come first so the queue consumer and hardware callback are in place
                    // before OnStart starts any modules that could raise events.
                    InitWorkers();
                    isInitWorkers = true;

                    // Hook for the subclass, which can read its configuration and call
                    // StartModules here. Any exception it throws triggers the rollback below.
                    OnStart();

                    _logger.LORVENIATraceFormat("HardwareAdapter.Start Adapter '{0}' gestartet.", this.GetType().Name);
                }
                catch
                {
                    // Wenn Adapter ordentlich gestartet wurde (_ModuleConfigurationHalModel != null) und ein Fehler auftritt
                    // dann stoppen ...
                    if (this._ModuleConfigurationHalModel != null)
                    {
                        // If the failure came from inside StartModules, that method already called
                        // StopModules, which cleared the configuration, so this check is false and
                        // modules are not stopped twice.
                        StopModules();
                    }
                    // Wenn Workers von RFID-Reader-Moduel initialisiert wurden (isInitWorkers) dann
                    // deinitialisieren ...
                    if (isInitWorkers)
                    {
                        DeinitWorkers();
                    }
                    // sende den Fehler an den Aufrufer ...
                    throw;
                }
                finally
                {
                    _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(HardwareAdapter), nameof(Start));
                }
            }
        }




        /// <summary>
        /// Empty default; subclasses override it to start their modules. It runs inside the start
        /// lock after the workers are initialized.
        /// </summary>
        protected virtual void OnStart()
        {
        }




        /// <summary>
        /// Starts the hardware library modules and then the fingerprint sensor, and stores the
        /// configuration as the "running" marker. A non-success code from the library is turned
        /// into an exception, so the method either returns true or throws; it never returns false.
        /// </summary>
        protected bool StartModules(ModuleConfigurationHalModel moduleConfigurationHalModel)
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", this.GetType().Name, nameof(HardwareAdapter.StartModules));

            // Guards against use without a hardware library; this check repeats in front of most
            // calls into the library.
            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            if (moduleConfigurationHalModel == null)
            {
                throw new ArgumentNullException(nameof(moduleConfigurationHalModel));
            }

            // Set once the hardware library reported success, so the catch block only stops
            // modules that this call actually started.
            bool rccHwLibStarted = false;

            try
            {
                ReturnCodesHalTypeEnum rccStartModules = this._HardwareLibrary.StartModules(moduleConfigurationHalModel);
                if (rccStartModules != ReturnCodesHalTypeEnum.Success)
                {
                    throw new Exception($"{this.GetType().Name}.StartModules returned '{rccStartModules}'");
                }

                rccHwLibStarted = true;

                // The version string is used only for the info log.
                string libVersion = this.GetLibVersion()?.Version;

                _logger.LORVENIAInfo("{0} erfolgreich gestartet. HardwareLibVersion '{1}'", this.GetType().Name, libVersion);

                // The configuration is stored before the fingerprint start, so a fingerprint
                // failure rolls back through StopModules and StopModules clears it again.
                this._ModuleConfigurationHalModel = moduleConfigurationHalModel;

                // Zu Debugzwecken ...
                if (_logger.IsDebugEnabled)
                {
                    // The return value is discarded; with debug logging enabled the call runs only
                    // for what the library itself does with the start state.
                    this._HardwareLibrary.GetStateStartModules();
                }

                // Does nothing when the system configuration has no sensor type, and only logs
                // when the sensor library fails to start. It throws only when the sensor started
                // but could not be configured, which the catch below turns into a full module
                // stop.
                FingerprintStartModule(moduleConfigurationHalModel);

                // Always true at this point, because every non-success code already threw above.
                return (rccStartModules == ReturnCodesHalTypeEnum.Success);
            }
            catch
            {
                if (rccHwLibStarted)
                {
                    StopModules();
                }

                throw;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", this.GetType().Name, nameof(HardwareAdapter.StartModules));
            }
        }




        /// <inheritdoc/>
        public void Stop()
        {
            // Stop never rethrows. StopModules catches its own errors, and errors from OnStop or
            // DeinitWorkers are logged as fatal by the catch below.
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", this.GetType().Name, nameof(HardwareAdapter.Stop));

            lock (_LockAdapterStartStop)
            {
                try
                {
                    _logger.LORVENIAInfo("HardwareAdapter.Stop Adapter '{0}' stoppe ...", this.GetType().Name);

                    // Modules stop first so that hardware and fingerprint libraries raise no new
                    // events while the subclass cleans up and the worker is shut down.
                    StopModules();

                    try
                    {
                        // Zuerst von der abgeleiteten Klasse wegen Aufräumungsarbeiten ...
                        try
                        {
                            _logger.LORVENIADebug("{0}.OnStop ...", this.GetType().Name);

                            OnStop();

                            _logger.LORVENIADebug("{0}.OnStop completed", this.GetType().Name);
                        }
                        finally
                        {
                            // Aktuell gelesene Hardwareinformation freigeben...
                            _ControllerInfoHalModel = null;
                            // Tasks freigeben ...
                            DeinitWorkers();
                        }

                        _logger.LORVENIAInfo("HardwareAdapter.Stop Adapter '{0}' gestoppt.", this.GetType().Name);
                    }
                    catch (Exception ex)
                    {
                        _logger.LORVENIAFatal($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.Stop)}", ex);
                    }
                }
                finally
                {
                    _logger.LORVENIATraceFormat("Leave {0}.{1}", this.GetType().Name, nameof(HardwareAdapter.Stop));
                }
            }
        }



        /// <summary>
        /// Empty default cleanup hook. It runs after the modules are stopped and before the worker
        /// thread is torn down.
        /// </summary>
        protected virtual void OnStop()
        {
        }



        /// <summary>
        /// Stops the fingerprint sensor, then the hardware library modules. It returns true only
        /// when the library returned Success. A missing library or an exception leaves the result
        /// at Unknown, so the method returns false and logs instead of throwing.
        /// </summary>
        protected bool StopModules()
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", this.GetType().Name, nameof(HardwareAdapter.StopModules));

            ReturnCodesHalTypeEnum returnCode = ReturnCodesHalTypeEnum.Unknown;

            try
            {
                _logger.LORVENIAInfo("HardwareAdapter.StopModules ...", returnCode.ToString());

                try
                {
                    // The fingerprint sensor stops first. FingerprintStopModule catches its own
                    // errors, so a sensor problem does not keep the bus modules from being
                    // stopped.
                    FingerprintStopModule();

                    try
                    {
                        if (this._HardwareLibrary != null)
                        {
                            returnCode = this._HardwareLibrary.StopModules();

                            if (returnCode != ReturnCodesHalTypeEnum.Success)
                            {
                                _logger.LORVENIAError("HardwareAdapter.StopModules Error ReturnCode '{0}'", null, returnCode.ToString());
                            }
                            else
                            {
                                _logger.LORVENIAInfo("HardwareAdapter.StopModules ReturnCode '{0}'", returnCode.ToString());
                            }
                        }
                        else
                        {
                            _logger.LORVENIAError("HardwareAdapter.StopModules Adapter '{0}' _HardwareLibrary not initialized", 
                                             null,
                                             this.GetType().Name);
                        }
                    }
                    finally
                    {
                        // Cleared in a finally so the adapter counts as stopped whatever the
                        // library returned. A later Start can then pass its "already running"
                        // check even after a failed stop.
                        this._ModuleConfigurationHalModel = null;
                    }
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.StopModules)}", ex);
                }

                return (returnCode == ReturnCodesHalTypeEnum.Success);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1} Result '{2}'", 
                                       this.GetType().Name, nameof(HardwareAdapter.StopModules), returnCode);
            }
        }




        /// <inheritdoc/>
        public virtual HardwareAdapterLibVersionModel GetLibVersion()
        {
            // GetLibVersion is also called from StartModules for the start log line; any exception
            // here then lands in StartModules' catch and stops the modules that just started.
            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            // The name is the concrete adapter's type name, and "unknown" stays as the version
            // when the library returns null or only whitespace.
            HardwareAdapterLibVersionModel result = new HardwareAdapterLibVersionModel()
            {
                Name    = this.GetType().Name,
                Version = "unknown"
            };

            string libVersion = this._HardwareLibrary.GetHardwareLibraryVersion();
            if (!string.IsNullOrWhiteSpace(libVersion))
            {
                result.Version = libVersion;
            }

            _logger.LORVENIADebug("HardwareAdapter.GetLibVersion Version= '{0}'", result.Version);

            return result;
        }






        /// <inheritdoc/>
        public virtual T GetInformation<T>(InformationTypeEnum infoTypeEnum)
        {
            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            // Forwards the request unchanged. What is returned for each InformationTypeEnum, and
            // the type T must match, is decided by the hardware library.
            return this._HardwareLibrary.GetStateRuntime<T>(infoTypeEnum);
        }




        /// <inheritdoc/>
        public virtual bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum,
                                                T configurationModel)
        {
            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            // Both results are computed before the check, so the fingerprint library receives the
            // configuration even when the hardware library already failed.
            ReturnCodesHalTypeEnum rcc     = this._HardwareLibrary.SetConfiguration(configurationTypeEnum, configurationModel);
            // Returns true when no sensor is connected, so an adapter without a fingerprint sensor
            // still succeeds whenever the hardware library succeeds.
            bool                   rccFing = this.FingerprintSetKonfiguration(configurationModel);

            if ((rcc == ReturnCodesHalTypeEnum.Success) && rccFing)
            {
                _logger.LORVENIADebug("HardwareAdapter.SetKonfiguration '{0}' ReturnCode '{1}' resultFingerprint '{2}'",
                                   configurationTypeEnum.ToString(),
                                   rcc.ToString(), rccFing.ToString());
                return true;
            }

            _logger.LORVENIAError("HardwareAdapter.SetKonfiguration '{0}' Fehler ReturnCode '{1}' resultFingerprint '{2}'",
                               null,
                               configurationTypeEnum.ToString(),
                               rcc.ToString(), rccFing.ToString());

            return false;
        }



        /// <summary>
        /// Passes any configuration model on to the sensor library. A missing or disconnected
        /// sensor counts as success, so callers treat "no sensor" as nothing to configure. Besides
        /// SetKonfiguration, FingerprintStartModule uses this right after the sensor starts.
        /// </summary>
        protected bool FingerprintSetKonfiguration<T>(T configurationModel)
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...",
                                   this.GetType().Name,
                                   nameof(HardwareAdapter.FingerprintSetKonfiguration));
            try
            {
                if (!this.FingerprintIsSensorConnected())
                {
                    // Sensor nicht verbunden 
                    return true;
                }

                // The library only reaches this call when FingerprintIsSensorConnected returned
                // true, and that check already confirmed that _FingerprintLibrary is not null.
                return (_FingerprintLibrary.SetConfiguration(configurationModel) == ReturnCodesHalTypeEnum.Success);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1} ...",
                                       this.GetType().Name,
                                       nameof(HardwareAdapter.FingerprintSetKonfiguration));
            }
        }




        /// <inheritdoc/>
        public virtual T GetKonfiguration<T>(KonfigurationTypeEnum configurationHalTypeEnum)
        {
            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            // Forwards to the library; the type T has to match what the library returns for the
            // requested configuration type.
            return this._HardwareLibrary.GetConfiguration<T>(configurationHalTypeEnum);
        }




        /// <inheritdoc/>
        public virtual void Reset()
        {
            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            _logger.LORVENIATraceFormat("{0}.{1} ...", nameof(HardwareAdapter), nameof(HardwareAdapter.Reset));

            // Reset der Busteilnehmer anfordern ...
            bool result = this._HardwareLibrary.ResetAllBusDevices();

            // This is where events start flowing. InitEreignisCallback sets _IgnoreEreignisse to
            // true, and this line clears it even when the bus reset failed, so from here on
            // EnqueueEreignis queues events for the worker.
            _IgnoreEreignisse = false;

            _logger.LORVENIATraceFormat("{0}.{1} Result '{2}'", nameof(HardwareAdapter), nameof(HardwareAdapter.Reset), result.ToString());
        }




        /// <inheritdoc/>
        public virtual string[] ScanAllDevice()
        {
            // Default for adapters without device scanning. Callers get null rather than an empty
            // array.
            return null;
        }



        /// <inheritdoc/>
        public virtual void InitScanAllDevice()
        {
        }



        /// <inheritdoc/>
        public virtual void DeinitScanAllDevice()
        {
        }




        /// <inheritdoc/>
        public event Func<EreignisBaseModel, bool> HandleEreignis;



        /// inheritdoc
        public virtual bool OnHandleEreignis(EreignisBaseModel ereignisModel)
        {
            // With no subscribers the event is reported as not handled (false) and only logged, so
            // the worker loop simply moves on to the next queued event.
            if (this.HandleEreignis == null)
            {
                _logger.LORVENIAError($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.OnHandleEreignis)} 'HandleEreignis' nicht initalisiert.");

                return false;
            }

            _logger.LORVENIATraceFormat("HardwareAdapter.OnHandleEreignis {0} {1} {2}", ereignisModel?.EreignisTyp, ereignisModel?.EreignisZeit, ereignisModel?.Adresse);

            // A Func multicast delegate runs every subscriber and returns only the result of the
            // last one. The call runs on the worker thread, so a slow subscriber holds up all
            // queued events.
            return this.HandleEreignis(ereignisModel);
        }




        /// <summary>
        /// Sends a batch of port actions to the bus devices in one library call. A null set, a null
        /// Actions array or an empty one returns false without calling the library, so false means
        /// either nothing to do or a library failure.
        /// </summary>
        protected virtual bool ExecActions(ActionSetHalModel actionSetHalModel)
        {
            if ((actionSetHalModel == null) || ((actionSetHalModel.Actions?.Length ?? 0) == 0))
            {
                _logger.LORVENIADebug($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.ExecActions)}. Keine Aktionen");

                return false;
            }

            _logger.LORVENIATraceFormat("{0}.{1} '{2}' actions ...",
                                   nameof(HardwareAdapter),
                                   nameof(HardwareAdapter.ExecActions), 
                                   actionSetHalModel.Actions.Length.ToString());

            ReturnCodesHalTypeEnum rcc = this._HardwareLibrary.ExecAktionBusDevices(actionSetHalModel);
            _logger.LORVENIATraceFormat("{0}.{1} PortAktionSet mit '{2}' Aktionen an Hardware gesendet. Ergebnis={3}",
                                   nameof(HardwareAdapter),
                                   nameof(HardwareAdapter.ExecActions),
                                   actionSetHalModel.Actions.Length.ToString(), rcc);

            return (rcc == ReturnCodesHalTypeEnum.Success);
        }




        protected virtual ControllerInfoHalModel GetControllerHardwareInfo()
        {
            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            _logger.LORVENIATraceFormat("{0}.{1} ...", nameof(HardwareAdapter), nameof(HardwareAdapter.GetControllerHardwareInfo));

            // A null result is turned into an exception, so the ControllerInfoHalModel property
            // never caches null.
            ControllerInfoHalModel controllerInfoHalModel = this._HardwareLibrary.GetHWInfoController();
            if (controllerInfoHalModel == null)
            {
                throw new ArgumentNullException("controllerInfoHalModel");
            }

            _logger.LORVENIATraceFormat("{0}.{1} completed", nameof(HardwareAdapter), nameof(HardwareAdapter.GetControllerHardwareInfo));

            return controllerInfoHalModel;                                                                              
        }


        protected virtual BusInfoHalModel GetHWInfoBusDevices(int busNo)
        {
            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            // Forwards the bus number unchanged; range checks, for example from
            // ParseBusDevice485Address, are the caller's job.
            return this._HardwareLibrary.GetHWInfoBusDevices(busNo);
        }




        /// <param name="busNo">Busnummer</param>
        /// <param name="mifareDesfireCardDataHalModel">Mifare Desfire Karten-Datenmodell</param>
        /// <returns>true = success, false = Fehler</returns>
        /// <exception cref="ArgumentNullException"></exception>
        protected virtual bool WriteCardDataDesfire(int busNo, MifareDesfireCardDataHalModel mifareDesfireCardDataHalModel)
        {
            if (mifareDesfireCardDataHalModel == null)
            {
                throw new ArgumentNullException(nameof(mifareDesfireCardDataHalModel));
            }

            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            // The address logged here is the device part only; together with busNo it identifies
            // the reader, as described below.
            HardwareAdapter._logger.LORVENIADebug("HardwareAdapter.WriteCardDataDesfire schreiben an BusNr '{0}' Adresse '{1}' ...",
                                             busNo.ToString(),
                                             mifareDesfireCardDataHalModel.DeviceAddress.ToString());

            // Wichtig: Die Adresse im Model enthaelt nur den Low-Anteil (Device) an die UuZ-Library
            // wird nur der HighByte (busNo) uebergeben, damit zusammen die Hardware
            // erreicht wird. Der andere Weg (Model.DeviceAdresse=busNo+DeviceAdresse)
            // geht auch, wuerde aber den Transfer zur Hardware verlangsamen.
            ReturnCodesHalTypeEnum rcc = this._HardwareLibrary.WriteCardData_Desfire(busNo, mifareDesfireCardDataHalModel);

            _logger.LORVENIATraceFormat("{0}.{1} an BusNr '{2}' Adresse '{3}' gesendet. Ergebnis={4}",
                                           nameof(HardwareAdapter), 
                                           nameof(HardwareAdapter.WriteCardDataDesfire), 
                                           busNo.ToString(), 
                                           mifareDesfireCardDataHalModel.DeviceAddress.ToString(), 
                                           rcc);

            return (rcc == ReturnCodesHalTypeEnum.Success);
        }


        /// <summary>
        /// Setzt die interne Eigenschaft des Ausgabemoduls
        /// </summary>
        /// <param name="pagePropertyName">Name der internen Eigenschaft (+GlobalConst.PagePropTier etc.)</param>
        /// <param name="pagePropertyValue">Wert</param>
        /// <returns>true = succeeded, false = failure</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Exception"></exception>
        protected bool SetFrontendPageProperty(string pagePropertyName, string pagePropertyValue)
        {
            // Name and value are checked differently. A blank name is rejected, but an empty value
            // string is allowed, and only a null value is refused.
            if (string.IsNullOrWhiteSpace(pagePropertyName))
            {
                throw new ArgumentNullException(nameof(pagePropertyName));
            }

            if (pagePropertyValue == null)
            {
                throw new ArgumentNullException(nameof(pagePropertyValue));
            }

            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            return (this._HardwareLibrary.SetFrontendPageProperty(pagePropertyName, pagePropertyValue) == ReturnCodesHalTypeEnum.Success);
        }




        /// <summary>
        /// Startet den Worker im Adapter
        /// </summary>
        protected void InitWorkers()
        {
            // Sets up the event path in a fixed order: load the transponder settings, start the
            // consumer thread, wait until it runs, and only then register the hardware callback.
            // Events therefore reach the queue only after the consumer exists, and only once Reset
            // has cleared _IgnoreEreignisse.
            _logger.LORVENIATraceFormat($"Enter {this.GetType().Name}.{nameof(HardwareAdapter.InitWorkers)} ...");

            if (this._HalEreignisseWorkerThread != null)
            {
                throw new InvalidOperationException("HardwareAdapter already initialzied");
            }

            try
            {
                // Reset before the thread starts, because a previous DeinitWorkers left it set to
                // true and the new loop would end at once.
                this._StopHalEreignisseWorkerThread = false;

                // Loaded here, not in the constructor, so each start converts events with the
                // settings current at that moment. If GetAll throws, no thread has been created
                // yet.
                _TransponderEinstellungenModels = _TransponderEinstellungenService.GetAll();

                // The thread is a foreground thread, so DeinitWorkers has to stop it through the
                // flag and Join.
                this._HalEreignisseWorkerThread = new Thread(this.ProcessQueuedEreignisse)
                {
                    Name = "HardwareEreignisseWorkerThread"
                };
                this._HalEreignisseWorkerThread.Start();

                // Warten bis der Thread gestartet ist. In der Schleife nichts machen ...
                while (!this._HalEreignisseWorkerThread.IsAlive)
                {
                }

                // Registered last, so the library cannot deliver an event before the worker is
                // running. This also sets _IgnoreEreignisse to true.
                InitEreignisCallback();

                _logger.LORVENIATraceFormat("HardwareAdapter.InitWorkers Adapter '{0}' Thread '{1}' started.", this.GetType().Name, this._HalEreignisseWorkerThread.Name);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", this.GetType().Name, nameof(HardwareAdapter.InitWorkers));
            }
        }




        /// <summary>
        /// Tears down in reverse order: unregister the callback so no new events arrive, signal and
        /// join the worker, then drop the thread and discard any events still queued. When no
        /// worker exists, it returns without unregistering anything.
        /// </summary>
        protected void DeinitWorkers()
        {
            _logger.LORVENIATraceFormat($"Enter {this.GetType().Name}.{nameof(HardwareAdapter.DeinitWorkers)} ...");

            try
            {
                if (this._HalEreignisseWorkerThread == null)
                {
                    //Dann nix machen...
                    return;
                }

                _logger.LORVENIAInfo("HardwareAdapter.DeinitWorkers Adapter '{0}' Stoppe ...", nameof(HardwareAdapter));

                // This runs before the join so that the library stops calling AddHardwareEreignis
                // while the worker drains down.
                DeinitEreignisCallback();

                try
                {
                    try
                    {
                        this._StopHalEreignisseWorkerThread = true;
                        // The worker checks the flag once per loop pass, so Join waits for the
                        // event handler that is running, or for at most one 30 ms sleep.
                        this._HalEreignisseWorkerThread.Join();
                    }
                    finally
                    {
                        // Reset in a finally so a later InitWorkers is allowed even if the join
                        // failed. Clearing the queue drops events that were queued but not yet
                        // handled.
                        this._HalEreignisseWorkerThread = null;

                        lock (HardwareAdapter._LockHalEreignisseQueue)
                        {
                            _HalEreignisseQueue.Clear();
                        }
                    }

                    _logger.LORVENIAInfo("HardwareAdapter.DeinitWorkers Adapter '{0}' gestoppt.", nameof(HardwareAdapter));
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal("HardwareAdapter.DeinitWorkers _workerThreadHwEreignisse", ex);
                }
            }
            finally
            {
                _logger.LORVENIATraceFormat($"Leave {this.GetType().Name}.{nameof(HardwareAdapter.DeinitWorkers)}");
            }
        }




        /// <summary>
        /// Sets _IgnoreEreignisse to true before registering, so events that arrive right after
        /// registration are dropped until Reset runs.
        /// </summary>
        protected virtual void InitEreignisCallback()
        {
            _logger.LORVENIATraceFormat("{0}.{1} Adapter '{2}' ...", nameof(HardwareAdapter), nameof(HardwareAdapter.InitEreignisCallback), this.GetType().Name);

            this._IgnoreEreignisse = true;
            this._HardwareHandleEreignisCallback = new CallbackHandleEreignis(this.AddHardwareEreignis);
            this._HardwareLibrary.SetCallBackFkt_HandleEreignis(this._HardwareHandleEreignisCallback);

            _logger.LORVENIATraceFormat("{0}.{1} Adapter '{2}' completed.", nameof(HardwareAdapter), nameof(HardwareAdapter.InitEreignisCallback), this.GetType().Name);
        }


        /// <summary>
        /// Events are ignored first, so anything the library still delivers while unregistering is
        /// discarded in EnqueueEreignis. Errors are logged and not rethrown, so DeinitWorkers
        /// always goes on to stop the thread.
        /// </summary>
        protected virtual void DeinitEreignisCallback()
        {
            _logger.LORVENIAInfo("HardwareAdapter.DeinitEreignisCallback Adapter '{0}' ...", this.GetType().Name);

            this._IgnoreEreignisse = true;

            try
            {
                try
                {
                    if (this._HardwareHandleEreignisCallback != null)
                    {
                        this._HardwareLibrary.UnSetCallBackFkt_HandleEreignis(this._HardwareHandleEreignisCallback);
                    }
                }
                finally
                {
                    // Cleared in a finally, even when unregistering threw, so a later
                    // InitEreignisCallback always creates a fresh delegate.
                    this._HardwareHandleEreignisCallback = null;
                }

                _logger.LORVENIAInfo("HardwareAdapter.DeinitEreignisCallback Adapter '{0}' completed", this.GetType().Name);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("HardwareAdapter.DeinitEreignisCallback UnSetCallBackFkt_HandleEreignis", ex);
            }
        }



        /// <summary>
        /// ProcessQueuedEreignisse
        /// </summary>
        protected void ProcessQueuedEreignisse()
        {
            // Polling consumer. It takes at most one event per pass under the shared lock and
            // sleeps 30 ms when the queue is empty, so an event waits up to about 30 ms before it
            // is handled.
            while (!this._StopHalEreignisseWorkerThread)
            {
                try
                {
                    EreignisBaseModel ereignisModel = null;

                    // Only the dequeue is done under the lock. The handler below runs outside it,
                    // so a slow subscriber never blocks callbacks that are enqueueing new events.
                    lock (_LockHalEreignisseQueue)
                    {
                        if (_HalEreignisseQueue.Count > 0)
                        {
                            ereignisModel = _HalEreignisseQueue.Dequeue();
                        }
                    }

                    if (ereignisModel == null)
                    {
                        Thread.Sleep(30);
                        continue;
                    }

                    // The return value is ignored; an unhandled event is not re-queued.
                    this.OnHandleEreignis(ereignisModel);
                }
                catch (Exception ex)
                {
                    // A failing handler is logged and the loop continues, so one bad event does
                    // not stop event delivery.
                    HardwareAdapter._logger.LORVENIAFatal("Ausnahmefehler", ex);
                }
            }
        }




        /// <summary>
        /// AddHardwareEreignis
        /// </summary>
        protected void AddHardwareEreignis(string jsonEreignis)
        {
            if (string.IsNullOrWhiteSpace(jsonEreignis))
            {
                throw new ArgumentNullException(nameof(jsonEreignis));
            }

            if (this._HardwareLibrary == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._HardwareLibrary)} not initialized");
            }

            // InitWorkers loads the settings before it registers this callback, so on the normal
            // start path this check passes.
            if (_TransponderEinstellungenModels == null)
            {
                throw new ArgumentNullException($"{nameof(HardwareAdapter._TransponderEinstellungenModels)} not initialized");
            }

            try
            {
                // The library parses the JSON into its own event model, and the factory then maps
                // it with the transponder settings and separator to the business event type.
                EventHalModel hwEreignis = this._HardwareLibrary.AddHardwareEreignis(jsonEreignis);

                EreignisBaseModel ereignisModel = _EreignisModelFactory.CreateEreignisModel(hwEreignis, _TransponderEinstellungenModels, this._AddressSeparator);
                // A null model means the factory produced no business event for this hardware
                // event, so the event is dropped quietly.
                if (ereignisModel == null)
                {
                    HardwareAdapter._logger.LORVENIATraceFormat("HardwareAdapter.AddHardwareEreignis ereignisModel null");
                    return;
                }

                this.EnqueueEreignis(ereignisModel);
            }
            catch (Exception ex)
            {
                HardwareAdapter._logger.LORVENIAFatal($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.AddHardwareEreignis)}", ex);
            }
        }




        /// <summary>
        /// Fügt das empfandene FingerprintBefehl in die Ereignisliste ein
        /// </summary>
        protected void AddFingerprintEreignis(string fingerprintJSONData)
        {
            if (string.IsNullOrWhiteSpace(fingerprintJSONData))
            {
                _logger.LORVENIAError("HardwareAdapter.AddFingerprintEreignis null or empty");
                return;
            }

            try
            {
                // Newtonsoft returns null for the JSON literal "null", which is why the null check
                // below is needed.
                FingerprintHalModel fingerprintHalModel = JsonConvert.DeserializeObject<FingerprintHalModel>(fingerprintJSONData);
                if (fingerprintHalModel == null)
                {
                    throw new ArgumentNullException($"{nameof(fingerprintHalModel)} null nach DeserializeObject");
                }

                // The raw JSON is kept on the model, so later cache matching can use the original
                // text and not a re-serialized copy.
                fingerprintHalModel.FingerprintJSON = fingerprintJSONData;

                // Ereignismodel anlegen ...
                EreignisIdentmediumModel ereignisModel = (EreignisIdentmediumModel)_EreignisModelFactory.CreateEreignisModel(fingerprintHalModel);

                this.EnqueueEreignis(ereignisModel);
            }
            catch (Exception ex)
            {
                HardwareAdapter._logger.LORVENIAFatal($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.AddFingerprintEreignis)}", ex);
            }
        }




        /// <summary>
        /// EnqueueEreignis kapselt die Queueaktion ein ...
        /// </summary>
        protected void EnqueueEreignis(EreignisBaseModel ereignisModel)
        {
            if (ereignisModel == null)
            {
                HardwareAdapter._logger.LORVENIAError("EreignisModel null");
                return;
            }

            // While ignoring, nothing reaches the events log either, so events from before Reset
            // leave no trace except this trace line.
            if (this._IgnoreEreignisse)
            {
                _logger.LORVENIATraceFormat("HardwareAdapter.EnqueueEreignis _IgnoreEreignisse={0} ignore EreignisTyp '{1}' Adresse '{2}'",
                                       this._IgnoreEreignisse.ToString(), ereignisModel.EreignisTyp, ereignisModel.Adresse);

                return;
            }

            try
            {
                // Input notifications (active or changed), Unknown and TransponderRemoved never
                // reach HandleEreignis subscribers; every other type is queued for the worker.
                if ((ereignisModel.EreignisTyp == EnumPortEreignisTyp.InputNotificationActive) ||
                    (ereignisModel.EreignisTyp == EnumPortEreignisTyp.InputNotificationChanged) ||
                    (ereignisModel.EreignisTyp == EnumPortEreignisTyp.Unknown) ||
                    (ereignisModel.EreignisTyp == EnumPortEreignisTyp.TransponderRemoved))
                {
                    _logger.LORVENIATraceFormat("HardwareAdapter.EnqueueEreignis ignore EreignisTyp '{0}' Adresse '{1}'", ereignisModel.EreignisTyp, ereignisModel.Adresse);
                }
                else
                {
                    lock (_LockHalEreignisseQueue)
                    {
                        this._HalEreignisseQueue.Enqueue(ereignisModel);
                    }
                }

                // Runs for both queued and filtered events, so the events log shows filtered
                // events as well.
                this.LogEreignis2File(ereignisModel);
            }
            catch (Exception ex)
            {
                HardwareAdapter._logger.LORVENIAFatal($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.EnqueueEreignis)}", ex);
            }
        }


        /// <summary>
        /// Writes one tab-separated line per event to the events logger, and only when that logger
        /// has Info enabled. The input column depends on the exact runtime type, because a
        /// GetType() comparison does not match subclasses. An identmedium event logs its masked
        /// value, a key event logs "type:value", and a plain EreignisModel logs its InputData. Any
        /// other type logs an empty input column.
        /// </summary>
        private void LogEreignis2File(Interfaces.HardwareLayer.Interfaces.Models.EreignisBaseModel ereignisModel)
        {
            if (ereignisModel == null)
            {
                return;
            }

            if ((_loggerEreignisse != null) && _loggerEreignisse.IsInfoEnabled)
            {
                string inputData = String.Empty;
                string logMessage;

                if (ereignisModel.GetType() == typeof(EreignisIdentmediumModel))
                {
                    inputData = ((EreignisIdentmediumModel)ereignisModel).IdentMediumMasked;
                }
                else if (ereignisModel.GetType() == typeof(EreignisTasteModel))
                {
                    EreignisTasteModel taste = (EreignisTasteModel)ereignisModel;
                    inputData = $"{taste.TastenTyp}:{taste.TastenValue}";
                }
                else if (ereignisModel.GetType() == typeof(EreignisModel))
                {
                    inputData = ((EreignisModel)ereignisModel).InputData;
                }

                // Negative widths left-align and pad each column (19, 8, 4, 4, 50, 20 characters),
                // and longer values are not cut. For example, Adresse "1.3" with PortNr 2 becomes
                // "1.3.2" padded to 8 characters, and the event type is written as its integer
                // value.
                logMessage = String.Format("{0,-19}\t{1,-8}\t{2,-4}\t{3,-4}\t{4,-50}\t{5,-20}\t",
                    ereignisModel.EreignisZeit.ToString("yyyy-MM-dd HH:mm:ss"),
                    ereignisModel.Adresse + _AddressSeparator + ereignisModel.PortNr.ToString(),
                    ((int)ereignisModel.EreignisTyp).ToString(),
                    ereignisModel.EreignisSubTyp.ToString(),
                    inputData,
                    ereignisModel.Beschreibung
                    );

                _loggerEreignisse.Info(logMessage);
            }
        }




        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="FormatException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        /// <exception cref="InvalidCastException"></exception>
        protected bool ParseBusDevice485Address(string busDeviceAddress, out int busNumber, out int deviceAddress)
        {
            if (string.IsNullOrWhiteSpace(busDeviceAddress))
            {
                throw new ArgumentNullException(nameof(busDeviceAddress));
            }

            // StringSplitOptions.None keeps empty parts, so "1." yields ["1", ""] and fails below
            // on the empty device part rather than on the part count.
            string[] addressPart = busDeviceAddress.Split(this._AddressSeparator, StringSplitOptions.None);

            if (addressPart == null || addressPart.Length <= 1)
            {
                throw new FormatException("Fehler RS485-Adresse. Adresse unvollstaendig: '" + busDeviceAddress + "'");
            }

            if (!int.TryParse(addressPart[0], out int busNo))
            {
                throw new InvalidCastException("Fehler RS485-Adresse. Busnummer ist kein numerischer Wert: '" + addressPart[0] + "'");
            }
            else
            {
                // The bus number has only a lower bound of zero; no upper limit is checked.
                if (busNo < 0)
                {
                    throw new ArgumentOutOfRangeException($"Fehler RS485-Adresse. Busnummer ungueltig: '{busNo}'");
                }
            }

            if (!int.TryParse(addressPart[1], out int deviceNo))
            {
                throw new InvalidCastException("Fehler RS485-Adresse. Deviceadresse ist kein numerischer Wert: '" + addressPart[1] + "'");
            }
            else
            {
                // Device addresses are limited to 0–15, that is 16 devices per bus.
                if (deviceNo < 0 || deviceNo > 15)
                {
                    throw new ArgumentOutOfRangeException($"Fehler RS485-Adresse. Deviceadresse ungueltig: '{deviceNo}'");
                }
            }

            busNumber = busNo;
            deviceAddress = deviceNo;

            return true;
        }



        /// <summary>
        /// GetReaderProtocolType
        /// </summary>
        protected ReaderProtocolHalTypeEnum GetReaderProtocolType(string readerType)
        {
            if (string.IsNullOrWhiteSpace(readerType))
            {
                return ReaderProtocolHalTypeEnum.Default;
            }

            if (Enum.TryParse(readerType, true, out ReaderProtocolHalTypeEnum readerProtocolType))
            {
                return readerProtocolType;
            }
            else
            {
                // Fallback ...
                return ReaderProtocolHalTypeEnum.Default;
            }
        }




        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public bool SetHardwareDeviceParameter(HardwareDeviceParameterModel hardwareDeviceParameterModel)
        {
            const int SYSTEMKEY_LENGTH = 12;

            if (hardwareDeviceParameterModel == null)
            {
                throw new ArgumentNullException(nameof(hardwareDeviceParameterModel));
            }

            if (string.IsNullOrWhiteSpace(hardwareDeviceParameterModel.DeviceAddress))
            {
                throw new ArgumentNullException(nameof(hardwareDeviceParameterModel.DeviceAddress));
            }

            // An empty Parameters array is rejected with ArgumentNullException.
            if (hardwareDeviceParameterModel.Parameters?.Length == 0)
            {
                throw new ArgumentNullException(nameof(hardwareDeviceParameterModel.Parameters));
            }

            // Systemkey = 0 bis 255, 12 Stellen, '0' => Systemkey 0 wird angenommen.
            if (string.IsNullOrWhiteSpace(hardwareDeviceParameterModel.SystemKey))
            {
                // A blank key becomes twelve '0' characters. This writes into the caller's model,
                // so the caller sees the filled-in key afterwards.
                hardwareDeviceParameterModel.SystemKey = string.Empty.PadLeft(SYSTEMKEY_LENGTH, '0');
            }
            else
            {
                // Only the length of the key is checked; its characters are passed on without
                // checks.
                if (hardwareDeviceParameterModel.SystemKey.Length != SYSTEMKEY_LENGTH)
                {
                    throw new ArgumentException($"{nameof(hardwareDeviceParameterModel.SystemKey)} length must be {SYSTEMKEY_LENGTH}");
                }
            }

            try
            {
                HardwareAdapter._logger.LORVENIADebug("HardwareAdapter.SetHardwareDeviceParameter. Device '{0}' ...", hardwareDeviceParameterModel.DeviceAddress);

                DeviceParameterHalModel deviceParameterHalModel = this.CreateDeviceParameterHalModel(hardwareDeviceParameterModel);

                // Because this goes through SetKonfiguration, the fingerprint library also
                // receives the device parameter model when a sensor is connected.
                bool result = this.SetKonfiguration<DeviceParameterHalModel>(KonfigurationTypeEnum.DeviceParameter, deviceParameterHalModel);

                try
                {
                    // The value is fixed before the finally block runs, so the success or failure
                    // log is written after the result is known and does not change what is
                    // returned.
                    return result;
                }
                finally
                {
                    if (result)
                    {
                        _logger.LORVENIAInfo("HardwareAdapter.SetHardwareDeviceParameter. Device '{0}' succeeded.", hardwareDeviceParameterModel.DeviceAddress);
                    }
                    else
                    {
                        _logger.LORVENIAError("HardwareAdapter.SetHardwareDeviceParameter. Device '{0}' failed", null, hardwareDeviceParameterModel.DeviceAddress);
                    }
                }
            }
            catch (Exception ex)
            {
                HardwareAdapter._logger.LORVENIAFatal($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.SetHardwareDeviceParameter)} Device '{hardwareDeviceParameterModel.DeviceAddress}'", ex);
            }

            return false;
        }




        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="IndexOutOfRangeException"></exception>
        /// <exception cref="FormatException"></exception>
        /// <exception cref="OverflowException"></exception>
        private DeviceParameterHalModel CreateDeviceParameterHalModel(Interfaces.BusinessLayer.Interfaces.Models.HardwareDeviceParameterModel hardwareDeviceParameterModel)
        {
            // DeviceAddress ist die RS485-Adresse: 'BusAddress' + _AddressSeparator + 'DeviceAddress'
            // und zur Sicherheit mit dem Praefix behaftet ('ARD1')
            // return '1.3'
            string[] addressParts = hardwareDeviceParameterModel.DeviceAddress.Split(_AddressSeparator, StringSplitOptions.RemoveEmptyEntries);
            if (addressParts == null)
            {
                throw new ArgumentNullException("addressParts");
            }

            if (addressParts.Length < 2)
            {
                throw new IndexOutOfRangeException("addressParts");
            }

            // The prefix check ignores case, while Replace compares ordinally. For a bus part
            // written as the prefix followed by "1", the result is "1".
            if (addressParts[0].StartsWith(AddressPrefix, StringComparison.OrdinalIgnoreCase))
            {
                addressParts[0] = addressParts[0].Replace(AddressPrefix, string.Empty);
            }

            // int.Parse throws FormatException for text that is left over, for example an unknown
            // prefix, and OverflowException for values outside the int range.
            // SetHardwareDeviceParameter catches both and returns false.
            return new DeviceParameterHalModel()
            {
                BusAddress      = int.Parse(addressParts[0]),
                DeviceAddress   = int.Parse(addressParts[1]),
                SystemKey       = hardwareDeviceParameterModel.SystemKey,
                Parameters      = hardwareDeviceParameterModel.Parameters,
            };
        }





        /// <summary>
        /// Debug-Ausgabe der Accesspoints
        /// </summary>
        /// <param name="accesspointModels">Accesspoint-Models. NULL = gebe gar nichts aus</param>
        private void LogDebugScanWlan(WirelessLanAccesspointInformationModel[] accesspointModels)
        {
            // Writes one trace line per access point, sorted by SSID, and only when the Trace
            // level is enabled.
            if (accesspointModels == null || accesspointModels.Length == 0)
            {
                return;
            }

            if (HardwareAdapter._logger.Logger.IsEnabledFor(Level.Trace))
            {
                foreach (var accesspoint in accesspointModels.OrderBy(ap => ap.SSID))
                {
                    HardwareAdapter._logger.LORVENIATraceFormat($"SSID='{accesspoint.SSID}'; " +
                                                           $"MAC='{accesspoint.MAC}'; " +
                                                           $"AuthenticationMode={accesspoint.AuthenticationMode}; " +
                                                           $"Frequency={accesspoint.Frequency}; " +
                                                           $"Quality={accesspoint.QualityPercent}; " +
                                                           $"Signal={accesspoint.Signal}");
                }
            }
        }



        /// <summary>
        /// Converts the byte arrays of a DESFire card model into hex strings for the hardware
        /// library and takes the device address from the parameter, not from the card model.
        /// </summary>
        protected MifareDesfireCardDataHalModel MapMifareDesfireCardDataToMifareDesfireCardDataHalModel(int deviceAddress, RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models.MifareDesfireCardDataModel mifareDesfireCardDataModel)
        {
            // ReadCardDataLen is the length of the hex string built from CardData, not the byte
            // count of the CardData array; CardData is converted a second time to get it.
            MifareDesfireCardDataHalModel result = new MifareDesfireCardDataHalModel()
            {
                DeviceAddress = deviceAddress,
                CardSerialNumber = RENBETIX.Extensions.DORDALIX.UuZ.Helper.ByteHelper.ConvertByteArrayToHexString(mifareDesfireCardDataModel.CardSerialNumber),
                AppId = RENBETIX.Extensions.DORDALIX.UuZ.Helper.ByteHelper.ConvertByteArrayToHexString(mifareDesfireCardDataModel.AppId),
                AesKey = RENBETIX.Extensions.DORDALIX.UuZ.Helper.ByteHelper.ConvertByteArrayToHexString(mifareDesfireCardDataModel.AesKey),
                FileId = mifareDesfireCardDataModel.FileId,
                Access = Convert.ToBoolean(mifareDesfireCardDataModel.Access),
                StartOffset = mifareDesfireCardDataModel.StartOffset,
                CardData = RENBETIX.Extensions.DORDALIX.UuZ.Helper.ByteHelper.ConvertByteArrayToHexString(mifareDesfireCardDataModel.CardData),
                ReadCardDataLen = RENBETIX.Extensions.DORDALIX.UuZ.Helper.ByteHelper.ConvertByteArrayToHexString(mifareDesfireCardDataModel.CardData).Length
            };

            // The trace output is wrapped in its own try, so a logging error never keeps the
            // mapped model from being returned.
            if (HardwareAdapter._logger.Logger.IsEnabledFor(Level.Trace))
            {
                try
                {
                    HardwareAdapter._logger.LORVENIATraceFormat("s_UnZ_CardData.DeviceAddress: {0}", result.DeviceAddress);
                    HardwareAdapter._logger.LORVENIATraceFormat("s_UnZ_CardData.CardSerNum: {0}", result.CardSerialNumber);
                    HardwareAdapter._logger.LORVENIATraceFormat("s_UnZ_CardData.CardSerNum.Length: {0}", result.CardSerialNumber?.Length);
                    HardwareAdapter._logger.LORVENIATraceFormat("s_UnZ_CardData.Access: {0}", result.Access);
                    HardwareAdapter._logger.LORVENIATraceFormat("s_UnZ_CardData.Startoffset: {0}", result.StartOffset);
                    HardwareAdapter._logger.LORVENIATraceFormat("s_UnZ_CardData.iNumDataLen: {0}", result.ReadCardDataLen);
                }
                catch (Exception ex)
                {
                    HardwareAdapter._logger.LORVENIAFatal($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.MapMifareDesfireCardDataToMifareDesfireCardDataHalModel)}", ex);
                }
            }

            return result;
        }


        #region Fingerprintsensor


        /// <summary>
        /// Does nothing when no sensor is connected, so callers can clear the cache without
        /// checking first.
        /// </summary>
        protected void FingerprintClearCache()
        {
            _logger.LORVENIATraceFormat($"Enter {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintClearCache)}");

            try
            {
                if (!this.FingerprintIsSensorConnected())
                {
                    return;
                }

                _FingerprintLibrary.ClearFingerprintCache();
            }
            finally
            {
                _logger.LORVENIATraceFormat($"Leave {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintClearCache)}");
            }
        }



        /// <returns>true = added, false = otherwise</returns>
        protected bool FingerprintAddToCache(string personToken, string fingerprintJSON)
        {
            _logger.LORVENIATraceFormat($"Enter {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintAddToCache)} personToken '{personToken}'");

            if (string.IsNullOrWhiteSpace(personToken))
            {
                throw new ArgumentNullException(nameof(personToken));
            }

            if (string.IsNullOrWhiteSpace(fingerprintJSON))
            {
                throw new ArgumentNullException(nameof(fingerprintJSON));
            }

            if (!this.FingerprintIsSensorConnected())
            {
                throw new InvalidOperationException("Fingerabdruck-Sensor nicht verbunden");
            }

            try
            {
                return _FingerprintLibrary.AddFingerprintToCache(personToken, fingerprintJSON) == ReturnCodesHalTypeEnum.Success;
            }
            finally
            {
                _logger.LORVENIATraceFormat($"Leave {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintAddToCache)} personToken '{personToken}'");
            }
        }



        /// <param name="fingerprintJSON"></param>
        /// <returns>
        /// TokenId des im Cache gefundenen Fingerabdrucks,
        /// null oder leer = Fingerabdruck ist nicht im Cache vorhanden
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        public string FingerprintMatchCache1ToN(string fingerprintJSON)
        {
            _logger.LORVENIATraceFormat($"Enter {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintMatchCache1ToN)} fingerprintJSON '{fingerprintJSON}' ...");

            if (string.IsNullOrWhiteSpace(fingerprintJSON))
            {
                throw new ArgumentNullException(nameof(fingerprintJSON));
            }

            try
            {
                if (!this.FingerprintIsSensorConnected())
                {
                    return null;
                }

                string tokenId = this._FingerprintLibrary.CacheMatch1ToN(fingerprintJSON);
                if (string.IsNullOrWhiteSpace(tokenId))
                {
                    _logger.LORVENIADebug($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.FingerprintMatchCache1ToN)} not found");
                }
                else
                {
                    _logger.LORVENIADebug("HardwareAdapter.FingerprintMatchCache1ToN TemplateId '{0}' found. fingerprintJSON '{1}'", tokenId, fingerprintJSON);
                }

                return tokenId;
            }
            finally
            {
                _logger.LORVENIATraceFormat($"Leave {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintMatchCache1ToN)} fingerprintJSON '{fingerprintJSON}'");
            }
        }




        /// <summary>
        /// Gate for every fingerprint operation. A library that was never started, or has been
        /// stopped, counts as not connected without asking the sensor.
        /// </summary>
        public bool FingerprintIsSensorConnected()
        {
            _logger.LORVENIATraceFormat($"Enter {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintIsSensorConnected)} ...");

            bool isConnected = false;

            try
            {
                if (this._FingerprintLibrary == null)
                {
                    return false;
                }

                isConnected = this._FingerprintLibrary.IsFingerprintSensorConnected();
                return isConnected;
            }
            finally
            {
                _logger.LORVENIATraceFormat($"Leave {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintIsSensorConnected)} isConnected '{isConnected}'");
            }
        }





        /// <summary>
        /// The name is always the fingerprint library's type name. The version stays "unknown" when
        /// the sensor is not connected or the library reports a blank version.
        /// </summary>
        public virtual HardwareAdapterLibVersionModel FingerprintGetLibVersion()
        {
            _logger.LORVENIATraceFormat($"Enter {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintGetLibVersion)} ...");

            try
            {
                HardwareAdapterLibVersionModel result = new HardwareAdapterLibVersionModel()
                {
                    Name = typeof(FingerprintLibrary).Name,
                    Version = "unknown"
                };

                if (!this.FingerprintIsSensorConnected())
                {
                    return result;
                }

                string libVersion = this._FingerprintLibrary.GetLibraryVersion();
                if (!string.IsNullOrWhiteSpace(libVersion))
                {
                    result.Version = libVersion;
                }

                _logger.LORVENIADebug("HardwareAdapter.FingerprintGetLibVersion Version= '{0}'", result.Version);

                return result;
            }
            finally
            {
                _logger.LORVENIATraceFormat($"Leave {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintGetLibVersion)}");
            }
        }


        /// <summary>
        /// Starts the sensor library only when the system configuration names a sensor type. A
        /// library start failure is logged and swallowed, so the adapter keeps running without
        /// fingerprint support. Only a failed configuration after a successful start stops the
        /// sensor again and throws, and StartModules answers that by stopping all modules.
        /// </summary>
        private void FingerprintStartModule(ModuleConfigurationHalModel moduleConfigurationHalModel)
        {
            _logger.LORVENIATraceFormat($"Enter {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintStartModule)} ...");

            if (this._SystemconfigGetHandler == null)
            {
                throw new ArgumentNullException(nameof(_SystemconfigGetHandler));
            }

            try
            {
                // Prüfe ob Sensortyp ungleich 0 ist
                if (this._SystemconfigGetHandler.Get().FingerprintSensorType == EnumFingerprintSensorType.None)
                {
                    _logger.LORVENIAInfo("Fingerabdrucksensor-Hardware nicht unterstützt");
                    return;
                }

                bool isSensorStarted = false;

                lock (HardwareAdapter._LockFingerprintStartStop)
                {
                    // Already running means this instance still has a started library, which is
                    // the case when StopModules was skipped.
                    if (this._FingerprintLibrary != null)
                    {
                        throw new InvalidOperationException("FingerprintModule already running");
                    }

                    _logger.LORVENIADebug("HardwareAdapter.FingerprintStartModule start ...");

                    FingerprintLibrary fingerprintLibrary = new FingerprintLibrary();

                    // Event-Callback setzen
                    fingerprintLibrary.SetFingerReadedCallback(AddFingerprintEreignis);

                    ReturnCodesHalTypeEnum returnCodes = fingerprintLibrary.Start(_FingerprintSerialPort);
                    if (returnCodes == ReturnCodesHalTypeEnum.Success)
                    {
                        // The field is assigned only on success, so FingerprintIsSensorConnected
                        // cannot see a library that failed to start.
                        this._FingerprintLibrary = fingerprintLibrary;

                        isSensorStarted = true;

                        _logger.LORVENIADebug("HardwareAdapter.FingerprintStartModule started successful");

                        // Called inside the lock after the field is set, so the version query
                        // already sees a connected library.
                        HardwareAdapterLibVersionModel libVersion = this.FingerprintGetLibVersion();

                        HardwareAdapter._logger.LORVENIAInfo("Fingerabdrucksensor wurde gestartet. LibVersion '{0}'", libVersion.Version);
                    }
                    else
                    {
                        this._FingerprintLibrary = null;
                        HardwareAdapter._logger.LORVENIAError("Fehler beim Starten des Fingerabdrucksensors. ReturnCode '{0}'", null, returnCodes.ToString());
                    }
                }

                // SetKonfiguration muss außerhalb des Locks aufgerufen werden, 
                // ansonsten frieren wir ein ...
                if (isSensorStarted)
                {
                    // The whole module configuration is handed to the sensor library, which picks
                    // what applies to it.
                    bool rcc = this.FingerprintSetKonfiguration(moduleConfigurationHalModel);
                    if (!rcc)
                    {
                        FingerprintStopModule();
                        throw new Exception("HardwareAdapter.FingerprintStartModule Error FingerprintSetKonfiguration on start");
                    }
                }
            }
            finally
            {
                _logger.LORVENIATraceFormat($"Leave {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintStartModule)}");
            }
        }



        /// <summary>
        /// Stops the sensor library and removes its reading callback under the shared lock. Errors
        /// are logged and not rethrown, and the field becomes null in every case, so StopModules
        /// can go on to stop the bus modules.
        /// </summary>
        private void FingerprintStopModule()
        {
            _logger.LORVENIATraceFormat($"Enter {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintStopModule)} ...");
            try
            {
                lock (HardwareAdapter._LockFingerprintStartStop)
                {
                    if (this._FingerprintLibrary == null)
                    {
                        _logger.LORVENIADebug("HardwareAdapter.FingerprintStopModule Adapter '{0}' _FingerprintLibrary not initialized", this.GetType().Name);

                        return;
                    }

                    try
                    {
                        // Rufe Stop von Library auf
                        try
                        {
                            _logger.LORVENIADebug("HardwareAdapter.FingerprintStopModule Adapter '{0}' _FingerprintLibrary close connection ...", this.GetType().Name);

                            // The library is stopped before the callback is removed, so readings
                            // that arrive while it shuts down still go through
                            // AddFingerprintEreignis and are filtered there.
                            this._FingerprintLibrary.Stop();
                            // Event-Callback unsetzen
                            this._FingerprintLibrary.UnsetFingerReadedCallback();

                            _logger.LORVENIADebug("HardwareAdapter.FingerprintStopModule Adapter '{0}' _FingerprintLibrary connection closed", this.GetType().Name);
                        }
                        finally
                        {
                            this._FingerprintLibrary = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LORVENIAFatal($"{nameof(HardwareAdapter)}.{nameof(HardwareAdapter.FingerprintStopModule)}", ex);
                    }
                }
            }
            finally
            {
                _logger.LORVENIATraceFormat($"Leave {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintStopModule)}");
            }
        }




        /// <summary>
        /// Switches the sensor on or off through the library. Without a connected sensor the call
        /// only logs and returns, so callers do not need to check for a sensor first.
        /// </summary>
        public void FingerprintSetSensorEnable(bool enable)
        {
            _logger.LORVENIATraceFormat($"Enter {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintSetSensorEnable)} ...");
            try
            {
                if (!this.FingerprintIsSensorConnected())
                {
                    _logger.LORVENIADebug("HardwareAdapter.FingerprintSetSensorEnable Fingerprint-Sensor nicht verbunden");
                    return;
                }

                this._FingerprintLibrary.SetSensorEnable(enable);

                _logger.LORVENIADebug("HardwareAdapter.FingerprintSetSensorEnable Fingerprint-Sensor set to '{0}'", enable.ToString());
            }
            finally
            {
                _logger.LORVENIATraceFormat($"Leave {this.GetType().Name}.{nameof(HardwareAdapter.FingerprintSetSensorEnable)}");
            }
        }

        #endregion

    }
}
