/*
 * Configures transponder types. Index(GET) lists all types except one with a fixed Id. Index(POST)
 * rebuilds models from the submitted list with CreateFromViewModel and saves them with EditAll. It
 * then shows the same page again instead of redirecting, so it must rebuild the dropdown lists
 * itself. CheckKonvertierung returns JSON {result} holding either the converted text or an error
 * message. Only BusinessLayerException is caught; other exceptions propagate.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using Microsoft.AspNetCore.Mvc;
using System.Linq;
using Unity;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    /// <summary>
    /// Controller für <see cref="TransponderEinstellungenModel"/> model
    /// </summary>
    public class TransponderEinstellungenController : Controller
    {
        /// <summary>
        /// <see cref="ITransponderEinstellungenService"/>
        /// </summary>
        private ITransponderEinstellungenService _TransponderEinstellungenService;

        /// <summary>
        /// Constructor
        /// </summary>
        public TransponderEinstellungenController()
        {
            // The service is resolved from the Unity container. A null result throws with the
            // local variable's name.
            var transponderEinstellungenService = UnityConfigWebApp
                                                                .GetConfiguredContainer()
                                                                .Resolve<ITransponderEinstellungenService>();

            _TransponderEinstellungenService =
                transponderEinstellungenService ?? throw new ArgumentNullException(nameof(transponderEinstellungenService));
        }

        /// <summary>
        /// Zur Seite Index zur Ansicht aller Transpondertypen zur Konfiguration
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// Damit ein Benutzer sich verschiedene Transponder-Komponenten (Typen) ansehen kann
        /// </remarks>
        public IActionResult Index()
        {
            try
            {
                // The entry with this fixed Id is left out of the overview. The Guid.Parse inside
                // the lambda runs once for each element.
                var vm = TransponderEinstellungenUebersichtViewModel.Create(
                            _TransponderEinstellungenService.GetAll()
                                .Where(t => t.Id != Guid.Parse("00000000-bbbb-0000-0000-000000000000")).ToArray()
                        );

                return View(vm);
            }
            catch (BusinessLayerException ex)
            {
                // On failure an empty overview is shown with the message.
                var vm = new TransponderEinstellungenUebersichtViewModel();
                ModelState.AddModelError("", ex.Message);
                return View(vm);
            }
        }

        /// <summary>
        /// Speichern aller Transpondertypen
        /// </summary>
        /// <remarks>
        /// Damit ein Benutzer die Transpondertypen bearbeiten kann
        /// </remarks>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Index(TransponderEinstellungenUebersichtViewModel vm)
        {
            try
            {
                // rebuild model.
                var models = TransponderEinstellungenUebersichtViewModel.CreateFromViewModel(HttpContext, vm);

                // EditAll returns the saved models. These replace the rebuilt ones and feed the
                // transponder type dropdown.
                models = _TransponderEinstellungenService.EditAll(models);

                // create view model.
                vm.TransponderTypNamen = CreateDropDownItems.TransponderTypen(models, vm.TransponderTyp);

                // Option lists are not posted back with a form, so each row's four conversion
                // dropdowns are rebuilt from the value that row had selected. With 3 rows, that
                // makes 12 lists. The rows come from the posted vm, not from the saved models.
                for (int i = 0; i < vm.ListTransponderEinstellungen.Count; i++)
                {
                    vm.ListTransponderEinstellungen[i].TransponderKonvertierungsTypen_1 =
                        CreateDropDownItems.TransponderKonvertierungsTypen(
                            vm.ListTransponderEinstellungen[i].TransponderKonvertierung_1
                        );

                    vm.ListTransponderEinstellungen[i].TransponderKonvertierungsTypen_2 =
                        CreateDropDownItems.TransponderKonvertierungsTypen(
                            vm.ListTransponderEinstellungen[i].TransponderKonvertierung_2
                        );

                    vm.ListTransponderEinstellungen[i].TransponderKonvertierungsTypen_3 =
                        CreateDropDownItems.TransponderKonvertierungsTypen(
                            vm.ListTransponderEinstellungen[i].TransponderKonvertierung_3
                        );

                    vm.ListTransponderEinstellungen[i].TransponderKonvertierungsTypen_4 =
                        CreateDropDownItems.TransponderKonvertierungsTypen(
                            vm.ListTransponderEinstellungen[i].TransponderKonvertierung_4
                        );
                }

                return View(vm);
            }
            catch (BusinessLayerException ex)
            {
                ModelState.AddModelError("", ex.Message);
                // In this path the dropdowns are not rebuilt, and the view gets vm exactly as
                // posted.
                return View(vm);
            }
        }

        /// <summary>
        /// Prüft die Konvertierung einer Transponder-Kodierung für einen Transpondertypen
        /// </summary>
        /// <remarks>
        /// Liefert das Ergebnis der Konvertierung oder die Fehlermeldung als JSON
        /// </remarks>
        [HttpPost]
        public IActionResult CheckKonvertierung(int transponderTyp, string kodierungInput)
        {
            // Empty or whitespace input returns {result: ""} without calling the service.
            var result = string.Empty;
            if (string.IsNullOrWhiteSpace(kodierungInput))
                return Json(new { result });

            try
            {
                // The int is cast directly to EnumTransponderTyp, so values outside the enum reach
                // the service unchanged.
                result = _TransponderEinstellungenService.ConvertTransponderData((EnumTransponderTyp)transponderTyp, kodierungInput);
                return Json(new { result });
            }
            catch (BusinessLayerException ex)
            {
                // The error text goes into the same result field. The response is an ordinary JSON
                // result in both cases, so the caller cannot tell success from error by its shape.
                result = ex.Message;
                return Json(new { result });
            }
        }
    }
}
