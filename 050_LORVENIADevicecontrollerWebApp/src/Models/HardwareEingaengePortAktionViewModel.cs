/*
 * Prepares the form for one port action of an entrance. Create starts a new action of the chosen
 * kind with only its entrance and kind filled. CreateFromModel maps a stored action, resolves the
 * kind's name, and builds the device, port and duration part through
 * HardwareEingaengePortDetailsViewModel.Create. Both fill the kind drop-down through the same
 * helper, which sorts the definitions and falls back to a single placeholder entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// A port action of an entrance: what is switched (e.g. the door relay for a time) when the entrance
    /// grants or denies access, on which device and port.
    /// </summary>
    public class HardwareEingaengePortAktionViewModel : StandardViewModel
    {
        public Guid RefIdEingang { get; set; }

        public string EingangName { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengePortAktionViewModel_RefIdEingangPortAktionDefinition_Display), ResourceType = typeof(WebAppText))]
        public Guid RefIdEingangPortAktionDefinition { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengePortAktionViewModel_RefNamePortAktionDefinition_Display), ResourceType = typeof(WebAppText))]
        public string RefNamePortAktionDefinition { get; set; }

        /// <summary>
        /// Empty by default, so an instance bound from a posted form has a list to enumerate.
        /// </summary>
        public IEnumerable<SelectListItem> PortaktionstypDropDownItems { get; set; } = new List<SelectListItem>();

        [Display(Name = nameof(WebAppText.HardwareEingaengePortAktionViewModel_RefNameGeraet_Display), ResourceType = typeof(WebAppText))]
        public string RefNameGeraet { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengePortAktionViewModel_RefAdresse_Display), ResourceType = typeof(WebAppText))]
        public string RefAdresse { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengePortAktionViewModel_RefPortNrModulPortDefinition_Display), ResourceType = typeof(WebAppText))]
        public int RefPortNrModulPortDefinition { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengePortAktionViewModel_ModulPortBeschreibung_Display), ResourceType = typeof(WebAppText))]
        public string ModulPortBeschreibung { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengePortAktionViewModel_Dauer_Display), ResourceType = typeof(WebAppText))]
        public int Dauer { get; set; }

        public EnumDauerTyp DauerTyp { get; set; }

        /// <summary>
        /// Order key taken from the action definition; the overview sorts its rows by it.
        /// </summary>
        public int Sortierung { get; set; }

        /// <summary>
        /// True unless the overview finds that removing this action would go below the definition's
        /// minimum count.
        /// </summary>
        public bool IsPortAktionDeletable { get; set; } = true;

        /// <summary>
        /// Not null by default, so views can read the device and port part even on a new action.
        /// </summary>
        public HardwareEingaengePortDetailsViewModel PortDetails { get; set; } = new HardwareEingaengePortDetailsViewModel();

        /// <summary>
        /// A new port action of an entrance, of the chosen kind.
        /// </summary>
        public static HardwareEingaengePortAktionViewModel Create(EingangModel eingang, EingangPortAktionDefinition[] eingangPortAktionDefinitionen, Guid selectedEingangPortAktionDefinitionId)
        {
            // An unknown selected id leaves the kind's name null, while the drop-down still lists
            // every definition with none marked as selected.
            return new HardwareEingaengePortAktionViewModel
            {
                RefIdEingang = eingang.Id,
                EingangName = eingang.Name,
                RefIdEingangPortAktionDefinition = selectedEingangPortAktionDefinitionId,
                RefNamePortAktionDefinition = eingangPortAktionDefinitionen?.FirstOrDefault(d => d.Id == selectedEingangPortAktionDefinitionId)?.RefNamePortAktionDefinition,
                PortaktionstypDropDownItems = CreatePortaktionstypDropDownItems(eingangPortAktionDefinitionen, selectedEingangPortAktionDefinitionId)
            };
        }

        public static HardwareEingaengePortAktionViewModel CreateFromModel(EingangModel eingang, EingangPortAktionModel model, EingangPortAktionDefinition[] eingangPortAktionDefinitionen,
            GeraeteModel[] geraete, ModulPortAktionDefinition[] modulPortAktionDefinitionen)
        {
            var viewModel = MapConfigWebApp.GetMapper().Map<EingangPortAktionModel, HardwareEingaengePortAktionViewModel>(model);
            // A null entrance only leaves the name null; model itself must not be null.
            viewModel.EingangName = eingang?.Name;
            viewModel.RefNamePortAktionDefinition = eingangPortAktionDefinitionen?.FirstOrDefault(d => d.Id == model.RefIdEingangPortAktionDefinition)?.RefNamePortAktionDefinition;
            viewModel.PortaktionstypDropDownItems = CreatePortaktionstypDropDownItems(eingangPortAktionDefinitionen, model.RefIdEingangPortAktionDefinition);
            // model.Dauer is passed on as it is, so a negative value there makes the details take
            // the port's standard duration.
            viewModel.PortDetails = HardwareEingaengePortDetailsViewModel.Create(geraete, model.RefIdGeraet, modulPortAktionDefinitionen, model.RefIdModulPortAktionDefinition, model.Dauer);
            // Copied from the details, so the duration type follows the selected port and is Keine
            // when that port is not found.
            viewModel.DauerTyp = viewModel.PortDetails.DauerTyp;
            return viewModel;
        }

        private static IEnumerable<SelectListItem> CreatePortaktionstypDropDownItems(EingangPortAktionDefinition[] definitionen, Guid selected)
        {
            // Null entries are dropped and the rest are ordered by Sortierung, with each Id as the
            // posted value.
            var items = (definitionen ?? new EingangPortAktionDefinition[0])
                .Where(d => d != null)
                .OrderBy(d => d.Sortierung)
                .Select(d => new SelectListItem(d.RefNamePortAktionDefinition, d.Id.ToString(), d.Id == selected))
                .ToList();
            // With no definitions, the list holds one placeholder whose value is empty, so no
            // definition id can be posted from it.
            if (items.Count == 0)
            {
                items.Add(new SelectListItem(WebAppText.HardwareEingaengePortAktionViewModel_portaktionstypDropDownItems_KeineVerfuegbar, string.Empty));
            }
            return items;
        }
    }
}
