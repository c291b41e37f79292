/*
 * Base class for the terminal's business-layer service. It keeps a registry of QML forms, switches
 * which form the hardware adapter shows, and wraps many injected services and handlers for
 * bookings, identity lookup, network, mobile, WLAN, speech output and card writing. The
 * constructor takes every fixed dependency, while the hardware adapter, configuration service,
 * data-hub service and error form arrive only through OnStart. OnStart also refreshes fonts, QML
 * and sounds on disk, subscribes to adapter events and starts the adapter. Adapter events go
 * through HALAdapter_HandleEvent, first to the base handler that tracks the barcode scanner state
 * and then to the current form. OnStop undoes this, so members that reach the adapter or the
 * configuration service work only between OnStart and OnStop.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using RENBETIX.Extensions.ZK.Abstracts.Enums;
using RENBETIX.Extensions.ZW.Abstracts.Enums;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Zeiterfassungscontroller.Service.Configuration;
using LORVENIA.Zeiterfassungscontroller.Service.Helpers;
using LORVENIA.Zeiterfassungscontroller.Service.HardwareAbstractionLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    /// <summary>
    /// Abstract: a derived service supplies the adapter, configuration service, data-hub service
    /// and error form to the protected OnStart and calls OnStop on shutdown. Many members are
    /// virtual, so a derived service can replace lookup and booking steps while keeping the form
    /// and adapter plumbing here.
    /// </summary>
    public abstract class BusinessLayerBaseService
    {
        #region Fields
        /// <summary>
        /// Holds at most one form per concrete runtime type, because RegisterForm ignores a second
        /// form whose type is already present; lookups walk the list in insertion order.
        /// </summary>
        private readonly List<Interfaces.Model.QMLForm> _RegisteredForms = new();
        /// <summary>
        /// The form last passed to the private ShowForm. It stays set after OnStop and after
        /// UnregisterAllForms, and it receives adapter events and RefreshForm calls.
        /// </summary>
        private Interfaces.Model.QMLForm _CurrentForm;
        /// <summary>
        /// Null until OnStart and again after OnStop; members that use it either check for null
        /// first or fail when it is missing.
        /// </summary>
        private IHardwareAdapter _HALAdapter;
        /// <summary>
        /// IsTouchScreen compares the display width reported by the adapter against this value.
        /// </summary>
        private readonly int _TouchScreenWidth = 800;
        private readonly IWirelessLanService _WirelessLanService;
        protected IEnrollFingerEventGetHandler _EnrollFingerEventGetHandler;
        protected IEnrollFingerEventAddHandler _EnrollFingerEventAddHandler;
        protected IZWMBusinessService _ZWMBusinessService;
        protected IZTConfigurationBusinessService _ConfigurationBusinessService;
        protected INetworkService _NetworkService;
        protected ITerminalStateService _TerminalStateService;
        protected ISysScriptService _SysScriptService;
        protected IRebootService _RebootService;
        protected IDataHubEventBusinessService _DataHubBusinessService;
        protected IModelConfiguration _Configuration;
        protected IDeviceRegisterService _DeviceRegisterService;
        protected ISystemInfoService _SystemInfoService;
        /// <summary>
        /// Set only by OnStart and cleared by OnStop; ShowErrorForm uses this reference directly
        /// rather than looking it up in the registry.
        /// </summary>
        private Interfaces.Model.QMLForm _ErrorQmlForm;
        private readonly IMapper _Mapper;
        private ISprachausgabeService _SprachausgabeService;
        protected IDataHubZEMessageBusinessService _DataHubZEMessageBusinessService;
        protected IMobilfunkHardwareService _MobilfunkHardwareService;
        protected IWirelessLanHardwareService _WLanHardwareService;
        protected IMobilfunkMccMncService _MobilfunkMccMncService;
        protected IVpnService _VpnService;
        protected IZeiterfassungscontrollerIconLibService _IconLibService;
        protected ISystemService _SystemService;
        private readonly IBerechtigungService _BerechtigungService;
        private readonly IDordalixMifareDesfireService _DordalixMifareDesfireService;
        private readonly IZTEventAddHandler _ZTEventAddHandler;
        private readonly IZTEventGetHandler _ZTEventGetHandler;
        protected readonly IZTEventDeleteHandler _ZTEventDeleteHandler;
        private readonly ITCEventAddHandler _TCEventAddHandler;
        private readonly ISystemconfigGetHandler _SystemconfigGetHandler;
        protected readonly IZTCorporateIdentityLogoGetHandler _ZTCorporateIdentityLogoGetHandler;
        protected readonly IUserInterfaceStyleParameterService _UserInterfaceStyleParameterService;
        #endregion

        #region Properties
        /// <summary>
        /// Stays at the default 0 x 0 until OnStart reads it from the adapter after starting it.
        /// </summary>
        public System.Drawing.Size DisplayResolution { get; private set; }
        /// <summary>
        /// Updated by every adapter event of type CONNECTION_OPENED or CONNECTION_CLOSED and left
        /// unchanged by all other events; false until the first such event arrives.
        /// </summary>
        public bool IsBarcodeScannerConnected { get; private set; }
        public bool IsAudioPlaying => _SprachausgabeService.Playing;
        /// <summary>
        /// Only an exact width match counts: 800 x 480 gives true, while 1024 x 600, and the
        /// default 0 x 0 before OnStart, give false.
        /// </summary>
        public bool IsTouchScreen => DisplayResolution.Width == _TouchScreenWidth;
        #endregion


        /// <summary>
        /// One static logger shared by this class and every derived service, taken from the entry
        /// assembly's log4net repository under the service logger name.
        /// </summary>
        protected static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BusinessLayerBaseService(
            ISysScriptService sysScriptService,
            INetworkService netzwerkService,
            IZTEventAddHandler zTEventAddHandler,
            IZTEventGetHandler zTEventGetHandler,
            IZTEventDeleteHandler zTEventDeleteHandler,
            ITCEventAddHandler tCEventAddHandler,
            IEnrollFingerEventGetHandler enrollFingerEventGetHandler,
            IEnrollFingerEventAddHandler enrollFingerEventAddHandler,
            ITerminalStateService terminalStateService,
            IZWMBusinessService zwmBusinessService,
            IRebootService rebootService,
            IModelConfiguration configuration,
            IDeviceRegisterService deviceRegisterService,
            ISystemInfoService systemInfoService,
            IMapper mapper,
            IDataHubZEMessageBusinessService dataHubZEMessageBusinessService,
            ISprachausgabeService sprachausgabeService,
            IMobilfunkHardwareService mobilfunkHardwareService,
            IMobilfunkMccMncService mobilfunkMccMncService,
            IWirelessLanHardwareService wirelessLanHardwareService,
            IVpnService vpnService,
            IZeiterfassungscontrollerIconLibService iconLibService,
            ISystemService systemService,
            IWirelessLanService wirelessLanService,
            IBerechtigungService berechtigungService,
            IDordalixMifareDesfireService dordalixMifareDesfireService,
            ISystemconfigGetHandler systemconfigGetHandler,
            IZTCorporateIdentityLogoGetHandler zTCorporateIdentityLogoGetHandler,
            IUserInterfaceStyleParameterService userInterfaceStyleParameterService
        )
        {
            // Every constructor argument is required and fails fast here with
            // ArgumentNullException. The adapter, configuration business service, data-hub service
            // and error form are not among them and stay null until OnStart.
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _SysScriptService = sysScriptService ?? throw new ArgumentNullException(nameof(sysScriptService));
            _NetworkService = netzwerkService ?? throw new ArgumentNullException(nameof(netzwerkService));
            _ZTEventAddHandler = zTEventAddHandler ?? throw new ArgumentNullException(nameof(zTEventAddHandler));
            _ZTEventGetHandler = zTEventGetHandler ?? throw new ArgumentNullException(nameof(zTEventGetHandler));
            _ZTEventDeleteHandler = zTEventDeleteHandler ?? throw new ArgumentNullException(nameof(zTEventDeleteHandler));
            _TCEventAddHandler = tCEventAddHandler ?? throw new ArgumentNullException(nameof(tCEventAddHandler));
            _ZWMBusinessService = zwmBusinessService ?? throw new ArgumentNullException(nameof(zwmBusinessService));
            _TerminalStateService = terminalStateService ?? throw new ArgumentNullException(nameof(terminalStateService));
            _RebootService = rebootService ?? throw new ArgumentNullException(nameof(rebootService));
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _SystemInfoService = systemInfoService ?? throw new ArgumentNullException(nameof(systemInfoService));
            _DataHubZEMessageBusinessService = dataHubZEMessageBusinessService ?? throw new ArgumentNullException(nameof(dataHubZEMessageBusinessService));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _SprachausgabeService = sprachausgabeService ?? throw new ArgumentNullException(nameof(sprachausgabeService));
            _MobilfunkHardwareService = mobilfunkHardwareService ?? throw new ArgumentNullException(nameof(mobilfunkHardwareService));
            _WLanHardwareService = wirelessLanHardwareService ?? throw new ArgumentNullException(nameof(wirelessLanHardwareService));
            _MobilfunkMccMncService = mobilfunkMccMncService ?? throw new ArgumentNullException(nameof(mobilfunkMccMncService));
            _VpnService = vpnService ?? throw new ArgumentNullException(nameof(vpnService));
            _IconLibService = iconLibService ?? throw new ArgumentNullException(nameof(iconLibService));
            _SystemService = systemService ?? throw new ArgumentNullException(nameof(systemService));
            _WirelessLanService = wirelessLanService ?? throw new ArgumentNullException(nameof(wirelessLanService));
            _BerechtigungService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService));
            _DordalixMifareDesfireService = dordalixMifareDesfireService ?? throw new ArgumentNullException(nameof(dordalixMifareDesfireService));
            _EnrollFingerEventGetHandler = enrollFingerEventGetHandler ?? throw new ArgumentNullException(nameof(enrollFingerEventGetHandler));
            _EnrollFingerEventAddHandler = enrollFingerEventAddHandler ?? throw new ArgumentNullException(nameof(enrollFingerEventAddHandler));
            _SystemconfigGetHandler = systemconfigGetHandler ?? throw new ArgumentNullException(nameof(systemconfigGetHandler));
            _ZTCorporateIdentityLogoGetHandler = zTCorporateIdentityLogoGetHandler ?? throw new ArgumentNullException(nameof(zTCorporateIdentityLogoGetHandler));
            _UserInterfaceStyleParameterService = userInterfaceStyleParameterService ?? throw new ArgumentNullException(nameof(userInterfaceStyleParameterService));
        }

        /// <summary>
        /// Create new List of replacement properies
        /// </summary>
        public static List<KeyValuePair<string, string>> CreateFormShowQMLReplacements()
        {
            // Returns a new empty list on each call, so callers never share one replacement list.
            return new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Suche eine registirierte Form by type
        /// </summary>
        /// <param name="formType">Typ der registrierten Form. Typ muss eine Unterklasse von QMLForm sein.</param>
        /// <returns>registrierte Form</returns>
        public Interfaces.Model.QMLForm FindFormByType(Type formType)
        {
            if (formType == null)
            {
                throw new ArgumentNullException(nameof(formType));
            }

            // The match is on the exact runtime type, not on assignability: if only a subclass of
            // some form type is registered, searching for the base type returns null. Returns null
            // when nothing matches.
            return _RegisteredForms.FirstOrDefault((qf) => { return (qf.GetType() == formType); });
        }

        /// <summary>
        /// Neue Form registieren
        /// </summary>
        /// <param name="form">Form</param>
        public void RegisterForm(Interfaces.Model.QMLForm form)
        {
            if(form == null)
            {
                throw new ArgumentNullException(nameof(QMLForm));
            }

            // A second form of an already registered type is dropped and the instance already in
            // the list stays; the call only writes a debug log and does not throw.
            if (FindFormByType(form.GetType()) != null)
            {
                _logger.LORVENIADebug("RegisterForm FormType '{0}' already registered", form.GetType().ToString());
                return;
            }

            _RegisteredForms.Add(form);
            _logger.LORVENIATraceFormat("RegisterForm Form '{0}' registered", form.GetType().ToString());
        }

        /// <summary>
        /// Entferne alle Forms aus der Liste
        /// </summary>
        public void UnregisterAllForms()
        {
            if (_RegisteredForms != null)
            {
                // Clears the registry only. The current form and the error form reference are left
                // as they are, so ShowErrorForm and RefreshForm can still reach them.
                _RegisteredForms.Clear();
            }

            _logger.LORVENIAInfo("UnregisterAllForms finished");
        }

        /// <summary>
        /// Zeige aktuelle registierte Form an
        /// </summary>
        /// <typeparam name="TypeForm">Type der Form</typeparam>
        /// <param name="para">key/value parameter dictionary</param>
        /// <returns></returns>
        public bool ShowForm<TypeForm>(Dictionary<string, object> para = null) where TypeForm : Interfaces.Model.QMLForm
        {
            // Resolves the form by exact type. The not-registered exception below is raised
            // outside the try, so it reaches the caller instead of becoming a false result.
            var form = FindFormByType(typeof(TypeForm));
            if (form == null)
            {
                throw new ArgumentNullException($"form of Type = {typeof(TypeForm)} not registered");
            }

            var result = false;

            try
            {
                // The private overload already catches failures while showing and returns false. A
                // false result then lets the form run its own error handling, and the catch here
                // covers exceptions that HandleError itself throws.
                result = ShowForm(form, para);
                if (!result)
                {
                    form.HandleError("Error ShowForm");
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("ShowForm {0}", ex, form.FormName);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Zeige aktuelle registierte Form an
        /// </summary>
        /// <param name="registeredFormType">Type der Form</param>
        /// <param name="para">key/value parameter dictionary</param>
        /// <returns></returns>
        public bool ShowFormByType(Type registeredFormType, Dictionary<string, object> para = null)
        {
            if (registeredFormType == null)
            {
                throw new ArgumentNullException(nameof(registeredFormType));
            }
            // Same flow as the generic overload, for callers that only hold a Type at run time; a
            // null or unregistered type throws before anything is shown.
            var form = FindFormByType(registeredFormType);
            if (form == null)
            {
                throw new ArgumentNullException($"form of Type = {registeredFormType} not registered");
            }

            var result = false;

            try
            {
                result = ShowForm(form, para);
                if (!result)
                {
                    form.HandleError("Error ShowForm");
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("ShowForm {0}", ex, form.FormName);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Refresh aktuelle Form
        /// </summary>
        /// <returns>true, wenn ok</returns>
        public bool RefreshForm()
        {
            // Resends the current form's stored replacements and page name without calling Show
            // again, so no form state is rebuilt. Returns false before OnStart, after OnStop, or
            // while no form has been shown.
            if(_CurrentForm != null && _HALAdapter != null)
            {
                return _HALAdapter.ShowPage(_CurrentForm.FormShowQMLReplacements, _CurrentForm.FormName);
            }
            return false;
        }

        /// <summary>
        /// Zeige Error Form
        /// </summary>
        /// <param name="para">key/value parameter dictionary</param>
        public void ShowErrorForm(Dictionary<string, object> para = null)
        {
            try
            {
                // Skips the registry and calls the private overload with the stored error form.
                // Before OnStart or after OnStop that reference is null, the overload throws and
                // the exception is only logged. Unlike ShowForm, a false result does not trigger
                // HandleError.
                ShowForm(_ErrorQmlForm, para);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("ShowErrorForm {0}: ", ex, _ErrorQmlForm?.FormName);
            }
        }

        /// <summary>
        /// Setze busy indicator fuer aktuelle Form
        /// </summary>
        /// <param name="busyIndicatorProperty">busyIndicator QML-Property</param>
        /// <param name="enable">true, wenn aktiv, sonst false</param>
        public virtual void SetBusy(string busyIndicatorProperty, bool enable)
        {
            // The base implementation only writes a debug log. It reads the current form's name,
            // so a form must have been shown before it is called.
            _logger.LORVENIADebug("SetBusy {0} Form '{1}' Property '{2}'", enable.ToString(), _CurrentForm.FormName, busyIndicatorProperty ?? string.Empty);
        }

        #region Private Methods
        /// <summary>
        /// Zeige aktuelle registierte Form an
        /// </summary>
        /// <param name="form">registierte Form</param>
        /// <param name="para">key/value replacements</param>
        /// <returns></returns>
        private bool ShowForm(Interfaces.Model.QMLForm form, Dictionary<string, object> para = null)
        {
            if (form == null)
            {
                throw new ArgumentNullException(nameof(form));
            }

            // Remembers which QML property made the outgoing form visible, so the new page can
            // switch that property off.
            string oldFormVisibleProperty = null;

            if (_CurrentForm != null)
            {
                oldFormVisibleProperty = _CurrentForm.QmlPropertyNameVisible;
                // The outgoing form is hidden with false here; OnStop uses true when it hides the
                // last form.
                _CurrentForm.Hide(false);
            }

            try
            {
                // Neuen Aufruf fuer aktuelle Form
                _CurrentForm = form;
                // The new form becomes current before Show runs. If Show or the page call throws,
                // the new form still counts as current and the method returns false.
                _CurrentForm.Show(para);

                // The old property is set to "false" in the new page's replacements only when the
                // two forms use different visibility properties, compared case-insensitively.
                // Example: leaving a form that uses "loginVisible" for one that uses "homeVisible"
                // adds ("loginVisible", "false"); two forms that both use "pageVisible" add
                // nothing.
                if (!string.IsNullOrWhiteSpace(oldFormVisibleProperty) && !oldFormVisibleProperty.Equals(form.QmlPropertyNameVisible, StringComparison.OrdinalIgnoreCase))
                {
                    _CurrentForm.FormShowQMLReplacements.AddFirst(oldFormVisibleProperty, "false");
                }

                // Zeige aktuelle Form an
                return _HALAdapter.ShowPage(_CurrentForm.FormShowQMLReplacements, _CurrentForm.FormName);
            }
            catch (Exception ex)
            {
                // Before OnStart the adapter is null, so the ShowPage call throws and ends here as
                // a logged false result.
                _logger.LORVENIAFatal("ShowForm {0}", ex, form.FormName);
                return false;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Startet einen unabhängigen Service im Wrapper

        /// </summary>
        /// <param name="halAdapter">hal Adapter</param>
        /// <param name="configurationBusinessService">ZT Configurationen</param>
        /// <param name="dataHubBusinessService">Event DataHubBusinessSevice Handler</param>
        /// <param name="errorQmlForm">Error Form</param>
        protected void OnStart(
            IHardwareAdapter halAdapter,
            IZTConfigurationBusinessService configurationBusinessService,
            IDataHubEventBusinessService dataHubBusinessService,
            Interfaces.Model.QMLForm errorQmlForm)
        {
            // Initialize

            _HALAdapter = halAdapter ?? throw new ArgumentNullException(nameof(halAdapter));
            // The configuration service, the data-hub service, the adapter and the error form
            // exist only from OnStart on. Each must be non-null, or start aborts before any file
            // is touched.
            _ConfigurationBusinessService = configurationBusinessService ?? throw new ArgumentNullException(nameof(configurationBusinessService));
            _DataHubBusinessService = dataHubBusinessService ?? throw new ArgumentNullException(nameof(dataHubBusinessService));
            _ErrorQmlForm = errorQmlForm ?? throw new ArgumentNullException(nameof(errorQmlForm));

            // The error form is added to the registry unless a form of the same type is already
            // there. In that case the registry keeps the earlier instance, while ShowErrorForm
            // uses the one passed in.
            if (FindFormByType(_ErrorQmlForm.GetType()) == null)
            {
                RegisterForm(_ErrorQmlForm);
            }

            _logger.LORVENIADebug("OnStart '{0}' CopyImagesToWorkingDirectory ...", GetType().Name);
            // Icons, fonts, QML and sounds are placed in their working directories before the
            // adapter starts. The sound copy must finish before speech output is initialised from
            // the same sound directory below.
            _IconLibService.CopyImagesToWorkingDirectory();

            _logger.LORVENIADebug("OnStart '{0}' CopyFontEmbeddedResourcesToDirectory ...", GetType().Name);
            CopyFontEmbeddedResourcesToDirectory();

            _logger.LORVENIADebug("OnStart '{0}' CopyQmlEmbeddedResourcesToDirectory ...", GetType().Name);
            CopyQmlEmbeddedResourcesToDirectory();

            _logger.LORVENIADebug("OnStart '{0}' CopySoundsToWorkingDirectory ...", GetType().Name);
            CopySoundsToWorkingDirectory();

            _logger.LORVENIADebug("OnStart '{0}' Starte HAL-Adapter '{1}' ...", GetType().Name, _HALAdapter.GetType().Name);

            // listen to events from hardware adapter
            _HALAdapter.HandleEreignis += HALAdapter_HandleEvent;

            _logger.LORVENIAInfo("OnStart '{0}' HAL-Adapter '{1}' Start ...", GetType().Name, _HALAdapter.GetType().Name);
            _HALAdapter.Start();
            _logger.LORVENIAInfo("OnStart '{0}' HAL-Adapter '{1}' Start completed", GetType().Name, _HALAdapter.GetType().Name);

            _logger.LORVENIADebug("OnStart '{0}' HAL-Adapter GetDisplayResolution ...", GetType().Name);
            // Read after Start; IsTouchScreen depends on this value.
            DisplayResolution = _HALAdapter.GetDisplayResolution();
            _logger.LORVENIADebug("OnStart '{0}' HAL-Adapter GetDisplayResolution completed", GetType().Name);

            _logger.LORVENIAInfo("OnStart '{0}' ZWMBusinessService.InitFingerprintCache ...", GetType().Name);
            // Failures in the copy calls above and in this step are not caught and abort OnStart,
            // unlike the speech output step below.
            _ZWMBusinessService.InitFingerprintCache();
            _logger.LORVENIAInfo("OnStart '{0}' ZWMBusinessService.InitFingerprintCache completed", GetType().Name);

            try
            {
                // Speech output is initialised with the sound directory that
                // CopySoundsToWorkingDirectory filled. A failure here is only logged, so OnStart
                // still returns normally.
                _SprachausgabeService.Init(_Configuration.ZT.SoundDirPath);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("OnStart '{0}' Sprachausgabe", ex, GetType().Name);
            }
        }

        /// <summary>
        /// Stoppt das Framework
        /// </summary>
        protected void OnStop()
        {
            _logger.LORVENIAInfo("OnStop '{0}' ...", GetType().Name);

            try
            {
                // Shutdown order is: hide the current form with true, stop the adapter, then
                // detach the event handler. The finally clears the adapter reference even when one
                // of these steps throws.
                if (_HALAdapter != null)
                {
                    try
                    {
                        if (_CurrentForm != null)
                        {
                            _logger.LORVENIAInfo("OnStop '{0}' Stoppe HAL-Adapter '{1}' Hide CurrentForm ...", GetType().Name, _HALAdapter.GetType().Name);
                            _CurrentForm.Hide(true);
                        }
                        _HALAdapter.Stop();
                        _HALAdapter.HandleEreignis -= HALAdapter_HandleEvent;
                    }
                    finally
                    {
                        // If Hide or Stop throws, the adapter is still cleared here. The exception
                        // then leaves OnStop, and the speech, form and configuration teardown
                        // below does not run.
                        _HALAdapter = null;
                    }
                }

                if (_SprachausgabeService != null)
                {
                    // Deinitialised before the reference is cleared below; IsEnabledSprachausgabe
                    // and StopAudio test for that null afterwards.
                    _SprachausgabeService.Deinit();
                }

                // Empties the registry, so a later OnStart registers the error form again.
                UnregisterAllForms();

                if (_ConfigurationBusinessService != null)
                {
                    _ConfigurationBusinessService.Deinit();
                }

                // Cleared last, so GetZTConfigModel and the members that check for the
                // configuration service or the error form treat the service as stopped.
                _SprachausgabeService = null;
                _ConfigurationBusinessService = null;
                _ErrorQmlForm = null;
            }
            finally
            {
                _logger.LORVENIAInfo("OnStop '{0}' gestoppt.", GetType().Name);
            }
        }

        private bool HALAdapter_HandleEvent(EreignisBaseModel arg)
        {
            try
            {
                // The base handler runs first, so the barcode scanner flag is already current when
                // the form handles the same event. The base handler catches its own failures, so a
                // false return means the form's handler threw.
                HandleEvent(arg);
                _CurrentForm?.HandleEvent(arg);
                return true;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("HALAdapter_HandleEvent", ex);
            }
            return false;
        }

        #region Business Logic

        /// <summary>
        /// Speicher Buchung
        /// </summary>
        /// <param name="ztEventModel">Buchung, welche hinzugefuegt werden soll.</param>
        /// <returns>Buchungs Event</returns>
        public virtual ZTEventModel SaveBooking(ZTEventModel ztEventModel)
        {
            try
            {
                // AddEvent returns null for a null model, so a null argument ends as a null result
                // without an exception.
                var addEventResult = AddEvent(ztEventModel);
                if (addEventResult != null)
                {
                    // The handler's result is mapped into a new model, and the employee reference
                    // is copied from the caller's model over whatever the mapping produced. Only
                    // then is it stored as the last event in the business service.
                    var result = _Mapper.Map<ZTEventModel>(addEventResult);
                    result.RefIdMitarbeiter = ztEventModel.RefIdMitarbeiter;
                    _ZWMBusinessService.UpdateLastEvent(result);
                    return result;
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("SaveBooking Event nicht gespeichert", ex);
            }
            // Null covers both a failed save and a null input; callers cannot tell them apart from
            // the return value.
            return null;
        }

        /// <summary>
        /// erzeuge ein neues ZTEventModel
        /// </summary>
        /// <param name="eventTime">Buchungszeit /zeitpunkt</param>
        /// <param name="buchungAktionModel">Buchungaktion-Beschreibung für Event</param>
        /// <param name="zTEreignisTransponderModel">Transpondermodel</param>
        /// <param name="mitarbeiterIdentityModel">optional: Mitarbeiter Object der Person</param>
        /// <returns></returns>
        public virtual ZTEventModel CreateZTEventModel(DateTimeOffset eventTime, ZTBuchungAktionModel buchungAktionModel, EreignisIdentmediumModel zTEreignisTransponderModel, MitarbeiterIdentityModel mitarbeiterIdentityModel)
        {
            // Generic Enum.TryParse is case-sensitive here: a Type of "CHECK_IN" gives
            // BuchungsTypeEnum.CHECK_IN, while "check_in" returns null; a numeric string also
            // parses. buchungAktionModel and zTEreignisTransponderModel must be non-null; only the
            // employee model may be null.
            if (!Enum.TryParse<BuchungsTypeEnum>(buchungAktionModel.Type, out var buchungsType))
            {
                _logger.LORVENIADebug("CreateZTEventModel BuchungsType '{0}' nicht gefunden.", buchungAktionModel.Type);
                return null;
            }

            var result = new ZTEventModel()
            {
                EventTime = eventTime,
                BuchungType = buchungsType,
                IdentmediumToken = zTEreignisTransponderModel.IdentMedium,
                CardSerialNumber = zTEreignisTransponderModel.CsnHex,
                IconId = buchungAktionModel.IconId,
                AnzeigeName = buchungAktionModel.AnzeigeName,
                BuchungaktionName = buchungAktionModel.Name,
                EventValuesV2 = new List<ZTEventValueModel>(),
                EreignisType = zTEreignisTransponderModel.EreignisTyp
            };

            // A null value list makes the lifted comparison false, so the block is skipped.
            if (buchungAktionModel.BuchungValues?.Count() > 0)
            {
                // Only values marked DefaultPersonValue are copied, each with its default value.
                using (var items = (from v in buchungAktionModel.BuchungValues where v.Use == RENBETIX.Extensions.ZEProfil.Abstracts.Enums.ZEBuchungValueUseEnum.DefaultPersonValue select v).GetEnumerator())
                {
                    while (items.MoveNext())
                    {
                        var valueModel = items.Current;
                        var eventValueModel = new ZTEventValueModel() { BuchungValue = valueModel, Value = valueModel.DefaultValue };
                        // Names are compared case-insensitively, and the newer entry replaces the
                        // older one at the end of the list: values A, B, a give [B, a].
                        var index = result.EventValuesV2.FindIndex(e => { return e.BuchungValue.Name.Equals(valueModel.Name, StringComparison.OrdinalIgnoreCase); });
                        if (index >= 0)
                        {
                            result.EventValuesV2.RemoveAt(index);
                        }
                        result.EventValuesV2.Add(eventValueModel);
                    }
                }
            }

            // Employee data is optional. The id is copied only when it is not Guid.Empty and the
            // person token only when it is not blank; otherwise both keep their defaults.
            if (mitarbeiterIdentityModel?.Mitarbeiter != null)
            {
                if (mitarbeiterIdentityModel.Mitarbeiter.Id != Guid.Empty)
                {
                    result.RefIdMitarbeiter = mitarbeiterIdentityModel.Mitarbeiter.Id;
                }

                if (!string.IsNullOrWhiteSpace(mitarbeiterIdentityModel.Mitarbeiter.PersonToken))
                {
                    result.PersonToken = mitarbeiterIdentityModel.Mitarbeiter.PersonToken;
                }
            }

            return result;
        }

        /// <summary>
        /// fuege ZT-Perso Fingerprint hinzu
        /// overwrite: wenn existiert, dann wird ein update fuer die Person vorgenommen, ansonsten wird ein insert fuer die Person vorgenommen.
        /// </summary>
        /// <param name="efm">Enroll Finger Model</param>
        public virtual void AddEnrolledFingerprint(EnrollFingerEventModel efm)
        {
            // No checks happen here; the model goes unchanged to the add handler.
            _EnrollFingerEventAddHandler.Add(efm);
        }

        /// <summary>
        /// Ist Fingerprint Sensor vorhanden
        /// </summary>
        /// <returns></returns>
        public bool IsFingerprintAvailable()
        {
            // The configuration check runs first and && short-circuits, so with sensor type None
            // the adapter is not queried and a missing adapter does not throw.
            return IsFingerprintSensorAvailable() && IsFingerprintSensorConnected();
        }
        #endregion

        /// <summary>
        /// return true, if Fingerprint is connected, other false.
        /// </summary>
        /// <returns></returns>
        private bool IsFingerprintSensorConnected()
        {
            if (_HALAdapter == null)
            {
                // Throws before OnStart or after OnStop, when no adapter is set.
                throw new ArgumentNullException(nameof(_HALAdapter));
            }

            return _HALAdapter.FingerprintIsSensorConnected();
        }

        /// <summary>
        /// return true, if Fingerprint is available, other false.
        /// </summary>
        /// <returns></returns>
        private bool IsFingerprintSensorAvailable()
        {
            var systemconfig = _SystemconfigGetHandler.Get();
            // Any configured sensor type other than None counts as available, whether or not the
            // device is connected.
            return systemconfig.FingerprintSensorType != EnumFingerprintSensorType.None;
        }

        /// <summary>
        /// Suche Mitarbeiter-Identitaet anhand des Identmediums, bei Fehler wird null zurueckgegeben
        /// </summary>
        /// <param name="identmedium">Identmedium</param>
        /// <param name="ereignisTypesEnum">HardwareLayer.Interfaces.Enums.EnumPortEreignisTyp</param>
        /// <returns></returns>
        public virtual MitarbeiterIdentityModel GetMitarbeiterIdentityByIdentmedium(string identmedium, EnumPortEreignisTyp ereignisTypesEnum)
        {
            try
            {
                ZEIdentmediumTypeEnum identmediumType;
                // Unrecognized identmedia are treated as cards. Any other event type throws, and
                // the catch below turns that into null.
                switch (ereignisTypesEnum)
                {
                    case EnumPortEreignisTyp.TRANSPONDER:
                    case EnumPortEreignisTyp.IDENTMEDIUM_UNRECOGNIZED: identmediumType = ZEIdentmediumTypeEnum.CARD; break;
                    case EnumPortEreignisTyp.PIN: identmediumType = ZEIdentmediumTypeEnum.PIN; break;
                    case EnumPortEreignisTyp.FINGERPRINT: identmediumType = ZEIdentmediumTypeEnum.FINGER; break;
                    default: throw new Exception($"IdentmediumTyp {ereignisTypesEnum} unknown");
                }

                // Fingerprints bypass the typed lookup: the adapter's 1:N match returns an id,
                // which is then looked up as a person token, and a blank id means no match and
                // returns null. Before OnStart the adapter is null, and this path also ends in the
                // catch with null.
                if (ereignisTypesEnum == EnumPortEreignisTyp.FINGERPRINT)
                {
                    var cachedFingerprintMatchid = _HALAdapter.FingerprintMatchCache1ToN(identmedium);
                    if (!string.IsNullOrWhiteSpace(cachedFingerprintMatchid))
                    {
                        return _ZWMBusinessService.GetMitarbeiterByPersonToken(cachedFingerprintMatchid);
                    }

                    _logger.LORVENIAWarn("GetMitarbeiterIdentityByIdentmedium Finger nicht Cache gefunden");
                    return null;
                }

                // Transponder, unrecognized and PIN media are looked up with the identmedium type
                // chosen by the switch above.
                return _ZWMBusinessService.GetMitarbeiterByIdentmedium(identmedium, identmediumType);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("GetMitarbeiterIdentityByIdentmedium", ex);
            }
            return null;
        }

        /// <summary>
        /// Suche letzte Buchung für Mitarbeiter anhand vorhanden Identitätsdaten
        /// </summary>
        /// <param name="identityToken">Zeiterfassung OneData Datenbank</param>
        /// <param name="identityType">Zeiterfassungscontroller Identity type for search</param>
        /// <returns></returns>
        public virtual ZTLastEventModel GetLastEvent(string identityToken, IdentityTypeEnum identityType)
        {
            return _ZWMBusinessService.GetLastEvent(identityToken, identityType);
        }

        /// <summary>
        /// Suche alle Nachrichten für Mitarbeiter anhand vorhanden Identitätsdaten
        /// </summary>
        /// <param name="refIdMitarbeiter">MitarbeiterId</param>
        /// <returns></returns>
        public virtual ZTMessageModel[] GetAllMessageMitarbeiter(Guid refIdMitarbeiter)
        {
            return _ZWMBusinessService.GetAllMessageMitarbeiter(refIdMitarbeiter);
        }

        /// <summary>
        /// Synchronisiere ZE Profil
        /// </summary>
        /// <returns>Ergebnis der Synchronisierung</returns>
        public virtual LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult SyncZEProfil()
        {
            try
            {
                // The caller label and both flags are passed through unchanged; any exception
                // becomes ERROR instead of propagating.
                return _DataHubZEMessageBusinessService.SyncZEProfil("User from Terminal", true, true);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("SyncZEProfil", ex);
            }
            return LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.ERROR;
        }

        /// <summary>
        /// Synchronisiere Termianl Events 
        /// </summary>
        /// <returns>Ergebnis der Synchronisierung</returns>
        public virtual LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult SyncBuchungen()
        {
            try
            {
                // The data-hub service is set only by OnStart, so a call before that throws and
                // the result is ERROR.
                return _DataHubBusinessService.ForceSyncBuchungen(true);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("SyncBuchungen", ex);
            }
            return LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.ERROR;
        }

        /// <summary>
        /// Gebe RegisterDeviceModel zurueck
        /// </summary>
        /// <returns>return false, wenn RegisterDeviceModel nicht via Data-Hub regitiert wurde.</returns>
        public virtual RegisterDeviceModel GetRegisterDeviceModel()
        {
            return _DeviceRegisterService.GetRegisterDeviceModel();
        }

        /// <summary>
        /// Gebe aktuelle Systeminformationen zurück
        /// </summary>
        /// <returns></returns>
        public virtual SystemInfoModel GetSystemInfoModel()
        {
            return _SystemInfoService.GetSystemInfo();
        }

        /// <summary>
        /// Gebe Systemmodel zurueck
        /// </summary>
        /// <returns></returns>
        public virtual SystemModel GetSystemModel()
        {
            return _SystemService.Get();
        }

        /// <summary>
        /// Anwendung erneut starten
        /// </summary>
        /// <returns></returns>
        public virtual void Reboot()
        {
            // Passes a fixed reason label for a restart triggered from the display.
            _RebootService.Reboot("User from Display");
        }

        /// <summary>
        /// Terminal -Netzwerkkomponente erneut starten
        /// </summary>
        /// <returns></returns>
        public virtual void RestartNetwork()
        {
            _NetworkService.Restart();
            // Blocks the calling thread for 10 000 ms after the restart request, so the caller
            // waits ten seconds before this returns.
            System.Threading.Thread.Sleep(10000);
        }

        /// <summary>
        /// Mobilfunk erneut Starten
        /// </summary>
        public virtual bool ReconnectMobilfunk()
        {
            if (_HALAdapter == null)
            {
                _logger.LORVENIAError("ReconnectMobilfunk _HALAdapter not initialzied.");
                return false;
            }
            // Returns false without touching the adapter when the mobile connection is disabled or
            // no hardware is present; the connection check runs first.
            if (!IsMobileConnectionEnabled() || !IsMobileHardwareAvailable())
            {
                return false;
            }
            _logger.LORVENIADebug("ReconnectMobilfunk ...");
            // Reads the adapter's current mobile configuration and writes the same object back. A
            // null configuration gives false; otherwise the adapter's write result is returned.
            var config = _HALAdapter.GetKonfiguration<MobilfunkKonfigurationModel>(KonfigurationTypeEnum.MOBILFUNK);
            if (config != null)
            {
                var result = _HALAdapter.SetKonfiguration(KonfigurationTypeEnum.MOBILFUNK, config);
                _logger.LORVENIAInfo("ReconnectMobilfunk Result '{0}'", result.ToString());
                return result;
            }
            return false;
        }

        /// <summary>
        /// Fordere  ZTConfigModel an.
        /// Achtung!! die Methode kann lange dauern, da sie auch gegen das REST API gültige einstellunge anfordert.
        /// </summary>
        /// <returns></returns>
        public ZTConfigModel GetZTConfigModel()
        {
            if (_ConfigurationBusinessService == null)
            {
                // Throws before OnStart and after OnStop, because the service exists only between
                // the two.
                throw new BusinessLayerException(nameof(_ConfigurationBusinessService));
            }
            return _ConfigurationBusinessService.GetZTConfigModel();
        }

        /// <summary>
        /// Aktuell konfigurierte Netzwerkparameter by name anfordern
        /// </summary>
        /// <returns></returns>
        public NetworkV4Model GetNetworkByName(string interfaceName)
        {
            return _NetworkService.GetByName(interfaceName);
        }

        /// <summary>
        /// Terminalzustand vom Betriebssystem anfordern
        /// </summary>
        /// <returns></returns>
        public TerminalStateModel GetTerminalState()
        {
            return _TerminalStateService.Get();
        }

        /// <summary>
        /// Fordere alle gültige ZTBuchungAktionModel von ZWM per Handler an
        /// </summary>
        /// <returns></returns>
        public virtual ZTBuchungAktionModel[] GetAllBuchungAktion()
        {
            return _ZWMBusinessService.GetAllBuchungAktionen();
        }


        /// <summary>
        /// Fordere aktiven Satz mit Automatikmodi an
        /// </summary>
        /// <returns>null oder einen Satz mit aktiven Automatikmodi</returns>
        public virtual ZTAutomatikmodusModel GetActiveAutomatikmodi()
        {
            return _ZWMBusinessService.GetActiveAutomatikmodi();
        }

        /// <summary>
        /// Fordere Corporate Identity Login FileInfo an
        /// </summary>
        /// <returns></returns>
        public virtual FileInfo GetCorporateIdentityLogoFileInfo()
        {
            return _ZWMBusinessService.GetCorporateIdentityLogoFileInfo();
        }

        /// <summary>
        /// Fordere alle ZE-Parameter an
        /// </summary>
        /// <returns></returns>
        public virtual List<ZEParameterModel> GetAllZEParameters()
        {
            return _ZWMBusinessService.GetAllZEParameters();
        }
        #endregion

        #region HAL-Adapter
        /// <summary>
        /// generiere HAL-Adapter Beep-Aktion
        /// </summary>
        /// <param name="count">Wiederholungen</param>
        /// <param name="aktionType">Aktion Type</param>
        public void EnableBeep(int count, PortAktionTypesEnum aktionType)
        {
            // No null check here: beep and relay actions need OnStart to have run.
            _HALAdapter.EnableBeep(count, aktionType);
        }

        /// <summary>
        /// generiere HAL-Adapter Relais-Aktion
        /// </summary>
        /// <param name="count">Wiederholungen</param>
        /// <param name="aktionType">Aktion Type</param>
        /// <returns>true, wenn die KOmmunikation mit den Hardware-Adapter function</returns>
        public bool EnableRelais(int count, PortAktionTypesEnum aktionType)
        {
            return _HALAdapter.EnableRelais(count, aktionType);
        }
        #endregion

        #region Sprachausgabe
        /// <summary>
        /// Führe TTS für einen Text aus
        /// </summary>
        /// <param name="text">ein Text</param>
        /// <returns></returns>
        public async Task PlayAudio(string text)
        {
            // Blank or whitespace text returns at once without touching the speech service.
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }
            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context.
            await  _SprachausgabeService.Play(text).ConfigureAwait(false);
        }


        /// <summary>
        /// Prüfe, ob die Sprachausgabe aktiviert ist
        /// </summary>
        /// <returns></returns>
        public bool IsEnabledSprachausgabe()
        {
            // Returns false after OnStop has cleared the service.
            if (_SprachausgabeService == null)
            {
                return false;
            }

            return _SprachausgabeService.IsEnabled;
        }

        /// <summary>
        /// Stoppe die Sprachausgabe
        /// </summary>
        /// <returns></returns>
        public async Task StopAudio()
        {
            // After OnStop there is nothing to stop, and the task completes at once.
            if (_SprachausgabeService == null)
            {
                return;
            }

            await _SprachausgabeService.Stop().ConfigureAwait(false);
        }
        #endregion

        /// <summary>
        /// Hole die letzte Buchungen für eine personToken
        /// </summary>
        /// <param name="personToken"></param>
        /// <param name="limit"></param>
        /// <param name="von"></param>
        /// <param name="orderbyDescending"></param>
        /// <returns>own impl of the ZTEventGetHandler.GetAllForPersonToken</returns>
        public ZTEventModel[] GetAllEventsForPersonToken(string personToken, int limit, DateTimeOffset von, bool orderbyDescending)
        {
            // von.DateTime drops the offset, so the handler gets only the clock time; the other
            // fixed arguments go to the handler unchanged.
            return this._ZTEventGetHandler.GetAllForPersonToken(personToken, limit, true, von.DateTime, null, orderbyDescending);
        }


        #region HAL-Adapter
        /// <summary>
        /// setze HAL-Adapter Qml-Page-Property
        /// </summary>
        /// <param name="propertyName">Page-Propertyname</param>
        /// <param name="propertyValue">Page-Propertyvalue</param>
        protected void SetPageProperty(string propertyName, string propertyValue)
        {
            // A missing adapter is only logged. That check comes before the name check, so a blank
            // name before OnStart does not throw.
            if (_HALAdapter == null)
            {
                _logger.LORVENIAError("SetPageProperty _HALAdapter not initialzied.");
                return;
            }

            if (string.IsNullOrWhiteSpace(propertyName))
            {
                throw new ArgumentNullException(nameof(propertyName));
            }

            _HALAdapter.SetPageProperty(propertyName, propertyValue);
        }
        #endregion

        /// <summary>
        /// Loesche und Kopiere die eingebetten fonts von Resources/fonts nach Data/fonts
        /// </summary>
        private void CopyFontEmbeddedResourcesToDirectory()
        {
            // The source is Resources/fonts under the application directory; the target is the
            // configured font directory.
            var source = Path.Combine(_Configuration.AppDirPath, "Resources", "fonts");
            var target = new DirectoryInfo(_Configuration.ZT.FontDirPath);
            try
            {
                if (target.Exists)
                {
                    _logger.LORVENIATraceFormat("CopyFontEmbeddedResourcesToDirectory Lösche '{0}' ...", target.FullName);
                    // The target is removed recursively first. A failed delete is logged, and the
                    // copy below still runs into whatever remains.
                    target.Delete(true);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("CopyFontEmbeddedResourcesToDirectory Delete '{0}'", ex, target.FullName);
            }

            // und kopiere aktuelle Dateien

            CopyDirectoryZTHelper.CopyDirectory(source, target.FullName, false);
        }

        /// <summary>
        /// Loesche und Kopiere die eingebetten QML-Declarative-Resourcen von Resources/qml nach Data/qml-Update/
        /// </summary>
        private void CopyQmlEmbeddedResourcesToDirectory()
        {
            // Deletion and copying work as in the font method, but the target receives several
            // subfolders plus the main folder's content.
            var source = Path.Combine(_Configuration.AppDirPath, "Resources", "qml");
            var target = new DirectoryInfo(_Configuration.ZT.QmlDirPath);

            try
            {
                if (target.Exists)
                {
                    _logger.LORVENIATraceFormat("CopyQmlEmbeddedResourcesToDirectory Lösche '{0}' ...", target.FullName);
                    target.Delete(true);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("CopyQmlEmbeddedResourcesToDirectory Delete '{0}'", ex, target.FullName);
            }

            // und kopiere aktuelle Dateien
            const string renbetixDir = "renbetix_module";

            // Four named subfolders (styles, forms, the module folder and scripts) are copied into
            // same-named subfolders of the target with true as the third argument. The main
            // folder's content is copied last, straight into the target root, with false.
            CopyDirectoryZTHelper.CopyDirectory(
                Path.Combine(source, _Configuration.ZT.QmlStylesDirName), 
                Path.Combine(target.FullName, _Configuration.ZT.QmlStylesDirName), true);
            
            CopyDirectoryZTHelper.CopyDirectory(
                Path.Combine(source, _Configuration.ZT.QmlFormsDirName), 
                Path.Combine(target.FullName, _Configuration.ZT.QmlFormsDirName), true);
            
            CopyDirectoryZTHelper.CopyDirectory(
                Path.Combine(source, renbetixDir), 
                Path.Combine(target.FullName, renbetixDir), true);

           CopyDirectoryZTHelper.CopyDirectory(
               Path.Combine(source, _Configuration.ZT.QmlScriptsDirName),
               Path.Combine(target.FullName, _Configuration.ZT.QmlScriptsDirName), true);
            
            CopyDirectoryZTHelper.CopyDirectory(
                Path.Combine(source, _Configuration.ZT.QmlMainDirName), target.FullName,false);
        }

        /// <summary>
        /// Loesche und Kopiere Sounds von Resources/Sounds nach Data/Sounds
        /// </summary>
        private void CopySoundsToWorkingDirectory()
        {
            // The source folder name comes from configuration, unlike the fixed fonts and qml
            // names.
            var source = Path.Combine(_Configuration.AppDirPath, "Resources", _Configuration.ZT.SoundDirName);
            var target = new DirectoryInfo(_Configuration.ZT.SoundDirPath);

            try
            {
                if (target.Exists)
                {
                    _logger.LORVENIATraceFormat("CopySoundsToWorkingDirectory Lösche '{0}' ...", target.FullName);
                    target.Delete(true);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("CopySoundsToWorkingDirectory Delete '{0}'", ex, target.FullName);
            }

            // und kopiere aktuelle Dateien

            CopyDirectoryZTHelper.CopyDirectory(source, target.FullName, false);
            // A second source, the configuration's top-level sound directory, is copied into the
            // same target after the bundled sounds. OnStart then initialises speech output with
            // this target directory.
            CopyDirectoryZTHelper.CopyDirectory(_Configuration.SoundDirPath, target.FullName, false);
        }

        /// <summary>
        /// GetRawWorkingTimeSpan for the given mitarbeiter by unprocessed erfassungen.
        /// </summary>
        /// <param name="mitarbeiterModel"></param>
        /// <returns></returns>
        public TimeSpan GetRawWorkingTimeSpan(MitarbeiterModel mitarbeiterModel)
        {
            // A null model or a blank person token throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(mitarbeiterModel?.PersonToken))
            {
                throw new ArgumentNullException(nameof(mitarbeiterModel.PersonToken));
            }

            var result = new TimeSpan();
            const int limit = int.MaxValue;
            // DateTimeOffset.Now.Date has no kind, so this constructor treats it as local midnight
            // of today. Only today's bookings are fetched, with no practical count limit and in
            // ascending order.
            var von = new DateTimeOffset(DateTimeOffset.Now.Date);

            // Verwende die eigene Methode GetAllEventsForPersonToken um alle Buchungen fuer Heute zu ermitteln
            var events = this.GetAllEventsForPersonToken(mitarbeiterModel.PersonToken, limit, von, false);
            // No bookings today gives TimeSpan.Zero.
            if (events == null || events.Length == 0)
            {
                _logger.LORVENIADebug("GetRawWorkingTimeSpan Form '{0}' Fuer Heute keine Events gefunden. PersonToken '{1}'", _CurrentForm?.FormName, mitarbeiterModel.PersonToken);
                return result;
            }
            
            // Summiere alle erfassten Zeiten

            ZTEventModel firstEvent = null;
            // Pairs each opening booking with the bookings that follow it. Example: CHECK_IN
            // 08:00, CHECK_OUT 12:00, CHECK_IN 12:30, CHECK_OUT 16:00 yields 4:00 + 3:30 = 7:30.
            foreach (var nextEvent in events)
            {
                // While no interval is open, only CHECK_IN or DOORSTATE_OPEN starts one; anything
                // before that, such as a CHECK_OUT at 00:30, is skipped.
                if (firstEvent == null)
                {
                    if (nextEvent.BuchungType == BuchungsTypeEnum.CHECK_IN || nextEvent.BuchungType == BuchungsTypeEnum.DOORSTATE_OPEN) // checkin or go onsite
                    {
                        firstEvent = nextEvent;
                        _logger.LORVENIADebug("GetRawWorkingTimeSpan Form '{0}' first Event gefunden. EventTime '{1}' Type '{2}' PersonToken '{3}'", _CurrentForm?.FormName, nextEvent.EventTime.ToString(), nextEvent.BuchungType.ToString(), mitarbeiterModel.PersonToken);
                    }
                    continue;
                }

                // A pair that ComputeRawWorkingTime rejects returns zero, and the interval stays
                // open. Example: CHECK_IN 08:00, CHECK_IN 09:00, CHECK_OUT 12:00 counts 08:00 to
                // 12:00, which is 4:00, and ignores the second check-in.
                var diff = ComputeRawWorkingTime(firstEvent, nextEvent);
                if(diff.TotalMilliseconds != 0)
                {
                    result += diff;
                    firstEvent = null;
                }
            }

            // geht die Schicht noch (Ausstempeln fehlt aber noch) dann verwende jetzt die aktuelle Zeit
            if (firstEvent != null)
            {
                // An interval still open at the end is closed with a synthetic CHECK_OUT at the
                // current time: CHECK_IN 08:00 with the clock at 10:15 adds 2:15.
                var lastEvent = new ZTEventModel()
                {
                    EventTime = DateTimeOffset.Now,
                    BuchungType = BuchungsTypeEnum.CHECK_OUT
                };
                result += ComputeRawWorkingTime(firstEvent, lastEvent);
            }

            _logger.LORVENIADebug("GetRawWorkingTimeSpan Form '{0}' WorkingTime '{1}' PersonToken '{2}'", _CurrentForm?.FormName, result.ToString(), mitarbeiterModel.PersonToken);
            return result;
        }

        /// <summary>
        /// Mobilfunk Informationen anfordern and return combined result.
        /// </summary>
        /// <returns>null or result</returns>
        public MobilfunkConnectionInformationModel GetMobilfunkConnectionInformation()
        {
            if (_HALAdapter == null)
            {
                // Throws when the adapter is missing; a disabled mobile connection gives null
                // instead.
                throw new BusinessLayerException(nameof(_HALAdapter));
            }

            if (!IsMobileConnectionEnabled())
            {
                return null;
            }

            // The adapter's connection data is completed with the stored MCC/MNC list by the
            // shared mobile service helper before it is returned.
            var result = _HALAdapter.GetInformation<MobilfunkConnectionInformationModel>(InformationTypeEnum.MOBILFUNK);
            var mccMncs = _MobilfunkMccMncService.GetAll();

            return Base.Service.BusinessLayer.Services.MobilfunkService.CompleteMobilfunkConnectionInformationModel(result, mccMncs);
        }

        /// <summary>
        /// Mobilfunk Signalstärke Informationen anfordern
        /// </summary>
        /// <returns></returns>
        public MobilfunkRssiInformationModel GetMobilfunkRssiInformation()
        {
            if (_HALAdapter == null)
            {
                throw new BusinessLayerException(nameof(_HALAdapter));
            }

            if (!IsMobileConnectionEnabled())
            {
                return null;
            }

            // Signal strength comes straight from the adapter without being enriched.
            return _HALAdapter.GetInformation<MobilfunkRssiInformationModel>(InformationTypeEnum.MOBILFUNK_RSSI);
        }

        /// <summary>
        /// Pruefe, ob Mobilfunk-Hardware im Tablet vorhanden
        /// </summary>
        /// <returns>true, wenn vorhanden</returns>
        public bool IsMobileHardwareAvailable()
        {
            return _MobilfunkHardwareService.IsHardwareAvailable();
        }

        /// <summary>
        /// Pruefe, ob Mobilfunk gestartet und Konfiguriert ist (enabled = true)
        /// </summary>
        /// <returns>true, if enabled, other false</returns>
        public bool IsMobileConnectionEnabled()
        {
            return _MobilfunkHardwareService.IsConnectionEnabled();
        }

        /// <summary>
        /// Pruefe, ob WLan-Hardware im Tablet vorhanden
        /// </summary>
        /// <returns>true, wenn vorhanden</returns>
        public bool IsWirelessLanHardwareAvailable()
        {
            return _WLanHardwareService.IsHardwareAvailable();
        }

        /// <summary>
        /// Start scan for wlan connections
        /// </summary>
        /// <param name="adapter">optional Wireless-Lan-Adapter</param>
        /// <returns>null of result</returns>
        public WirelessLanAccesspointInformationModel[] ScanWlan(string adapter = null)
        {
            try
            {
                // The first argument to Scan is always null here; only the adapter name is passed
                // through. Failures are logged at error level and give null.
                return _WirelessLanService.Scan(null, adapter);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError(nameof(BusinessLayerBaseService) + "." + nameof(ScanWlan), ex);
            }
            return null;
        }

        /// <summary>
        /// Frage aktuelle Wireless-Lan-Adapterinformationen an
        /// </summary>
        /// <param name="adapter">optional Wireless-Lan-Adapter</param>
        /// <returns>null of result</returns>
        public WirelessLanAdapterInformationModel GetWlanAdapterInformation(string adapter = null)
        {
            try
            {
                // Errors give null, as in ScanWlan.
                return _WirelessLanService.GetAdapterInformation(adapter);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError(nameof(BusinessLayerBaseService) + "." + nameof(GetWlanAdapterInformation), ex);
            }
            return null;
        }

        /// <summary>
        /// Pruefe, ob WLan aktiv und Konfiguriert ist (enabled = true)
        /// </summary>
        /// <returns>true, if enabled, other false</returns>
        public bool IsWlanConnectionEnabled()
        {
            return _WLanHardwareService.IsConnectionEnabled();
        }

        /// <summary>
        /// Pruefe, ob Internet für das gesamte Terminal verwendet werden kann
        /// </summary>
        /// <returns>true/false</returns>
        public bool IsInternetAvailable()
        {
            // Only DNS resolution decides. A missing check result gives false; otherwise
            // IsDnsResolveOk is returned and nothing else is read from the result.
            var check = _NetworkService.CheckInternetConnection();
            if(check == null)
            {
                return false;
            }

            return check.IsDnsResolveOk;
        }

        /// <summary>
        /// Pruefe, ob VPN aktiv und Konfiguriert ist (enabled = true)
        /// </summary>
        /// <returns>true, if enabled, other false</returns>
        public bool IsVpnConnectionEnabled()
        {
            return _VpnService.IsConnectionEnabled();
        }

        /// <summary>
        /// Ermittle die Zeitspanne zwischen zwei Ereignissen
        /// </summary>
        /// <param name="firstEvent">first event with for example type == <see cref="BuchungsTypeEnum.CHECK_IN"/> or <see cref="BuchungsTypeEnum.CHECK_OUT"/></param>
        /// <param name="nextEvent">next event with for example type == <see cref="BuchungsTypeEnum.CHECK_IN"/> or <see cref="BuchungsTypeEnum.CHECK_OUT"/></param>
        /// <returns>Zeitspanne zwischen Ereignis</returns>
        private TimeSpan ComputeRawWorkingTime(ZTEventModel firstEvent, ZTEventModel nextEvent)
        {
            // A null on either side is logged and counts as zero time.
            if(firstEvent == null || nextEvent == null)
            {
                _logger.LORVENIAError("ComputeRawWorkingTime Form '{0}' firstEvent or nextEvent null", null, _CurrentForm?.FormName);
                return new();
            }

            // buche die Erfassungen 
            if ((firstEvent.BuchungType == BuchungsTypeEnum.CHECK_IN || firstEvent.BuchungType == BuchungsTypeEnum.DOORSTATE_OPEN)
                && (nextEvent.BuchungType == BuchungsTypeEnum.CHECK_OUT || nextEvent.BuchungType == BuchungsTypeEnum.DOORSTATE_CLOSE)
                || (firstEvent.BuchungType == BuchungsTypeEnum.CHECK_IN && nextEvent.BuchungType == BuchungsTypeEnum.DOORSTATE_CLOSE
                || firstEvent.BuchungType == BuchungsTypeEnum.DOORSTATE_OPEN && nextEvent.BuchungType == BuchungsTypeEnum.CHECK_OUT
                || firstEvent.BuchungType == BuchungsTypeEnum.DOORSTATE_OPEN && nextEvent.BuchungType == BuchungsTypeEnum.DOORSTATE_CLOSE))
            {
                // The condition reduces to: first is CHECK_IN or DOORSTATE_OPEN, and next is
                // CHECK_OUT or DOORSTATE_CLOSE; the three extra terms are special cases of that.
                // Example: DOORSTATE_OPEN 07:50 to CHECK_OUT 16:10 gives 8:20.
                var diff = nextEvent.EventTime - firstEvent.EventTime;
                _logger.LORVENIADebug("ComputeRawWorkingTime Form '{0}' Diff '{1}' firstEvent.EventTime '{2}' ZTEventType '{3}' nextEvent.EventTime '{4}' ZTEventType '{5}'", _CurrentForm?.FormName, diff.ToString(), firstEvent.EventTime.ToString(), firstEvent.BuchungType.ToString(), nextEvent.EventTime.ToString(), nextEvent.BuchungType.ToString());
                return diff;
            }

            _logger.LORVENIADebug("ComputeRawWorkingTime Form '{0}' Ignore. firstEvent.EventTime '{1}' ZTEventType '{2}' nextEvent.EventTime '{3}' ZTEventType '{4}'", _CurrentForm?.FormName, firstEvent.EventTime.ToString(), firstEvent.BuchungType.ToString(), nextEvent.EventTime.ToString(), nextEvent.BuchungType.ToString());
            // Every other combination, such as CHECK_IN followed by CHECK_IN, is logged and
            // returns zero, which GetRawWorkingTimeSpan reads as no match.
            return new();
        }

        /// <summary>
        /// Setze Display Helligkeit für Normalbetrieb
        /// </summary>
        /// <returns></returns>
        public bool SetDisplayBrightnessToCommon()
        {
            // Throws through GetZTConfigModel when the configuration service is not running.
            var mapModel = GetZTConfigModel();
            // write given Display-Brightness by setup

            var hkm = this._Mapper.Map<HardwareKonfigurationModel>(mapModel.HardwareParameterModel);
                        
            // Achtung "DisplayBrightnessCommon" variiren immer:  wird im Offset simuliert
            hkm.DisplayBrightness = MapConfig.MapDisplayBrightness(mapModel.HardwareParameterModel.DisplayBrightnessCommon, mapModel.HardwareParameterModel.DisplayBrightnessOffset);

            // The mapped hardware settings are sent as a whole, with brightness replaced by the
            // value derived from the common level and the offset; SetDisplayBrightness blanks
            // three fields first.
            return SetDisplayBrightness(hkm);
        }

        /// <summary>
        /// Setze Display Helligkeit fuer Homescreen
        /// </summary>
        /// <returns></returns>
        public bool SetDisplayBrightnessToHome()
        {
            var mapModel = GetZTConfigModel();
            // Same as the common variant but uses the home-screen level; only the input to
            // MapDisplayBrightness differs.
            var hkm = this._Mapper.Map<HardwareKonfigurationModel>(mapModel.HardwareParameterModel);
                     
            // Achtung "DisplayBrightness" variiren immer:  wird im Offset simuliert
            hkm.DisplayBrightness = MapConfig.MapDisplayBrightness(mapModel.HardwareParameterModel.DisplayBrightnessHome, mapModel.HardwareParameterModel.DisplayBrightnessOffset);
            
            return SetDisplayBrightness(hkm);
        }

        /// <summary>
        /// Setze Display Helligkeit
        /// </summary>
        /// <param name="hardwareKonfigurationModel"></param>
        /// <returns></returns>
        private bool SetDisplayBrightness(HardwareKonfigurationModel hardwareKonfigurationModel)
        {
            // The model is changed in place and then sent as the HARDWARE configuration, so the
            // adapter must be running.
            if (_HALAdapter == null)
            {
                throw new BusinessLayerException(nameof(_HALAdapter));
            }

            if (hardwareKonfigurationModel == null)
            {
                // A null model is reported as ArgumentOutOfRangeException, not
                // ArgumentNullException.
                throw new ArgumentOutOfRangeException(nameof(hardwareKonfigurationModel));
            }

            hardwareKonfigurationModel.BarcodeMode = null; // explizites setzen von "0" ist hier nicht erwünscht
            hardwareKonfigurationModel.KeyBeepMilliseconds = null; // explizites setzen von "0" ist hier nicht erwünscht
            hardwareKonfigurationModel.KeyRepeatMilliseconds = null; // explizites setzen von "0" ist hier nicht erwünscht
            
            // The adapter's result is logged together with the brightness that was sent and then
            // returned unchanged.
            var result = this._HALAdapter.SetKonfiguration(KonfigurationTypeEnum.HARDWARE, hardwareKonfigurationModel);
            
            _logger.LORVENIADebug("SetDisplayBrightness Form '{0}' Brightness '{1}' Result '{2}'", _CurrentForm?.FormName, hardwareKonfigurationModel.DisplayBrightness.ToString(), result.ToString());
            return result;
        }

        /// <summary>
        /// Page-Property zum aktuellen UI-Style uebertragen
        /// </summary>
        public void SetUIStyle()
        {
            if (_HALAdapter == null)
            {
                throw new ArgumentNullException(nameof(_HALAdapter));
            }

            if (_ConfigurationBusinessService == null)
            {
                throw new ArgumentNullException(nameof(_ConfigurationBusinessService));
            }

            // The language is applied before the style properties; both go to the adapter as page
            // properties.
            var mapModel = GetZTConfigModel();
            SetUILanguage(_HALAdapter, mapModel);
            SetStyleSettings(_HALAdapter, mapModel);
        }

        /// <summary>
        /// Page-Property Keyboard disabled ?
        /// </summary>
        /// <param name="isEnabled">Page-Property Wert</param>
        protected void SetKeyboardSettings(bool isEnabled = true)
        {
            if (_HALAdapter == null)
            {
                throw new ArgumentNullException(nameof(_HALAdapter));
            }

            // bool.ToString yields "True" or "False" with a capital letter, and that exact text
            // becomes the property value.
            _HALAdapter.SetPageProperty("globalKeyboard_enabled", isEnabled.ToString());
            _logger.LORVENIADebug("BusinessLayerBaseService.SetKeyboardSettings IsEnabled='{0}'", isEnabled.ToString());
        }

        /// <summary>
        /// Set SetScaleTouchLayout according to IsFingerprintAvailable().
        /// PageProperty "setScaleTouchLayout"
        /// - if fingerprint sensor available, set SetScaleTouchLayout(true)
        /// - if fingerprint sensor not available, set SetScaleTouchLayout(false)
        /// </summary>
        protected void SetScaleTouchLayout()
        {
            if (_HALAdapter == null)
            {
                throw new ArgumentNullException(nameof(_HALAdapter));
            }

            var fpAvilable = false;
            // The property receives the result of IsFingerprintAvailable as "True" or "False";
            // with no sensor configured, the adapter is not asked about the sensor.
            if (IsFingerprintAvailable())
            {
                fpAvilable = true;
            }
            _HALAdapter.SetPageProperty("setScaleTouchLayout", fpAvilable.ToString());
            _logger.LORVENIADebug("BusinessLayerBaseService.SetFingerprint setScaleTouchLayout='{0}'", fpAvilable.ToString());
        }

        /// <summary>
        /// Set if barcode scanner is connected. If port connection opened return true, in all other cases false
        /// </summary>
        /// <param name="ereignisType">HardwareLayer.Interfaces.Enums.EnumPortEreignisTyp</param>   
        /// <returns>true or false</returns>
        private bool SetBarcodeScannerConnected(EnumPortEreignisTyp ereignisType)
        {
            // Only connection events change the flag. Other types return the current value
            // unchanged, so a TRANSPONDER event leaves it as it was.
            if (ereignisType != EnumPortEreignisTyp.CONNECTION_OPENED && ereignisType != EnumPortEreignisTyp.CONNECTION_CLOSED)
            {
                return IsBarcodeScannerConnected;
            }

            // OPENED sets true and CLOSED sets false; the source of the event is not checked.
            IsBarcodeScannerConnected = ereignisType == EnumPortEreignisTyp.CONNECTION_OPENED;

            _logger.LORVENIADebug("BusinessLayerBaseService.SetBarcodeScannerConnected '{0}' EreignisType '{1}'", IsBarcodeScannerConnected.ToString(), ereignisType.ToString());
            return IsBarcodeScannerConnected;
        }

        /// <summary>
        /// Sends only style entries whose key starts with "global", compared case-insensitively:
        /// "globalFontColor" and "GLOBALMargin" are sent, while "pageColor" is skipped and logged.
        /// A null model or null settings sends nothing.
        /// </summary>
        private void SetStyleSettings(IHardwareAdapter halAdapter, ZTConfigModel zTConfigModel)
        {
            if (zTConfigModel?.StyleSettings != null)
            {
                foreach (var style in zTConfigModel.StyleSettings)
                {
                    if (!style.Key.StartsWith("global", StringComparison.OrdinalIgnoreCase))
                    {
                        // Nur Page properties die mit "global..." beginnen
                        _logger.LORVENIADebug("BusinessLayerBaseService.SetStyleSettings '{0}' ignored. no global setting", style.Key);
                        continue;
                    }
                    halAdapter.SetPageProperty(style.Key, style.Value);
                }
            }
        }

        /// <summary>
        /// Set local qml-language by property "customLocale"
        /// </summary>
        /// <param name="halAdapter"></param>
        /// <param name="zTConfigModel"></param>
        private void SetUILanguage(IHardwareAdapter halAdapter, ZTConfigModel zTConfigModel)
        {
            if (!string.IsNullOrWhiteSpace(zTConfigModel?.UILanguage))
            {
                // A blank or missing language leaves customLocale as it was on the page.
                halAdapter.SetPageProperty("customLocale", zTConfigModel.UILanguage);
            }
        }

        /// <summary>
        /// Protokolliert den Beginn einer Tuerfreigabe
        /// </summary>
        /// <param name="saveEvent">TZ-Eventmodel</param>
        public void AddEventTuerFreigabeBeginn(ZTEventModel saveEvent)
        {
            if (saveEvent == null)
            {
                throw new ArgumentNullException(nameof(saveEvent));
            }

            // This method only logs: the identmedium token is written when debug logging is on,
            // otherwise just the display name at info level. Nothing is stored.
            if (_logger.IsDebugEnabled)
            {
                _logger.LORVENIADebug("Tuerfreigabe '{0}' Identmedium '{1}'", saveEvent.AnzeigeName, saveEvent.IdentmediumToken);
            }
            else
            {
                _logger.LORVENIAInfo("Tuerfreigabe '{0}'", saveEvent.AnzeigeName);
            }
        }

        #region Ereignislog

        /// <summary>
        /// Fügt ein ZT-Event hinzu.
        /// </summary>
        /// <param name="zTEventModel">Eintrag</param>
        private ZTEventModel AddEvent(ZTEventModel zTEventModel)
        {
            // A null model skips the handler; SaveBooking relies on the null result.
            if (zTEventModel == null)
            {
                return null;
            }

            return _ZTEventAddHandler.Add(zTEventModel);
        }
        #endregion

        /// <summary>
        /// Process Events
        /// </summary>
        /// <param name="arg">event</param>
        private void HandleEvent(EreignisBaseModel arg)
        {
            // A null event is ignored. Otherwise only the barcode scanner flag is updated, and
            // failures are logged.
            if (arg == null)
            {
                return;
            }

            try
            {
                _logger.LORVENIATraceFormat("BusinessLayerBaseService.HandleEvent EventType '{0}' EventSubType '{1}'", arg.EreignisTyp.ToString(), arg.EreignisSubTyp.ToString());

                //	set  IsBarcodeScannerConnected if Scanner is connected
                SetBarcodeScannerConnected(arg.EreignisTyp);

            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("HandleEvent", ex);
            }
        }

        #region Data-Transfer

        /// <summary>
        /// Write Dordalix-Card
        /// </summary>
        /// <param name="ereignisIdentmediumModel">Event-Info</param>
        public bool WriteDordalix(EreignisIdentmediumModel ereignisIdentmediumModel)
        {
            if (ereignisIdentmediumModel == null)
            {
                throw new ArgumentNullException(nameof(ereignisIdentmediumModel));
            }

            // Starts as true, so the early exits below report success.
            var result = true;
            try
            {
                _logger.LORVENIATraceFormat("{0}.{1} enter ...", GetType().Name, nameof(WriteDordalix));

                // With the programming station disabled, nothing is written and the result is
                // true.
                if (!_DeviceRegisterService.IsEnabledZTProgrammierstation())
                {
                    _logger.LORVENIADebug("WriteDordalix. IsEnabledZTProgrammierstation disabled");
                    return true;
                }

                _logger.LORVENIADebug("WriteDordalix. EreignisZeit={0}; EreignisTyp={1}; Identmedium={2}; CsnHex={3} ...", ereignisIdentmediumModel.EreignisZeit.ToString(), ereignisIdentmediumModel.EreignisTyp.ToString(), ereignisIdentmediumModel.IdentMediumMasked, ereignisIdentmediumModel.CsnHex);

                // The unmasked identmedium is used for the lookup and the card data; logs and the
                // event log use only the masked form.
                var person = _BerechtigungService.GetPersonDordalix(ereignisIdentmediumModel.IdentMedium);
                var mifareDesfireCardDataModel = GetMifareDesfireCardDataModel(ereignisIdentmediumModel.IdentMedium, ereignisIdentmediumModel.CsnHex, ereignisIdentmediumModel.EreignisSubTyp, person);
                // No card data means nothing to write; the method still returns true and writes no
                // event log entry.
                if (mifareDesfireCardDataModel == null)
                {
                    return result;
                }

                _logger.LORVENIADebug("WriteDordalix.MifareDesfireCardDataModel created. Identmedium={0}; CsnHex={1} PersonToken={2}", ereignisIdentmediumModel.IdentMediumMasked, ereignisIdentmediumModel.CsnHex, person?.Token);

                // Needs a running adapter; otherwise the exception path below sets false.
                result = this._HALAdapter.WriteCardDataDesfire(mifareDesfireCardDataModel);

                if (result)
                {
                    _logger.LORVENIAInfo("Berechtigungen erfolgreich geschrieben. Identmedium={0}", ereignisIdentmediumModel.IdentMediumMasked);
                    // Success and failure are both recorded in the event log, with the person
                    // token when a person was found.
                    AddCardWriteResultEreignisLog(ereignisIdentmediumModel, EreignisTypeEnum.WRITE_CARD_SUCCESSFUL, person?.Token);
                }
                else
                {
                    _logger.LORVENIAError("WriteCardDataDesfire failed. Identmedium={0}", null, ereignisIdentmediumModel.IdentMediumMasked);
                    AddCardWriteResultEreignisLog(ereignisIdentmediumModel, EreignisTypeEnum.WRITE_CARD_ERROR, person?.Token);
                }
            }
            catch (Exception ex)
            {
                // Any exception gives false and no event log entry. The finally logs the final
                // result in every case, including the early returns.
                result = false;
                _logger.LORVENIAFatal("WriteDordalix Identmedium={0}", ex, ereignisIdentmediumModel.IdentMediumMasked);
            }
            finally
            {
                _logger.LORVENIATraceFormat("{0}.{1} leave with {2} ...", GetType().Name, nameof(WriteDordalix), result);
            }
            return result;
        }

        /// <summary>
        /// Get identmedium, csnHex and person-object, return MifareDesfireCardDataModel or null in all other cases
        /// </summary>
        /// <param name="identmedium">Transponder</param>
        /// <param name="csnHex">cardSerialNumber in hex representation</param>
        /// <param name="identmediumSubType">Identmedium-Type</param>
        /// <param name="person">Person-Object</param>
        /// <returns>MifareDesfireCardDataModel or null</returns>
        private MifareDesfireCardDataModel GetMifareDesfireCardDataModel(string identmedium, string csnHex, int identmediumSubType, Person person)
        {
            // Entry groups and entries are turned into arrays; if either source is null, null is
            // passed on.
            var eingangGruppen = _BerechtigungService.GetAllEingangGruppenDordalix?.ToArray();
            var eingaenge = _BerechtigungService.GetAllEingaengeDordalix?.ToArray();
            // This flag is always true here.
            var writeKfgSector1Block4Enabled = true;
            return _DordalixMifareDesfireService.GetMifareDesfireCardDataModel(person, eingangGruppen, eingaenge, identmedium, csnHex, identmediumSubType, writeKfgSector1Block4Enabled);
        }

        /// <summary>
        /// Fügt das Ergebnis des Kartenschreibens ins Ereignislog hinzu.
        /// </summary>
        /// <param name="ereignisIdentmediumModel">Ereignis-Data</param>
        /// <param name="ereignisTypeEnum">Ereignis-Typ</param>
        /// <param name="personToken">persontoken</param>
        private void AddCardWriteResultEreignisLog(EreignisIdentmediumModel ereignisIdentmediumModel, EreignisTypeEnum ereignisTypeEnum, string personToken)
        {
            try
            {
                // The event type is stored as its integer value, and only the masked identmedium
                // goes into the entry.
                var tcAdd = new TCEventModel()
                {
                    EventTime = ereignisIdentmediumModel.EreignisZeit,
                    EventType = (int)ereignisTypeEnum,
                    IdentmediumToken = ereignisIdentmediumModel.IdentMediumMasked,
                    CardSerialNumber = ereignisIdentmediumModel.CsnHex,
                    PersonToken = personToken,
                };
                _TCEventAddHandler.Add(tcAdd);
            }
            catch (Exception ex)
            {
                // Failures here are caught and only logged, so they never change the outcome of
                // the card write.
                _logger.LORVENIAFatal("AddCardWriteResultEreignisLog", ex);
            }
        }
        #endregion
        /// <summary>
        /// Returns the logo response from the handler's GetFilePath; unlike
        /// GetCorporateIdentityLogoFileInfo, it does not go through the business service.
        /// </summary>
        public ZTCorporateIdentityLogoGetResponseModel GetCorporateIdentityLogo()
        {
            return this._ZTCorporateIdentityLogoGetHandler.GetFilePath();
        }

        /// <summary>
        /// Frage zentral abgelegte UI-Style-Parameter an
        /// </summary>
        /// <returns></returns>
        public UserInterfaceStyleParameterModel GetUIStyleParameters()
        {
            // Delegates to the style parameter service on every call; nothing is cached here.
            return _UserInterfaceStyleParameterService.Get();
        }
    }
}
