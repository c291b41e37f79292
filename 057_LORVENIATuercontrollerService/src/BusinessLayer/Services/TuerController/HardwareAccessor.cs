/*
 * Wraps one hardware definition. It creates the hardware adapter by reflection from HAL_Type,
 * passing three services to its constructor, and then either initialises it with the collected
 * devices or starts a scan of all devices. Events the adapter raises are stamped with the hardware
 * name and queued on the main door controller service, while actions and resets flow the other way
 * into the adapter. Both init modes share one setup path that rejects a second initialisation, and
 * both Deinit variants share one teardown, so at most one adapter is held at a time.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface;
using IHardwareAdapter = LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface.IHardwareAdapter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController
{
    public class HardwareAccessor
    {
        private HardwareDefinition _hardware;
        /// <summary>
        /// Starts empty. Callers fill it through Geraete before Init, which hands the adapter an
        /// array copy.
        /// </summary>
        private List<HardwareGeraeteModel> _geraete;
        private IHardwareAdapter _hardwareAdapter;
        private ITuercontrollerMainService _tuerControllerService;
        private ITransponderEinstellungenService _transponderEinstellungenService;
        private readonly IEreignisModelFactory _EreignisModelFactory;
        private readonly ISystemconfigGetHandler _SystemconfigGetHandler;

        public HardwareAccessor(ITuercontrollerMainService service, HardwareDefinition hardware, ITransponderEinstellungenService transponderEinstellungenService, IEreignisModelFactory ereignisModelFactory,  ISystemconfigGetHandler systemconfigGetHandler)
            
        {
            _tuerControllerService = service ?? throw new ArgumentNullException(nameof(service));
            _transponderEinstellungenService = transponderEinstellungenService ?? throw new ArgumentNullException(nameof(transponderEinstellungenService));
            _hardware = hardware ?? throw new ArgumentNullException(nameof(hardware));
            _EreignisModelFactory = ereignisModelFactory ?? throw new ArgumentNullException(nameof(ereignisModelFactory));
            _SystemconfigGetHandler = systemconfigGetHandler ?? throw new ArgumentNullException(nameof(systemconfigGetHandler));
            _geraete = new List<HardwareGeraeteModel>();
        }

        public HardwareDefinition Hardware
        {
            get { return _hardware; }
        }
        /// <summary>
        /// Returns the live list, so devices added here after Init are not seen by the adapter.
        /// </summary>
        public List<HardwareGeraeteModel> Geraete
        {
            get { return _geraete; }
        }
        
        
        /// <summary>
        /// Null before Init or InitHardwareScan completes and after Deinit.
        /// </summary>
        public IHardwareAdapter HardwareAdapter
        {
            get { return _hardwareAdapter; }
        }
        
        public void Init()
        {
            var hardwareAdapter = this.InitInteral();
            // ToArray takes a snapshot of the device list at this moment.
            hardwareAdapter.Init(_geraete.ToArray());
            // Stored only after the adapter's Init returns, so an exception there leaves this
            // accessor without an adapter.
            _hardwareAdapter = hardwareAdapter;
        }

        /// <summary>
        /// Shared setup for both init modes: it checks the state, creates the adapter and
        /// subscribes to its events, but leaves storing it to the caller.
        /// </summary>
        private IHardwareAdapter InitInteral()
        {
            if (_hardwareAdapter != null)
                throw new InvalidOperationException("hardware adapter already initialized");

            // With throwOnError, an unknown HAL_Type fails here with an exception instead of
            // returning null.
            var typeHardwareAdapter = Type.GetType(_hardware.HAL_Type, throwOnError: true)!;
            var hardwareAdapter = this.CreateHardwareAdapter(typeHardwareAdapter);
            
            // Subscribed before the adapter is initialised, so events raised during Init or the
            // scan are already forwarded.
            hardwareAdapter.HandleEreignis += this.HardwareAdapter_HandleEreignis;
            
            return hardwareAdapter;
        }

        public void Deinit()
        {
            this.DeinitInternal();
        }
        
        private void DeinitInternal()
        {
            // Calling Deinit when not initialised, or twice in a row, does nothing.
            if (_hardwareAdapter == null)
                return;
            try
            {
                _hardwareAdapter.Deinit();
            }
            finally
            {
                // Runs in finally, so even when the adapter's Deinit throws, the handler is
                // removed and the field cleared; a new Init is then possible and the exception
                // still propagates.
                _hardwareAdapter.HandleEreignis -= this.HardwareAdapter_HandleEreignis;
                _hardwareAdapter = null;
            }
        }


        public void InitHardwareScan()
        {
            var hardwareAdapter = this.InitInteral();
            // Scan mode initialises the adapter without the device list.
            hardwareAdapter.InitScanAllDevice();
            _hardwareAdapter = hardwareAdapter;
        }

        public void DeinitHardwareScan()
        {
            this.DeinitInternal();
        }

        public void ProcessAktion(AktionModel[] aktionModels)
        {
            // Actions arriving before initialisation or after Deinit are discarded without notice.
            if (this.HardwareAdapter == null)
                return;
            this.HardwareAdapter.ExecuteAktionen(aktionModels);
        }

        public void Reset()
        {
            // Likewise does nothing when no adapter exists.
            this.HardwareAdapter?.Reset();
        }

        private IHardwareAdapter CreateHardwareAdapter(Type typeHardwareAdapter)
        {
            if (typeHardwareAdapter == null)
                throw new ArgumentNullException(nameof(typeHardwareAdapter));

            // The adapter type needs a public constructor taking these three services in this
            // order; otherwise Activator throws MissingMethodException.
            return (IHardwareAdapter) Activator.CreateInstance(typeHardwareAdapter, _transponderEinstellungenService, _EreignisModelFactory, _SystemconfigGetHandler)!;
        }

        /// <summary>
        /// Static variant that takes the services as arguments and checks each one for null; it
        /// attaches no event handler and calls no Init on the new adapter.
        /// </summary>
        public static IHardwareAdapter CreateHardwareAdapter(Type typeHardwareAdapter, ITransponderEinstellungenService transponderEinstellungenService, IEreignisModelFactory ereignisModelFactory, ISystemconfigGetHandler systemconfigGetHandler  )
        {
            if (typeHardwareAdapter == null)
                throw new ArgumentNullException(nameof(typeHardwareAdapter));
            if (transponderEinstellungenService == null)
                throw new ArgumentNullException(nameof(transponderEinstellungenService));
            if (ereignisModelFactory == null)
                throw new ArgumentNullException(nameof(ereignisModelFactory));
            if(systemconfigGetHandler == null)
                throw new ArgumentNullException   ( nameof(systemconfigGetHandler));


            return (IHardwareAdapter) Activator.CreateInstance(typeHardwareAdapter, transponderEinstellungenService, ereignisModelFactory, systemconfigGetHandler)!;
        }


        private bool HardwareAdapter_HandleEreignis(EreignisBaseModel arg)
        {
            // Returns false, so the event is not queued, when no main service is set.
            if (_tuerControllerService == null)
                return false;
            // Overwrites the event's HardwareTyp with this definition's Name before queuing, so
            // the main service can tell which hardware produced it.
            arg.HardwareTyp = _hardware.Name;
            _tuerControllerService.EnqueueEreignis(arg);
            return true;
        }
    }
}
