/*
 * Fills the read-only overview page of the time-recording terminal by collecting data from six
 * services resolved out of the Unity container in the constructor. CreateUebersichtViewModel puts
 * together the corporate-identity logo path, the icon file, the UI style parameters, the first
 * hardware parameter set and the enabled ZEManager-scope settings into one view model. If any of
 * these calls fails, Index logs the error as fatal and shows an empty model with the exception
 * message.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using log4net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class ZeiterfassungController : Controller
{
    private static readonly ILog _logger =
        LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

    private readonly IModelConfiguration _Configuration;
    private readonly IEinstellungService _EinstellungService;
    private readonly IHardwareParameterService _HardwareParameterService;
    private readonly IZeiterfassungscontrollerIconLibService _ZEIconLibService;
    private readonly IZTCorporateIdentityLogoGetHandler _ZTCorporateIdentityLogoGetHandler;
    private readonly IUserInterfaceStyleParameterService _UserInterfaceParameterService;

    /// <summary>
    /// Each service is resolved in turn, and a null result throws ArgumentNullException, so the
    /// controller cannot be built with any service missing.
    /// </summary>
    public ZeiterfassungController()
    {
        _Configuration = UnityConfigWebApp.GetConfiguredContainer()
                             .Resolve<IModelConfiguration>() ??
                         throw new ArgumentNullException(nameof(_Configuration));

        _ZEIconLibService = UnityConfigWebApp.GetConfiguredContainer()
                                .Resolve<IZeiterfassungscontrollerIconLibService>() ??
                            throw new ArgumentNullException(nameof(_ZEIconLibService));

        _UserInterfaceParameterService = UnityConfigWebApp.GetConfiguredContainer()
                                             .Resolve<IUserInterfaceStyleParameterService>() ??
                                         throw new ArgumentNullException("userInterfaceParameterService");

        _HardwareParameterService = UnityConfigWebApp.GetConfiguredContainer()
                                        .Resolve<IHardwareParameterService>() ??
                                    throw new ArgumentNullException("hardwareParameterService");

        _EinstellungService = UnityConfigWebApp.GetConfiguredContainer()
                                  .Resolve<IEinstellungService>() ??
                              throw new ArgumentNullException("einstellungService");

        _ZTCorporateIdentityLogoGetHandler = UnityConfigWebApp.GetConfiguredContainer()
                                                 .Resolve<IZTCorporateIdentityLogoGetHandler>() ??
                                             throw new ArgumentNullException("corporateIdentityLogopathGetHandler");
    }

    public IActionResult Index()
    {
        try
        {
            // Every service is queried on each request, so the page always shows current values.
            var model = CreateUebersichtViewModel();
            return View(model);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("ZeiterfassungController", ex);
            // A plain new model is used here because the factory path is the one that failed.
            var model = new ZeiterfassungUebersichtViewModel();

            ModelState.AddModelError(string.Empty, ex.Message);
            return View(model);
        }
    }

    /// <summary>
    /// Queries all services in order and hands their results to the view-model factory; an
    /// exception from any of them reaches the catch in Index.
    /// </summary>
    private ZeiterfassungUebersichtViewModel CreateUebersichtViewModel()
    {
        
        //===== Corporate Identity
        var corporateIdentityResponse = _ZTCorporateIdentityLogoGetHandler.GetFilePath();
        var iconFileDaten = _ZEIconLibService.GetFile();
        //===== WizardData
        var uiStyleParameterViewModel = ZTUserInterfaceStyleParameterViewModel.CreateViewModel(_UserInterfaceParameterService.Get(), null);
        // Only the first hardware parameter record is used; when there is none, FirstOrDefault
        // passes null to the factory.
        var hardwareParameterViewModel = ZTHardwareParameterViewModel.CreateViewModel(_HardwareParameterService.GetAll().FirstOrDefault());
        // Keeps only enabled ZEManager settings and sorts them by display name. For example,
        // enabled "B", enabled "A" and disabled "C" give the array [A, B].
        var allowTimeChangeConfigurationViewModel = ZTEinstellungListViewModel.CreateFromModel(
            _EinstellungService.GetAllCurrent(EnumEinstellungScope.ZEManager).Where(e => e.IsEnabled).OrderBy(e => e.DisplayName).ToArray()
        );
        return ZeiterfassungUebersichtViewModel.CreateViewModel(
            corporateIdentityResponse,
            iconFileDaten,
            uiStyleParameterViewModel,
            hardwareParameterViewModel,
            allowTimeChangeConfigurationViewModel);
    }
}
