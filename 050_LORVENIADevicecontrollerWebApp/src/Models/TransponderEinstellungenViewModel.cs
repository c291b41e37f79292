/*
 * Carries one transponder type's settings between the business model and an edit form with four
 * fixed slots. CreateFromModel maps the shared fields through the mapper from MapConfigWebApp,
 * orders the model's conversion steps and copies type and value into slots 1 to 4, then builds
 * each slot's drop-down from the choice now in it. ToModel goes the other way on a posted form:
 * WriteModel yields the base model, and the slots become steps numbered by slot position, each
 * carrying this Id and the model's change stamp.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.TransponderConvertData.Contract.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The conversion of one transponder type: up to four conversion steps in order, each with its value.
    /// </summary>
    public class TransponderEinstellungenViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.TransponderEinstellungenViewModel_IsActive_Display), ResourceType = typeof(WebAppText))]
        public bool IsActive { get; set; }

        public string Name { get; set; }

        public EnumTransponderTyp TransponderTyp { get; set; }

        [Display(Name = nameof(WebAppText.TransponderEinstellungenViewModel_IsFallback_Display), ResourceType = typeof(WebAppText))]
        public bool IsFallback { get; set; }

        /// <summary>
        /// Options for slot 1's drop-down. CreateFromModel fills all four lists and Create leaves
        /// them null. Slots 2 to 4 below repeat this pattern of list, choice and value.
        /// </summary>
        public ICollection<SelectListItem> TransponderKonvertierungsTypen_1 { get; set; }
        [Display(Name = nameof(WebAppText.TransponderEinstellungenViewModel_TransponderKonvertierung_1_Display), ResourceType = typeof(WebAppText))]
        public EnumTransponderKonvertierung TransponderKonvertierung_1 { get; set; }
        /// <summary>
        /// Value paired with slot 1's conversion; 0 when the slot is unused.
        /// </summary>
        public int TransponderKonvertierung_1_Value { get; set; }

        public ICollection<SelectListItem> TransponderKonvertierungsTypen_2 { get; set; }
        [Display(Name = nameof(WebAppText.TransponderEinstellungenViewModel_TransponderKonvertierung_2_Display), ResourceType = typeof(WebAppText))]
        public EnumTransponderKonvertierung TransponderKonvertierung_2 { get; set; }
        public int TransponderKonvertierung_2_Value { get; set; }

        public ICollection<SelectListItem> TransponderKonvertierungsTypen_3 { get; set; }
        [Display(Name = nameof(WebAppText.TransponderEinstellungenViewModel_TransponderKonvertierung_3_Display), ResourceType = typeof(WebAppText))]
        public EnumTransponderKonvertierung TransponderKonvertierung_3 { get; set; }
        public int TransponderKonvertierung_3_Value { get; set; }

        public ICollection<SelectListItem> TransponderKonvertierungsTypen_4 { get; set; }
        [Display(Name = nameof(WebAppText.TransponderEinstellungenViewModel_TransponderKonvertierung_4_Display), ResourceType = typeof(WebAppText))]
        public EnumTransponderKonvertierung TransponderKonvertierung_4 { get; set; }
        public int TransponderKonvertierung_4_Value { get; set; }

        /// <summary>
        /// Yields a blank instance: all four slots hold the enum's default with value 0, and the
        /// drop-down lists are null.
        /// </summary>
        public static TransponderEinstellungenViewModel Create()
        {
            return new TransponderEinstellungenViewModel();
        }

        /// <summary>
        /// The page model of one type; the conversion steps fill the four slots by their order number.
        /// </summary>
        public static TransponderEinstellungenViewModel CreateFromModel(TransponderEinstellungenModel model)
        {
            var viewModel = MapConfigWebApp.GetMapper().Map<TransponderEinstellungenModel, TransponderEinstellungenViewModel>(model);
            // A null step list counts as empty, so all four slots end up as Keine with value 0.
            // Steps past the fourth after sorting get no slot.
            var steps = (model.TransponderKonvertierungenModels ?? new TransponderKonvertierungenModel[0]).OrderBy(k => k.OrderNr).ToArray();
            // An index past the end gives Keine and 0. Example: steps with OrderNr 5 and 2 put the
            // OrderNr 2 step in slot 1 and the OrderNr 5 step in slot 2, and leave slots 3 and 4
            // empty.
            EnumTransponderKonvertierung Typ(int i) => i < steps.Length ? steps[i].TransponderKonvertierungsTyp : EnumTransponderKonvertierung.Keine;
            int Value(int i) => i < steps.Length ? steps[i].TransponderKonvertierungsTyp_Value : 0;
            viewModel.TransponderKonvertierung_1 = Typ(0);
            viewModel.TransponderKonvertierung_1_Value = Value(0);
            viewModel.TransponderKonvertierung_2 = Typ(1);
            viewModel.TransponderKonvertierung_2_Value = Value(1);
            viewModel.TransponderKonvertierung_3 = Typ(2);
            viewModel.TransponderKonvertierung_3_Value = Value(2);
            viewModel.TransponderKonvertierung_4 = Typ(3);
            viewModel.TransponderKonvertierung_4_Value = Value(3);
            // Must follow the slot assignments. Each list is built from its slot's current value,
            // which would otherwise still be the default.
            viewModel.TransponderKonvertierungsTypen_1 = CreateDropDownItems.TransponderKonvertierungsTypen(viewModel.TransponderKonvertierung_1);
            viewModel.TransponderKonvertierungsTypen_2 = CreateDropDownItems.TransponderKonvertierungsTypen(viewModel.TransponderKonvertierung_2);
            viewModel.TransponderKonvertierungsTypen_3 = CreateDropDownItems.TransponderKonvertierungsTypen(viewModel.TransponderKonvertierung_3);
            viewModel.TransponderKonvertierungsTypen_4 = CreateDropDownItems.TransponderKonvertierungsTypen(viewModel.TransponderKonvertierung_4);
            return viewModel;
        }

        /// <summary>
        /// The posted type as business model; steps set to "Keine" are left out.
        /// </summary>
        public TransponderEinstellungenModel ToModel(HttpContext httpContext)
        {
            // WriteModel comes from StandardViewModel and gets the request context. The steps
            // below copy LastChange and LastModifier from its result, so it must run first.
            var model = WriteModel<TransponderEinstellungenViewModel, TransponderEinstellungenModel>(httpContext);
            var slots = new[]
            {
                (TransponderKonvertierung_1, TransponderKonvertierung_1_Value),
                (TransponderKonvertierung_2, TransponderKonvertierung_2_Value),
                (TransponderKonvertierung_3, TransponderKonvertierung_3_Value),
                (TransponderKonvertierung_4, TransponderKonvertierung_4_Value)
            };
            // Select numbers the slots before Where filters, so OrderNr is the slot position, not
            // the position among kept steps. Example: with slots 2 and 3 set and slots 1 and 4 on
            // Keine, this gives two steps with OrderNr 2 and 3; read back by CreateFromModel, they
            // land in slots 1 and 2.
            model.TransponderKonvertierungenModels = slots
                .Select((s, i) => new TransponderKonvertierungenModel
                {
                    RefIdTransponderEinstellungen = Id,
                    LastChange = model.LastChange,
                    LastModifier = model.LastModifier,
                    TransponderKonvertierungsTyp = s.Item1,
                    TransponderKonvertierungsTyp_Value = s.Item2,
                    OrderNr = i + 1
                })
                .Where(k => k.TransponderKonvertierungsTyp != EnumTransponderKonvertierung.Keine)
                .ToArray();
            return model;
        }
    }
}
