/*
 * Runs the device registration and deregistration wizard and its helper JSON endpoints. Index
 * shows the current registration, and RegisterStep0 picks a path. The direct data hub path checks
 * the entered host and secret, tests the connection and registers straight away. The IDM path goes
 * RegisterStep1 POST, then an external logon redirect, then RegisterStep2 GET, then RegisterStep2
 * POST. Because these are separate browser requests, the IDM service URL and the JWT travel
 * between them in two cookies. The transfertoken returned by the auth server is exchanged for the
 * JWT in Step2 GET, and Step2 POST reads the JWT back to register with the chosen Tuercontroller
 * and Zeiterfassungsgeraet tokens.
 */
using AutoMapper;
using log4net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Reflection;
using System.Web;
using Unity;
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Extensions;
using LORVENIA.Devicecontroller.WebApp.Extensions.Models;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.JsonResult.DirectDataHub;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using RENBETIX.Extensions.Authentication.Extensions;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.ClientServices;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services.ClientServices;
using ZK.Service.NSwag;
using ZW.Service.NSwag;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

/// <summary>
/// Button "Einstellungen" "Geräteanmeldung" 
/// </summary>
public class RegisterDeviceController : Controller
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);
    /// <summary>
    /// Carries the IDM service URL from the RegisterStep1 POST, across the auth server round trip,
    /// to both RegisterStep2 actions; it is deleted again only after a successful registration.
    /// </summary>
    private static readonly string _IdmServiceUrlCookieName = "IdmServiceUrl";
    /// <summary>
    /// Holds the JWT as a "key=value" payload built by ToLegacyCookieString; SetJwtAuthCookie
    /// writes it in Step2 GET and HandleAuthCookie reads it in Step2 POST.
    /// </summary>
    private static readonly string _IdmJwtTokenCookieName = "IdmJwtCookie";
    /// <summary>
    /// Key under which the JWT is stored inside that cookie payload, e.g. "jwt=&lt;token&gt;".
    /// </summary>
    private static readonly string _IdmJwtTokenCookieValue = "jwt";
    /// <summary>
    /// Query key appended to the return URL by GetRedirectUrl so the cloud flag survives the
    /// external redirect; ParseQueryStringForTServiceOvercloud reads it back in Step2.
    /// </summary>
    private static readonly string _TServiceOverCloudQueryKey = "TServiceOverCloud";

    private readonly IDeviceRegisterService _DeviceRegisterService;
    private readonly IClientFactoryService _IdmClientFactoryService;
    private readonly IZutrittskontrolleManagementClientFactoryService _ZkClientFactoryService;
    private readonly IZWClientFactoryService _ZwClientFactoryService;
    private readonly IDeviceIdentityService _DeviceIdentityService;
    private readonly IEventService _EventService;
    private readonly ISystemService _SystemService;
    private readonly IDeviceRegisterDataService _DeviceRegisterDataService;
    private readonly IIdmSetupClientService _IdmSetupClientService;

    /// <summary>
    /// Each dependency is resolved from the configured Unity container; if a resolve yields null,
    /// construction throws ArgumentNullException carrying the field name, so no action runs with a
    /// missing service.
    /// </summary>
    public RegisterDeviceController()
    {
        _DeviceRegisterService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceRegisterService>() ?? throw new ArgumentNullException(nameof(_DeviceRegisterService));
        _IdmClientFactoryService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IClientFactoryService>() ?? throw new ArgumentNullException(nameof(_IdmClientFactoryService));
        _DeviceIdentityService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceIdentityService>() ?? throw new ArgumentNullException(nameof(_DeviceIdentityService));
        _ZkClientFactoryService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZutrittskontrolleManagementClientFactoryService>() ?? throw new ArgumentNullException(nameof(_ZkClientFactoryService));
        _ZwClientFactoryService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZWClientFactoryService>() ?? throw new ArgumentNullException(nameof(_ZwClientFactoryService));
        _EventService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEventService>() ?? throw new ArgumentNullException(nameof(_EventService));
        _SystemService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISystemService>() ?? throw new ArgumentNullException(nameof(_SystemService));
        _DeviceRegisterDataService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceRegisterDataService>() ?? throw new ArgumentNullException(nameof(_DeviceRegisterDataService));
        _IdmSetupClientService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IIdmSetupClientService>() ?? throw new ArgumentNullException(nameof(_IdmSetupClientService));
    }

    public IActionResult Index()
    {
        // An empty view model is created first so the catch block still has something to render
        // when loading the stored registration fails.
        RegisterDeviceViewModel vm = RegisterDeviceViewModel.Create();
        try
        {
            RegisterDeviceModel? model = _DeviceRegisterService.GetRegisterDeviceModel();
            SystemModel? systemModel = _SystemService.Get();
            if (model != null)
            {
                // When a stored registration exists, the view is filled from it and from the
                // system model, which may be null.
                vm = RegisterDeviceViewModel.CreateFromModel(model, systemModel);
                // When IsEnabledZTProgrammierstation reports true, the view carries a text in
                // DeregisterDisabledMessage alongside the registration data.
                if (_DeviceRegisterService.IsEnabledZTProgrammierstation())
                {
                    vm.DeregisterDisabledMessage = WebAppText.RegisterDeviceIdmViewModel_IsEnabledZTProgrammierstation;
                }
            }
            return View(vm);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("", ex);
            // The empty key makes the message a model-level error, so the page shows it above
            // whatever view model was built before the failure.
            ModelState.AddModelError("", ex.Message);
            return View(vm);
        }
    }

    public IActionResult RegisterStep0()
    {
        return View(nameof(RegisterStep0));
    }

    /// <summary>
    /// Maps the chosen option to the next step. Values 1 and 2 open the direct data hub form. Value
    /// 3 opens the IDM form with TserviceOverCloud=true as a route value, which becomes a query
    /// parameter bound to the GET parameter tserviceOverCloud. Value 0 and any other value, e.g. 5,
    /// open the IDM form without the flag.
    /// </summary>
    [HttpPost]
    public IActionResult RegisterStep0(int isDirectDatahubActive)
    {
        switch (isDirectDatahubActive)
        {
            case 1:
            case 2:
                return RedirectToAction(nameof(RegisterStep1_DirectDataHub));
            case 3:
                return RedirectToAction(nameof(RegisterStep1), new {TserviceOverCloud = true });
            case 0:
            default:
               return RedirectToAction(nameof(RegisterStep1));
        }
    }

    public IActionResult RegisterStep1_DirectDataHub()
    {
        try
        {
            // The form starts with an empty service URL plus the count of events not yet deleted.
            RegisterDeviceDirectDataHubViewModel vm = CreateRegisterDeviceDirectDataHubViewModel();
            return View(vm);
        }
        catch (Exception ex)
        {
            _logger.Fatal("", ex);
            // On failure the user lands on the Index view with an empty model and the error
            // message, not on the form.
            RegisterDeviceViewModel vm = RegisterDeviceViewModel.Create();
            ModelState.AddModelError("", ex.Message);
            return View(nameof(Index), vm);
        }
    }
    /// <summary>
    /// Registers directly against a data hub. The order matters: input is checked, the URL is
    /// built, and the connection is tested before anything is mapped or stored, so an unreachable
    /// hub is never registered.
    /// </summary>
    [HttpPost]
    public IActionResult RegisterStep1_DirectDataHub(RegisterDeviceDirectDataHubViewModel vm) //_DeviceRegisterService.Register
    {
        try
        {
            // The null-conditional also covers a missing view model, which fails here with the
            // "host required" text.
            if (string.IsNullOrWhiteSpace(vm?.ServiceUrl))
            {
                throw new Exception($"{nameof(RegisterStep1_DirectDataHub)} {WebAppText.RegisterDeviceIdmViewModel_IdmServiceHost_Required}");
            }
            if (string.IsNullOrWhiteSpace(vm?.DirectDatahubSecret))
            {
                throw new Exception($"Datahub-Secret is required");
            }

            // The service builds the full data hub URL from the entered host; an empty result
            // means no URL could be derived.
            string datahubServiceUrl = _DeviceRegisterService.BuildDatahubServiceUrl(vm.ServiceUrl);
            if (string.IsNullOrWhiteSpace(datahubServiceUrl))
            {
                throw new Exception($"{nameof(RegisterStep1)} {WebAppText.RegisterDeviceIdmViewModel_IdmServiceUrl_NotFound}");
            }

            // The connection is tested with the entered secret and the SSL validation choice from
            // the form; a false result aborts with the "not reachable" text.
            if (!_DeviceRegisterService.CheckDataHubConnection(datahubServiceUrl, vm.DirectDatahubSecret, true, vm.IsActiveDisabledSslCertificateValidation))
            {
                throw new Exception(WebAppText.RegisterDeviceIdmViewModel_DataHubNichtErreichbar);
            }


            // AutoMapper copies the form fields. The next lines override the state and replace the
            // raw input with the built URL, so the stored URL is the one that passed the
            // connection check.
            RegisterDeviceModel model = MapConfigWebApp.GetMapper().Map<RegisterDeviceDirectDataHubViewModel, RegisterDeviceModel>(vm!);
            model.RegisterDeviceState = EnumRegisterDeviceState.DirectDataHubSecretEntered;
            model.ServiceUrl = datahubServiceUrl;
            bool isDataHubOnly = false;
            // Here the principal is the data hub secret itself with isDataHubOnly false, unlike
            // the IDM path, where GetAuthPrincipalModelFromJwtToken builds it from a JWT with
            // isDataHubOnly true.
            var authPrincipalModel = new AuthPrincipalModel(vm.DirectDatahubSecret,  isDataHubOnly);

            // A null result from Register means the device was not created; the form is shown
            // again with the posted values and a generic error.
            model = _DeviceRegisterService.Register(model, authPrincipalModel);
            if (model == null)
            {
                _logger.LORVENIAError($"{nameof(RegisterStep1_DirectDataHub)} Device Erstellen an '{vm.ServiceUrl}' nicht möglich.");
                ModelState.AddModelError("", WebAppText.RegisterDevice_ErrorMsg_DeviceNotRegistered);
                return View(vm);
            }

            return RedirectToAction("Index");
        }
        catch (Exception ex)
        {
            // Any validation or connection error is shown on the same form, so the user can
            // correct the host or secret.
            _logger.Fatal("", ex);
            ModelState.AddModelError("", ex.Message);
            return View(vm);
        }
    }


    /// <summary>
    /// Entry of the IDM path; tserviceOverCloud arrives as the query value set by RegisterStep0 for
    /// option 3.
    /// </summary>
    public IActionResult RegisterStep1(bool tserviceOverCloud = false)
    {
        try
        {
            // Both cookies are cleared so a URL or JWT left from an earlier attempt cannot reach
            // RegisterStep2.
            HttpContext.Response.Cookies.Delete(_IdmServiceUrlCookieName);
            HttpContext.Response.Cookies.Delete(_IdmJwtTokenCookieName);

            RegisterDeviceIdmViewModel vm = CreateRegisterDeviceIdmViewModel(tserviceOverCloud);
            return View(vm);
        }
        catch (Exception ex)
        {
            _logger.Fatal("", ex);
            RegisterDeviceViewModel vm = RegisterDeviceViewModel.Create();
            ModelState.AddModelError("", ex.Message);
            return View(nameof(Index),vm);
        }
    }

    /// <summary>
    /// Resolves the IDM service URL, stores it in a cookie and sends the browser to the auth
    /// server's logon page, which later returns to RegisterStep2.
    /// </summary>
    [HttpPost]
    public IActionResult RegisterStep1(RegisterDeviceIdmViewModel vm)
    {
        try
        {
            // Only the URL cookie is cleared here; it is written anew below once the URL is known.
            HttpContext.Response.Cookies.Delete(_IdmServiceUrlCookieName);

            if (string.IsNullOrWhiteSpace(vm?.IdmHostName))
            {
                throw new Exception($"{nameof(RegisterStep1)} {WebAppText.RegisterDeviceIdmViewModel_IdmServiceHost_Required}");
            }

            string? idmServiceUrl;

            // Input made of CustomServiceUrlPrefix followed by a URL is taken verbatim: the prefix
            // is cut off and the rest is used as the service URL without going through
            // BuildIdmServiceUrl.
            if (vm.IdmHostName.StartsWith(DeviceRegisterService.CustomServiceUrlPrefix))
            {
                idmServiceUrl = vm.IdmHostName.Substring(DeviceRegisterService.CustomServiceUrlPrefix.Length);
            }
            else
            {
                idmServiceUrl = _DeviceRegisterService.BuildIdmServiceUrl(vm.IdmHostName);
            }

            // Reached with an empty value when the builder finds no URL for the host, or when the
            // input was only the prefix.
            if (string.IsNullOrWhiteSpace(idmServiceUrl))
            {
                throw new Exception($"{nameof(RegisterStep1)} {WebAppText.RegisterDeviceIdmViewModel_IdmServiceUrl_NotFound}");
            }

            // The IDM setup client supplies the logon URL belonging to that service URL.
            string idAuthenticationLogonUrl = _IdmSetupClientService!.GetAuthenticationLogonUrlV2(idmServiceUrl);

            //redirect url: die Url zum Auth-Server:
            string? redirectUrl = GetRedirectUrl(idAuthenticationLogonUrl, vm.TServiceOverCloud);

            // The cookie is written only after the redirect URL was built, so a failure in
            // GetRedirectUrl leaves no URL cookie behind.
            this.SetCookieValue(_IdmServiceUrlCookieName, idmServiceUrl, HttpContext);

            _logger.LORVENIADebug($"{nameof(RegisterStep1)} Redirect to '{redirectUrl}'");
            // External redirect; the auth server is expected to call RegisterStep2 with a
            // transfertoken query parameter.
            return Redirect(redirectUrl);
        }
        catch (Exception ex)
        {
            _logger.Fatal("", ex);
            ModelState.AddModelError("", ex.Message);
            return View(vm);
        }
    }

    /// <summary>
    /// Return point from the auth server. The URL comes from the cookie and the identity from the
    /// transfertoken in the query; together they produce the selection view for Step2 POST.
    /// </summary>
    public IActionResult RegisterStep2()
    {
        _logger.LORVENIADebug($"{nameof(RegisterStep2)} ...");

        try
        {
            //Idm-Service-Url aus cookie holen:
            string? idmServiceUrl = GetIdmServiceUrlFromCookie();
            if (string.IsNullOrWhiteSpace(idmServiceUrl))
            {
                throw new Exception($"{nameof(RegisterStep2)} Idm-Service-Url not found in cookie");
            }
            // Besides returning the principal, this exchanges the transfertoken for a JWT and
            // stores it in the JWT cookie, which Step2 POST depends on.
            AuthPrincipalModel? authPrincipalModel = HandleTransfertoken(idmServiceUrl);

            RegisterDeviceViewModel vm = CreateViewModelRegisterStep2(authPrincipalModel, idmServiceUrl);
            if (vm == null)
            {
                throw new NullReferenceException($"{nameof(RegisterStep2)} could not create viewModel");
            }

            _logger.LORVENIADebug($"{nameof(RegisterStep2)} success.");
            return View(vm);
        }
        catch (Exception err)
        {
            // On any failure the JWT cookie is removed and the Step1 form is shown again without
            // the cloud flag, so the user starts the logon anew.
            HttpContext.Response.Cookies.Delete(_IdmJwtTokenCookieName);

            _logger.LORVENIAFatal($"{nameof(RegisterStep2)}", err);

            RegisterDeviceIdmViewModel vm = CreateRegisterDeviceIdmViewModel(false);
            ModelState.AddModelError("", err.Message);
            return View(nameof(RegisterStep1), vm);
        }
    }

    /// <summary>
    /// Completes IDM registration with the selections posted from the Step2 view.
    /// </summary>
    [HttpPost]
    public IActionResult RegisterStep2(RegisterDeviceViewModel vm) //_DeviceRegisterService.Register
    {
        // Mapping happens before the try so the catch block can still build a fallback view from
        // the posted values.
        RegisterDeviceModel model = MapConfigWebApp.GetMapper().Map<RegisterDeviceViewModel, RegisterDeviceModel>(vm!);
        try
        {
            // The identity comes from the JWT cookie written in Step2 GET.
            AuthPrincipalModel? authPrincipalModel = HandleAuthCookie();
            if (authPrincipalModel == null)
            {
                throw new Exception($"{nameof(RegisterStep2)} AuthPrincipalModel null");
            }

            // The mandant token is taken from the authenticated principal, so a value posted from
            // the form does not decide it.
            model.MandantToken = authPrincipalModel.MandantToken;
            model.RegisterDeviceState = EnumRegisterDeviceState.IdmUriEntered;
            model = _DeviceRegisterService.Register(model, authPrincipalModel);
            if (model == null)
            {
                _logger.LORVENIAError($"{nameof(RegisterStep2)} Device Erstellen an '{vm.ServiceUrl}' nicht möglich.");
                ModelState.AddModelError("", WebAppText.RegisterDevice_ErrorMsg_DeviceNotRegistered);
                return View(vm);
            }

            // Cookies are cleared only after a successful registration; after a failure they
            // remain for another attempt.
            HttpContext.Response.Cookies.Delete(_IdmServiceUrlCookieName);
            HttpContext.Response.Cookies.Delete(_IdmJwtTokenCookieName);

            _logger.LORVENIADebug($"{nameof(RegisterStep2)} Device registered at '{vm.ServiceUrl}'.");
            return RedirectToAction("Index");
        }
        catch (Exception ex)
        {
            _logger.Fatal($"{nameof(RegisterStep2)}-Post", ex);

            // Tries to rebuild the full selection lists for the error view.
            RegisterDeviceViewModel? vmReconstructed = null;
            try
            {
                // This succeeds only when the current request still carries transfertoken in its
                // query; otherwise HandleTransfertoken throws, which is logged below. On success
                // it also writes the JWT cookie again.
                AuthPrincipalModel? authPrincipalModel = HandleTransfertoken();
                vmReconstructed = CreateViewModelRegisterStep2(authPrincipalModel);
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal($"{nameof(RegisterStep2)}-Post {nameof(CreateViewModelRegisterStep2)}", exc);
            }

            // Fallback view: the posted data with empty device lists, still keeping the selected
            // Tuercontroller and Zeiterfassungsgeraet tokens and the cloud flag.
            vmReconstructed ??= RegisterDeviceViewModel.CreateFromModel(model, new ZkmTuercontrollerModel[0], model.ZkmTuercontrollerToken, new ZwZeiterfassungsgeraetModel[0], model.ZwmZeiterfassungsgeraetToken, vm.TServiceOverCloud);

            ModelState.AddModelError("", ex.Message);
            return View(vmReconstructed);
        }
    }

    /// <summary>
    /// Builds the Step2 view: a registration model for the IDM service plus the selectable
    /// Tuercontroller and Zeiterfassungsgeraet lists. When no URL is passed, the cookie value is
    /// used.
    /// </summary>
    private RegisterDeviceViewModel CreateViewModelRegisterStep2(AuthPrincipalModel authPrincipalModel, string? idmServiceUrl = null)
    {
        if (authPrincipalModel == null)
        {
            throw new NullReferenceException($"{nameof(CreateViewModelRegisterStep2)} AuthPrincipalModel is null");
        }

        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            idmServiceUrl = GetIdmServiceUrlFromCookie();
        }

        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            throw new Exception($"{nameof(CreateViewModelRegisterStep2)} Idm-Service-Url not found in cookie");
        }

        // The cloud flag is read from the current request's query, i.e. the TServiceOverCloud
        // value that GetRedirectUrl put into the return URL.
        bool tserviceOverCloud = ParseQueryStringForTServiceOvercloud();
        RegisterDeviceModel? model = _DeviceRegisterService.CreateRegisterDeviceModelForIdm(idmServiceUrl, authPrincipalModel);
        List<ZkmTuercontrollerModel> zkmTuercontrollerList = new List<ZkmTuercontrollerModel>();
        // The Tuercontroller list is filled only when IsTCAvailable reports true; otherwise it
        // stays empty.
        if (_DeviceIdentityService.IsTCAvailable())
        {
            // With the cloud flag there is no remote lookup. The list holds a single placeholder,
            // and its token is preselected when the model has none.
            if (tserviceOverCloud)
            {
                ZkmTuercontrollerModel zkm = ZutrittskontrolleManagementClientService.GetTServiceTuercontrollerPlaceholder();
                zkmTuercontrollerList.Add(zkm);
                if (string.IsNullOrWhiteSpace(model.ZkmTuercontrollerToken))
                {
                    model.ZkmTuercontrollerToken = zkm.TuercontrollerToken;
                }
            }
            else
            {
                // Without the flag, a client bound to the IDM URL and principal fetches every
                // Tuercontroller from the remote service.
                IZutrittskontrolleManagementClientService zkClient = _ZkClientFactoryService.CreateZutrittkontrolleManagementClient(idmServiceUrl, authPrincipalModel);
                zkmTuercontrollerList.AddRange(zkClient.GetAllTuercontroller());
            }
        }

        List<ZwZeiterfassungsgeraetModel> zwZeiterfassungsgeraetModelList = new List<ZwZeiterfassungsgeraetModel>();
        // The same rule applies to Zeiterfassungsgeraet entries, gated by IsZTAvailable:
        // placeholder and preselected token with the cloud flag, full remote list without it.
        if (_DeviceIdentityService.IsZTAvailable())
        {
            if (tserviceOverCloud)
            {
                ZwZeiterfassungsgeraetModel zwm = ZeitwirtschaftManagementClientService.GetTServiceZeiterfassungsgeraetPlaceholder();
                zwZeiterfassungsgeraetModelList.Add(zwm);
                if (string.IsNullOrWhiteSpace(model.ZwmZeiterfassungsgeraetToken))
                {
                    model.ZwmZeiterfassungsgeraetToken = zwm.ZeiterfassungsgeraetToken;
                }
            }
            else
            {

                IZeitwirtschaftManagementClientService zwClient = _ZwClientFactoryService.CreateZeitwirtschaftManagementClient(idmServiceUrl, authPrincipalModel);
                zwZeiterfassungsgeraetModelList.AddRange(zwClient.GetAllZeiterfassungsgeraet());
            }
        }

        // The model's tokens, possibly set from the placeholders above, become the preselected
        // entries.
        return RegisterDeviceViewModel.CreateFromModel(model, zkmTuercontrollerList.ToArray(), model.ZkmTuercontrollerToken, zwZeiterfassungsgeraetModelList.ToArray(), model.ZwmZeiterfassungsgeraetToken, tserviceOverCloud);
    }

    /// <summary>
    /// Deregisters the device and resets the local registration data. The inner finally runs Reset
    /// even when Unregister throws, and that exception still reaches the outer catch, which marks
    /// the error.
    /// </summary>
    [HttpPost]
    public IActionResult Unregister(RegisterDeviceViewModel vm) //_DeviceRegisterService.Unregister()
    {
        bool isAnyError = false;
        try
        {
            try
            {
                _DeviceRegisterService.Unregister();
            }
            finally
            {
                // Alle Devicecontroller-Daten in Datenbank sind gelöscht, auch die Identity
                // Somit auch die Cache-Referenz JwtSecurityToken im MemoryCache     
                _DeviceRegisterDataService.Reset(); 
            }
        }
        catch (Exception ex)
        {
            _logger.LORVENIAError($"{nameof(Unregister)}", ex);
            isAnyError = true;
        }
        // On error the Index view is shown with the posted model and a fixed message, not the
        // exception text.
        if (isAnyError)
        {
            ModelState.AddModelError("", WebAppText.RegisterDevice_ErrorMsg_UnregisterDeviceIdm);
            return View(nameof(Index), vm);
        }

        _logger.LORVENIADebug($"{nameof(RegisterStep2)} Device unregistered from '{vm.ServiceUrl}'.");
        return RedirectToAction("Index");
    }

    /// <summary>
    /// Builds the auth server URL. The return URL is the application's base with the path from the
    /// controller and action names, e.g. "RegisterDevice/RegisterStep2?TServiceOverCloud=True". The
    /// logon URL then gets the query "ReturnUrl=&lt;that return URL&gt;". Setting Query on the
    /// UriBuilder replaces any query the logon URL already had.
    /// </summary>
    private string GetRedirectUrl(string logonUrl, bool tserviceOverCloud)
    {
        if (string.IsNullOrWhiteSpace(logonUrl))
        {
            throw new ArgumentNullException(nameof(logonUrl));
        }

        // bool.TrueString and bool.FalseString yield "True" and "False", which bool.TryParse reads
        // back in ParseQueryStringForTServiceOvercloud.
        string tserviceOverCloudValue = tserviceOverCloud ? bool.TrueString : bool.FalseString;

        string returnUrl = new UriBuilder(RenbetixHttpContext.AppBaseUrl)
        {
            Path = $"{nameof(RegisterDeviceController).Replace("Controller", "")}/{nameof(RegisterStep2)}",
            Query = $"{_TServiceOverCloudQueryKey}={tserviceOverCloudValue}"
        }
        .ToString();

        string redirectUrl = new UriBuilder(logonUrl)
        {
            Query = $"ReturnUrl={returnUrl}"
        }
        .ToString();

        return redirectUrl;
    }

    /// <summary>
    /// Never returns an empty value: a missing or blank cookie throws ArgumentNullException with
    /// the cookie name in its message.
    /// </summary>
    private string? GetIdmServiceUrlFromCookie()
    {
        string? idmServiceUrl = this.GetCookieValue(_IdmServiceUrlCookieName, HttpContext);
        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            throw new ArgumentNullException($"{_IdmServiceUrlCookieName} not found");
        }
        return idmServiceUrl;
    }

    private RegisterDeviceIdmViewModel CreateRegisterDeviceIdmViewModel(bool tserviceOverCloud = false)
    {
        // The count of events not deleted is passed to the IDM view model together with the
        // default IDM host.
        int count = _EventService.GetNotDeletedCount();
        return RegisterDeviceIdmViewModel.Create(_DeviceRegisterService.GetDefaultIdmHost(), count, tserviceOverCloud);
    }

    /// <summary>
    /// The data hub form starts with an empty service URL and the same event count.
    /// </summary>
    private RegisterDeviceDirectDataHubViewModel CreateRegisterDeviceDirectDataHubViewModel()
    {
        int count = _EventService.GetNotDeletedCount();
        return RegisterDeviceDirectDataHubViewModel.Create(string.Empty, count);
    }


    /// <summary>
    /// AJAX helper: status 200 with the builder's result for the host, or status 400 with the
    /// exception message wrapped in a DirectDataHubJsonResult.
    /// </summary>
    [HttpPost]
    public IActionResult GetDatahubServiceUrl(string host)
    {
        try
        {
            return new JsonResult(_DeviceRegisterService.GetDatahubServiceUrlBuilderResultModel(host)) { StatusCode = (int)HttpStatusCode.OK };
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"{nameof(RegisterDeviceController)}.{nameof(GetDatahubServiceUrl)}", ex);
            return new JsonResult(new DirectDataHubJsonResult<string>(ex.Message)) { StatusCode = (int)HttpStatusCode.BadRequest };
        }
    }

    /// <summary>
    /// Same contract as GetDatahubServiceUrl, but for the IDM service URL.
    /// </summary>
    [HttpPost]
    public IActionResult GetIdmServiceUrl(string host)
    {
        try
        {
            return new JsonResult(_DeviceRegisterService.GetIdmServiceUrlBuilderResultModel(host)) { StatusCode = (int)HttpStatusCode.OK };
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"{nameof(RegisterDeviceController)}.{nameof(GetIdmServiceUrl)}", ex);
            return new JsonResult(new DirectDataHubJsonResult<string>(ex.Message)) { StatusCode = (int)HttpStatusCode.BadRequest };
        }
    }

    /// <summary>
    /// AJAX check used before posting the data hub form. It builds the URL and tests the connection
    /// with the same arguments as the POST action, returning 200 with the OK text or 400 with the
    /// error message.
    /// </summary>
    [HttpPost]
    public IActionResult BuildUrlAndCheckDataHubConnection(string host, string directDatahubSecret, bool isDisabledSslCertificateValidation = false)
    {
        try
        {
            _logger.LORVENIADebug($"{nameof(RegisterDeviceController)}.{nameof(BuildUrlAndCheckDataHubConnection)} host '{host}' isDisabledSslCertificateValidation '{isDisabledSslCertificateValidation}'");

            string buildedServiceUrl = _DeviceRegisterService.BuildDatahubServiceUrl(host);

            if (!_DeviceRegisterService.CheckDataHubConnection(buildedServiceUrl, directDatahubSecret, true, isDisabledSslCertificateValidation))
            {
                throw new Exception(WebAppText.RegisterDeviceIdmViewModel_DataHubNichtErreichbar);
            }

            return new JsonResult(WebAppText.RegisterDevice_RegisterStep1_DirectDataHub_BuildUrlAndCheckDataHubConnection_ResultOk) { StatusCode = (int)HttpStatusCode.OK };
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"{nameof(RegisterDeviceController)}.CheckDataHubConnection", ex);
            return new JsonResult(new DirectDataHubJsonResult<string>(ex.Message)) { StatusCode = (int)HttpStatusCode.BadRequest };
        }
    }

    /// <summary>
    /// Reads the cloud flag from the full request URL. A missing key, an unparsable value such as
    /// "yes", or any exception while parsing gives false; "True" or "true" gives true.
    /// </summary>
    private bool ParseQueryStringForTServiceOvercloud()
    {
        bool tserviceOverCloud = false;
        try
        {
            // The whole encoded URL is decoded and loaded into a UriBuilder so its Query part can
            // be parsed into key/value pairs.
            string queryString = HttpUtility.UrlDecode(HttpContext.Request.GetEncodedUrl());
            UriBuilder b = new UriBuilder(queryString);

            if (bool.TryParse(HttpUtility.ParseQueryString(b.Query).Get(_TServiceOverCloudQueryKey), out bool tserviceOverCloudRequested))
            {
                tserviceOverCloud = tserviceOverCloudRequested;
            }
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"{nameof(RegisterDeviceController)}.{nameof(ParseQueryStringForTServiceOvercloud)}", ex);
        }
        return tserviceOverCloud;
    }


    /// <summary>
    /// Rebuilds the principal for Step2 POST from the two cookies. Both must be present, and the
    /// JWT cookie must contain a readable token.
    /// </summary>
    private AuthPrincipalModel HandleAuthCookie()
    {
        string? idmServiceUrl = GetIdmServiceUrlFromCookie();
        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            throw new Exception("HandleAuthorization Idm-Service-Url not found in cookie");
        }

        //Auth-Cookie abrufen:
        string? jwt = this.GetCookieValue(_IdmJwtTokenCookieName, HttpContext);
        if (string.IsNullOrWhiteSpace(jwt))
        {
            throw new Exception("HandleAuthorization no jwtAuthCookie found");
        }

        return HandleJwtAuthCookie(jwt, idmServiceUrl);
    }

 

    /// <summary>
    /// Requires a transfertoken query parameter; without it ArgumentNullException is thrown. The
    /// service URL falls back to the cookie when none is passed.
    /// </summary>
    private AuthPrincipalModel HandleTransfertoken(string? idmServiceUrl = null)
    {
        if (!HttpContext.Request.Query.TryGetValue("transfertoken", out var transfertoken))
        {
            _logger.LORVENIADebug($"{nameof(HandleTransfertoken)} Transfertoken is null or empty!");
            throw new ArgumentNullException("transfertoken is null or empty");
        }

        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            idmServiceUrl = GetIdmServiceUrlFromCookie();
        }

        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            throw new Exception($"{nameof(HandleTransfertoken)} Idm-Service-Url not found in cookie");
        }

        return HandleJwtTransfertoken(transfertoken!, idmServiceUrl);
    }


    /// <summary>
    /// Exchanges the transfertoken for a JWT through the IDM authentication client, then decodes
    /// the JWT into a principal. Decoding comes before SetJwtAuthCookie, and it throws on an
    /// unreadable token, so only a decodable JWT is ever stored in the cookie.
    /// </summary>
    private AuthPrincipalModel? HandleJwtTransfertoken(string transfertoken, string idmServiceUrl )
    {
        if (string.IsNullOrWhiteSpace(transfertoken))
        {
            throw new ArgumentNullException(nameof(transfertoken));
        }
        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            throw new ArgumentNullException(nameof(idmServiceUrl));
        }

        Authentication.Client.AuthenticationClient? client = _IdmClientFactoryService.CreateIdmAuthenticationClient(idmServiceUrl);
        if (client == null)
        {
            throw new Exception($"{nameof(HandleJwtTransfertoken)} {WebAppText._error_msg_keineServiceVerbindung}");
        }
        string jwt = client.GetJWTTokenV2(transfertoken);
        if (string.IsNullOrWhiteSpace(jwt))
        {
            _logger.LORVENIAError($"{nameof(RegisterDeviceController)}.{nameof(HandleJwtTransfertoken)} JWT for Transfertoken is null or empty!");
            throw new Exception($"{WebAppText._error_msg_AuthentifizierungNichtMoeglich}");
        }

        AuthPrincipalModel? authPrincipalModel = GetAuthPrincipalModelFromJwtToken(jwt);
        //remote-cookie:
        SetJwtAuthCookie(jwt, client.GetAuthCookieValidity());

        _logger.LORVENIADebug($"{nameof(RegisterDeviceController)}.{nameof(HandleJwtTransfertoken)} succeeded");
        return authPrincipalModel;
    }

    /// <summary>
    /// Extracts the JWT from the cookie payload and decodes it. When the "jwt" key is missing or
    /// blank, the cookie is deleted before throwing, so the next logon starts without it.
    /// </summary>
    private AuthPrincipalModel HandleJwtAuthCookie(string jwtAuthCookie, string idmServiceUrl)
    {
        if (string.IsNullOrWhiteSpace(jwtAuthCookie))
        {
            throw new ArgumentNullException(nameof(jwtAuthCookie) + " is null or empty");
        }
        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            throw new ArgumentNullException(nameof(idmServiceUrl));
        }

        IDictionary<string, string> jwtAuthCookieDict = FromLegacyCookieString(jwtAuthCookie);
        if (!jwtAuthCookieDict.TryGetValue(_IdmJwtTokenCookieValue, out var jwt))
        {
            _logger.LORVENIAError("authCookie enthaelt JWTToken nicht");
            DeleteJwtAuthCookie();
            throw new Exception("authCookie enthaelt JWTToken nicht");
        }

        if (string.IsNullOrWhiteSpace(jwt))
        {
            _logger.LORVENIAError("jwt Cookie is null or empty!");
            DeleteJwtAuthCookie();
            throw new Exception("jwt Cookie is null or empty!");
        }

        AuthPrincipalModel? authPrincipalModel = GetAuthPrincipalModelFromJwtToken(jwt);
        if (authPrincipalModel == null)
        {
            throw new Exception($"{nameof(HandleJwtAuthCookie)}: {nameof(authPrincipalModel)} is null");
        }

        _logger.LORVENIADebug($"{nameof(RegisterDeviceController)}.{nameof(HandleJwtAuthCookie)} succeeded");
        return authPrincipalModel;
    }

    /// <summary>
    /// Parses "a=b&amp;c=d" into {a: b, c: d}. A segment without '=' makes kvp[1] throw. A repeated
    /// key makes ToDictionary throw. A value containing '=' keeps only the text before its first
    /// '='.
    /// </summary>
    private IDictionary<string, string> FromLegacyCookieString(string legacyCookie)
    {
        return legacyCookie.Split('&')
                           .Select(s =>
                           {
                               return s.Split('=');
                           })
                           .ToDictionary(kvp => kvp[0], kvp => kvp[1]);
    }

    /// <summary>
    /// Inverse of FromLegacyCookieString: {jwt: abc} becomes "jwt=abc". Keys and values are written
    /// as they are, with no escaping of '&amp;' or '='.
    /// </summary>
    private string ToLegacyCookieString(IDictionary<string, string> dict)
    {
        return String.Join("&", dict.Select(kvp =>
        {
            return String.Join("=", new string[2] { kvp.Key, kvp.Value });
        }));
    }


    /// <summary>
    /// Overwrites the cookie with an empty value that expired a day ago, so the browser drops it.
    /// </summary>
    private void DeleteJwtAuthCookie()
    {
        this.SetCookieValue(_IdmJwtTokenCookieName, string.Empty, HttpContext, true, DateTimeOffset.Now.AddDays(-1));
    }

    private void SetJwtAuthCookie(string jwtToken, int authCookieValidity)
    {
        if (string.IsNullOrWhiteSpace(jwtToken))
        {
            throw new ArgumentNullException(nameof(jwtToken));
        }

        _logger.LORVENIADebug($"{nameof(RegisterDeviceController)}.SetAuthCookie '{_IdmJwtTokenCookieName}' ...");

        // Example: a validity of 1 gives an expiry exactly one day from now. DateTimeOffset.Now
        // uses the server's local offset.
        DateTimeOffset expires = DateTimeOffset.Now.AddDays(authCookieValidity);

        var dict = new Dictionary<string, string> { { _IdmJwtTokenCookieValue, jwtToken } };
        string cookiePayload = ToLegacyCookieString(dict);

        this.SetCookieValue(_IdmJwtTokenCookieName, cookiePayload, HttpContext, true, expires);

        _logger.LORVENIADebug($"{nameof(RegisterDeviceController)}.SetAuthCookie '{_IdmJwtTokenCookieName}' Expires '{expires}'");
    }




    /// <summary>
    /// Turns a JWT string into the principal used for registration. ReadJwtToken decodes the
    /// compact token into header and claims and throws on malformed text. GetAuthenticationModel
    /// then supplies user name, mandant token and mandant short name. A null result at either step
    /// deletes the JWT cookie and throws.
    /// </summary>
    private AuthPrincipalModel GetAuthPrincipalModelFromJwtToken(string jwtToken)
    {
        if (string.IsNullOrWhiteSpace(jwtToken))
        {
            throw new ArgumentNullException(nameof(jwtToken));
        }

        _logger.LORVENIADebug($"{nameof(RegisterDeviceController)}.{nameof(GetAuthPrincipalModelFromJwtToken)} ... ");

        JwtSecurityToken? jwtSecurityToken = new JwtSecurityTokenHandler().ReadJwtToken(jwtToken);
        if (jwtSecurityToken == null)
        {
            _logger.LORVENIAError($"{nameof(RegisterDeviceController)}.{nameof(GetAuthPrincipalModelFromJwtToken)} JWT-Authentication failed. {nameof(jwtSecurityToken)} null");
            DeleteJwtAuthCookie();
            throw new Exception($"{nameof(jwtSecurityToken)} not found");
        }

        var authenticationModel = jwtSecurityToken.GetAuthenticationModel();
        if (authenticationModel == null)
        {
            _logger.LORVENIAError($"{nameof(RegisterDeviceController)}.{nameof(GetAuthPrincipalModelFromJwtToken)} JWT-Authentication failed. jwtClaimAuthToken null or empty");
            DeleteJwtAuthCookie();
            throw new Exception($"jwtClaimAuthToken for JWT not found");
        }

        // Principals built from an IDM JWT are created with isDataHubOnly true, unlike the direct
        // data hub path, which passes false.
        bool isDataHubOnly = true;
        AuthPrincipalModel authPrincipalModel = new AuthPrincipalModel(jwtToken, isDataHubOnly, authenticationModel.UserName, authenticationModel.MandantToken, authenticationModel.MandantKurzname);

        if (authPrincipalModel == null)
        {
            throw new Exception($"{nameof(GetAuthPrincipalModelFromJwtToken)}: {nameof(authPrincipalModel)} is null");
        }

        _logger.LORVENIADebug($"{nameof(RegisterDeviceController)}.{nameof(GetAuthPrincipalModelFromJwtToken)} completed");
        return authPrincipalModel;
    }




}
