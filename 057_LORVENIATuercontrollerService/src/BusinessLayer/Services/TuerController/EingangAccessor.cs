/*
 * Wraps one configured entrance. It builds the entrance adapter by reflection from the
 * definition's BL_Type, hands it the models and services given to the constructor, and passes
 * incoming events on to it. Requests the adapter raises are forwarded to the main door controller
 * service: port action set switches carry this accessor along, and actions pass through unchanged.
 * ProcessEreignis only has an effect after Init; Deinit releases the adapter and allows a later
 * Init.
 */
using System;
using System.Reflection;

using log4net;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;

using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;
using LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController
{
    public class EingangAccessor
    {

        /// <summary>
        /// Port action models of this entrance, handed unchanged to the adapter in Init.
        /// </summary>
        public EingangPortAktionModel[] EingangPortAktionModels { get; private set; }

        public PortaktionsetDefinition[] EingangPortAktionSetDefs { get; private set; }

        public EingangModel EingangModel { get; private set; }

        public EingangDefinition EingangDefModel { get; private set; }

       

        /// <summary>
        /// Null until Init succeeds and again after Deinit. This field alone marks the initialised
        /// state that Init, Deinit and ProcessEreignis check.
        /// </summary>
        private IEingangAdapter _eingangAdapter;

        private readonly ITuercontrollerMainService _tuerControllerService;

        private readonly ITCEventAddHandler _TCEventAddHandler;
        private readonly IGeraeteService        _GeraeteService;
        private readonly IDordalixMifareDesfireService _DordalixMifareDesfireService;


        // ##################################################################
        public EingangAccessor(
                                             ITuercontrollerMainService service,
                                             EingangModel eingangModel,
                                             EingangDefinition eingangDefinition,
                                             PortaktionsetDefinition[] portaktionsetDefinitions,
                                             EingangPortAktionModel[] eingangPortAktionModels,
                                             ITCEventAddHandler      tcEventAddHandler,
                                             IGeraeteService       geraeteService,
                                             IDordalixMifareDesfireService dordalixMifareDesfireService)
        {
            // Null-Checks
            _tuerControllerService       = service               ?? throw new ArgumentNullException(nameof(service));
            // Every argument is required, so all public model properties are non-null after
            // construction; only the adapter field starts out null.
            EingangModel                 = eingangModel          ?? throw new ArgumentNullException(nameof(eingangModel));
            EingangDefModel              = eingangDefinition     ?? throw new ArgumentNullException(nameof(eingangDefinition));
            EingangPortAktionSetDefs     = portaktionsetDefinitions ?? throw new ArgumentNullException(nameof(portaktionsetDefinitions));
            EingangPortAktionModels      = eingangPortAktionModels ?? throw new ArgumentNullException(nameof(eingangPortAktionModels));
            _TCEventAddHandler           = tcEventAddHandler      ?? throw new ArgumentNullException(nameof(tcEventAddHandler));
            _GeraeteService              = geraeteService         ?? throw new ArgumentNullException(nameof(geraeteService));
            _DordalixMifareDesfireService     = dordalixMifareDesfireService ?? throw new ArgumentNullException(nameof(dordalixMifareDesfireService));
        }

        public void Init()
        {
            // A second Init without Deinit would create a second adapter with its own event
            // subscriptions, so it is rejected.
            if (_eingangAdapter != null)
                throw new InvalidOperationException("eingang adapter already initialized");

            // With throwOnError, an unloadable BL_Type throws here instead of returning null.
            // CreateInstance then needs a public parameterless constructor, and the cast fails if
            // the type does not implement IEingangAdapter.
            var eingangAdapter = (IEingangAdapter)Activator.CreateInstance(Type.GetType(EingangDefModel.BL_Type, throwOnError: true)!);

            // Handlers are attached before the adapter's Init, so requests it raises while
            // initialising already reach the main service.
            eingangAdapter.SendPortActionSet += this.EingangAdapter_SendPortActionSet;
            eingangAdapter.SendAction        += this.EingangAdapter_SendAction;

            // The adapter receives the main service's BerechtigungsService, not the main service
            // itself.
            eingangAdapter.Init(this.EingangDefModel, this.EingangModel, this.EingangPortAktionModels, 
                                   _tuerControllerService.BerechtigungsService,
                                   _TCEventAddHandler,
                                   _GeraeteService,
                                   _DordalixMifareDesfireService);
            // Stored only after the adapter's Init returns, so if that Init throws, this accessor
            // stays uninitialised.
            _eingangAdapter = eingangAdapter;
        }

        public void Deinit()
        {
            // Calling Deinit when not initialised, or twice in a row, does nothing.
            if (_eingangAdapter == null)
                return;
            try
            {
                _eingangAdapter.Deinit();
            }
            finally
            {
                // These steps run in finally, so even when the adapter's Deinit throws, its events
                // stop reaching the main service and Init may be called again; the exception still
                // propagates.
                _eingangAdapter.SendPortActionSet -= this.EingangAdapter_SendPortActionSet;
                _eingangAdapter.SendAction        -= this.EingangAdapter_SendAction;
                _eingangAdapter = null;
            }
        }

        /// <summary>
        /// Verarbeitung eines Ereignis
        /// </summary>
        /// <param name="ereignisModel"></param>
        /// <param name="portAktion">Eingang auslösendes Ereignis eventuell über Adapter-Modul</param>
        public void ProcessEreignis(EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet, EingangPortAktionModel? portAktion = null)
        {
            // Without an adapter the event is only traced with its type, time and address, and
            // then dropped.
            if (_eingangAdapter == null)
            {   // Eingang hat keinen Adapter 
                _logger.LORVENIATraceFormat("EingangAccessor.ProcessEreignis EingangAdapter null {0} {1} {2}", ereignisModel.EreignisTyp, ereignisModel.EreignisZeit, ereignisModel.Adresse);
                return;
            }
            _eingangAdapter.ProcessEreignis(ereignisModel, hardwareGeraet, portAktion);
        }


        private void EingangAdapter_SendPortActionSet(EnumPortAktionSet portAktionSetNr, bool portAktionenNegieren)
        {
            // Passes this accessor along so the main service knows which entrance asked for the
            // port action set; the negate flag is handed through as is.
            _tuerControllerService.EnqueuePortAktionSet(this, portAktionSetNr, portAktionenNegieren);
        }

        private void EingangAdapter_SendAction(EnumBodyType enumBodyType, object body, GeraeteModel geraet)
        {
            // Queues the adapter's action with its body type, body and target device on the main
            // service.
            _tuerControllerService.EnqueueAktion(enumBodyType, body, geraet);
        }

        #region LOGGING #########################################################
        /// <summary>
        /// One static logger shared by all instances, taken from the entry assembly under the
        /// service's logger name.
        /// </summary>
        static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly()!, GlobalConst.LoggerNameService);
        #endregion
    }
}
