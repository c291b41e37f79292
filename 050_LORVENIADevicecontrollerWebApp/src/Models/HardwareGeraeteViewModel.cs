/*
 * Models one bus device of a profile for its create and edit forms, together with the drop-down of
 * device kinds. A new device defaults to the kind with the lowest Sortierung and takes that kind's
 * standard address; an edited device keeps its mapped kind. Both paths build the kind drop-down
 * from the same sorted list, marking the item whose id equals the current RefIdGeraeteDefinition.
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
    /// A device on the bus of a hardware profile: its kind, bus address and where it is mounted.
    /// </summary>
    public class HardwareGeraeteViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.HardwareGeraeteViewModel_RefIdProfilTuerController_Display), ResourceType = typeof(WebAppText))]
        public Guid RefIdProfilTuerController { get; set; }

        [Display(Name = nameof(WebAppText.HardwareGeraeteViewModel_RefIdGeraeteDefinition_Display), ResourceType = typeof(WebAppText))]
        public Guid RefIdGeraeteDefinition { get; set; }

        [Display(Name = nameof(WebAppText.HardwareGeraeteViewModel_RefNameGeraeteDefinition_Display), ResourceType = typeof(WebAppText))]
        public string RefNameGeraeteDefinition { get; set; }

        [Display(Name = nameof(WebAppText.HardwareGeraeteViewModel_Name_Display), ResourceType = typeof(WebAppText))]
        public string Name { get; set; }

        [Display(Name = nameof(WebAppText.HardwareGeraeteViewModel_Adresse_Display), ResourceType = typeof(WebAppText))]
        public string Adresse { get; set; }

        [Display(Name = nameof(WebAppText.HardwareGeraeteViewModel_Montageort_Display), ResourceType = typeof(WebAppText))]
        public string Montageort { get; set; }

        [Display(Name = nameof(WebAppText.HardwareGeraeteViewModel_Beschriftung_Display), ResourceType = typeof(WebAppText))]
        public string Beschriftung { get; set; }

        public bool IstAdresseFest { get; set; }

        public IEnumerable<SelectListItem> GeraetetypDropDownItems { get; set; } = new List<SelectListItem>();

        public static HardwareGeraeteViewModel Create(Guid profilId, GeraeteDefinition[] geraeteDefinitions)
        {
            // Example: definitions with Sortierung 2 and 1 make the one with 1 the default; a null
            // or empty array leaves Guid.Empty, a null address and an empty drop-down.
            var first = geraeteDefinitions?.OrderBy(d => d.Sortierung).FirstOrDefault();
            var viewModel = new HardwareGeraeteViewModel
            {
                RefIdProfilTuerController = profilId,
                RefIdGeraeteDefinition = first?.Id ?? Guid.Empty,
                Adresse = first?.StandardAdresse
            };
            // Built after the initializer so the default kind chosen above is the one marked as
            // selected.
            viewModel.GeraetetypDropDownItems = CreateGeraetetypDropDownItems(geraeteDefinitions, viewModel.RefIdGeraeteDefinition);
            return viewModel;
        }

        public static HardwareGeraeteViewModel CreateFromModel(GeraeteModel model, GeraeteDefinition[] geraeteDefinitions)
        {
            var viewModel = MapConfigWebApp.GetMapper().Map<GeraeteModel, HardwareGeraeteViewModel>(model);
            // The mapped kind id decides the selection; if that kind is not among the given
            // definitions, no item is marked.
            viewModel.GeraetetypDropDownItems = CreateGeraetetypDropDownItems(geraeteDefinitions, viewModel.RefIdGeraeteDefinition);
            return viewModel;
        }

        private static IEnumerable<SelectListItem> CreateGeraetetypDropDownItems(GeraeteDefinition[] geraeteDefinitions, Guid selected)
        {
            // Sorted the same way as in Create, so the default kind is also the first item; each
            // item shows the name and carries the id as its value.
            return (geraeteDefinitions ?? new GeraeteDefinition[0])
                .OrderBy(d => d.Sortierung)
                .Select(d => new SelectListItem(d.Name, d.Id.ToString(), d.Id == selected))
                .ToList();
        }
    }
}
