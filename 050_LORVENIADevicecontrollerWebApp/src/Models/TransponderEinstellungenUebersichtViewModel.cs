/*
 * Builds the transponder settings page from an array of settings models. Every model becomes a
 * row, the first model's type is preselected for the conversion test, and the type drop-down is
 * built from the same array. CreateFromViewModel turns the posted rows back into business models,
 * each through its own ToModel with the request context.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// All transponder types with their conversions, and a test input: a code converted with the type
    /// chosen (TransponderEinstellungen/CheckKonvertierung).
    /// </summary>
    public class TransponderEinstellungenUebersichtViewModel
    {
        /// <summary>
        /// Filled by Create in the order of the models passed in.
        /// </summary>
        public List<TransponderEinstellungenViewModel> ListTransponderEinstellungen { get; set; } = new List<TransponderEinstellungenViewModel>();

        [Display(Name = nameof(WebAppText.TransponderEinstellungenViewModel_TransponderTypen_Display), ResourceType = typeof(WebAppText))]
        public EnumTransponderTyp TransponderTyp { get; set; }

        public ICollection<SelectListItem> TransponderTypNamen { get; set; } = new List<SelectListItem>();

        [Display(Name = nameof(WebAppText.TransponderEinstellungenViewModel_KodierungInput_Display), ResourceType = typeof(WebAppText))]
        public string KodierungInput { get; set; }

        [Display(Name = nameof(WebAppText.TransponderEinstellungenViewModel_KodierungOutput_Display), ResourceType = typeof(WebAppText))]
        public string KodierungOutput { get; set; }

        public static TransponderEinstellungenUebersichtViewModel Create(TransponderEinstellungenModel[] models)
        {
            // Replaces a null array so the row mapping and the drop-down helper below both get an
            // empty one.
            models ??= new TransponderEinstellungenModel[0];
            // With an empty array there is no first model, so the selection falls back to the
            // enum's default value. Otherwise the type of models[0] is preselected and also handed
            // to the drop-down helper.
            var selected = models.FirstOrDefault()?.TransponderTyp ?? default;
            return new TransponderEinstellungenUebersichtViewModel
            {
                ListTransponderEinstellungen = models.Select(TransponderEinstellungenViewModel.CreateFromModel).ToList(),
                TransponderTyp = selected,
                TransponderTypNamen = CreateDropDownItems.TransponderTypen(models, selected)
            };
        }

        /// <summary>
        /// A null view model or a null row list gives an empty array.
        /// </summary>
        public static TransponderEinstellungenModel[] CreateFromViewModel(HttpContext httpContext, TransponderEinstellungenUebersichtViewModel viewModel)
        {
            // Each row is converted by its own ToModel with the same context, and Select keeps the
            // row order in the result.
            return (viewModel?.ListTransponderEinstellungen ?? new List<TransponderEinstellungenViewModel>())
                .Select(v => v.ToModel(httpContext))
                .ToArray();
        }
    }
}
