/*
 * Shows the profile signing settings and saves edits for the ZK and ZW sections from one posted
 * overview model. Edit maps each section to the business model. In manual mode it replaces the key
 * with the uploaded file's content and records the sanitized file name as the key source, then
 * hands the model to the edit handler. Update asks the permission service to download signing
 * data. Every action ends by rebuilding the overview from the get handler, so the page always
 * shows stored values, with any failure shown as a ModelState error.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Reflection;
using log4net;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class ProfilSignierungController : Controller
{
    private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameWebApp);

    private readonly IProfilSignierungGetHandler _ProfilSignierungGetHandler;
    private readonly IProfilSignierungEditHandler _ProfilSignierungEditHandler;
    private readonly IBerechtigungService _BerechtigungService;

    public ProfilSignierungController()
    {
        var profilSignierungGetHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IProfilSignierungGetHandler>();
        _ProfilSignierungGetHandler = profilSignierungGetHandler ?? throw new ArgumentNullException(nameof(profilSignierungGetHandler));
        var profilSignierungEditHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IProfilSignierungEditHandler>();
        _ProfilSignierungEditHandler = profilSignierungEditHandler ?? throw new ArgumentNullException(nameof(profilSignierungEditHandler));
        var berechtigungService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IBerechtigungService>();
        _BerechtigungService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService));
    }

    public IActionResult Index()
    {
        try
        {
            var uebersichtViewModel = CreateUebersichtViewModel();
            return View(uebersichtViewModel);
        }
        catch (Exception ex)
        {
            _Logger.LORVENIAFatal(string.Empty, ex);
            ModelState.AddModelError("", ex.Message);

            // The empty fallback model needs no handler call, so the error view still renders when
            // GetAll fails.
            var uebersichtViewModel = ProfilSignierungUebersichtViewModel.Create();
            return View(uebersichtViewModel);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Index(ProfilSignierungUebersichtViewModel editViewModel)
    {
        try
        {
            if (editViewModel == null)
            {
                throw new ArgumentNullException(nameof(editViewModel));
            }

            // Sections missing from the post are skipped. ZK is saved before ZW, and an exception
            // from ZK leaves ZW unsaved.
            if (editViewModel.ProfilSignierungZKViewModel is { })
            {
                Edit(editViewModel.ProfilSignierungZKViewModel);
            }

            if (editViewModel.ProfilSignierungZWViewModel is { })
            {
                Edit(editViewModel.ProfilSignierungZWViewModel);
            }

            // Clearing ModelState makes the re-rendered form show the freshly loaded values
            // instead of the posted ones, which tag helpers would otherwise prefer.
            ModelState.Clear();
        }
        catch (Exception ex)
        {
            // Unlike the Index GET, this error is not logged; only the message reaches the page.
            ModelState.AddModelError("", ex.Message);
        }

        editViewModel = CreateUebersichtViewModel();
        return View(nameof(Index), editViewModel);
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Update()
    {
        try
        {
            _BerechtigungService.DownloadSignierung();
            ModelState.Clear();
        }
        catch (Exception ex)
        {
            ModelState.AddModelError("", ex.Message);
        }
        // Rebuilt after the download attempt either way, so newly fetched entries appear at once.
        var uebersichtViewModel = CreateUebersichtViewModel();
        return View(nameof(Index), uebersichtViewModel);
    }

    private ProfilSignierungUebersichtViewModel CreateUebersichtViewModel()
    {
        var allProfilSignierungen = _ProfilSignierungGetHandler.GetAll();
        return ProfilSignierungUebersichtViewModel.Create(allProfilSignierungen);
    }

    private LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ProfilSignierungModel? Edit(ProfilSignierungViewModel viewModel)
    {
        if (viewModel == null)
        {
            return null;
        }

        // Mapping runs for every mode. Only Manuel then overwrites the key and key source; other
        // modes are saved exactly as mapped.
        var profilSignierungModel = MapConfigWebApp.GetMapper().Map<ProfilSignierungViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ProfilSignierungModel>(viewModel);
        if (viewModel.Mode == ProfilSignierungModeEnum.Manuel)
        {
            if (viewModel.RsaKeyFile == null)
            {
                // Manual mode without an uploaded file aborts with a localized business error,
                // which the calling post shows as a page error.
                throw new BusinessLayerException(Resources.WebAppText.KeyUpdateController_ErrorMsg_BitteDateiWaehlen);
            }

            profilSignierungModel.Key = ProfilSignierungViewModel.GetFileContent(viewModel.RsaKeyFile!);
            // Only the sanitized upload name is formatted into the key-source text stored with the
            // key.
            var filename = FileHelper.SanitizeFilename(viewModel.RsaKeyFile.FileName, string.Empty);
            profilSignierungModel.LastKeySource = string.Format(Resources.WebAppText.ProfilSignierung_Edit_LastKeySource_File, filename);
        }

        return _ProfilSignierungEditHandler.Edit(profilSignierungModel);
    }
}
