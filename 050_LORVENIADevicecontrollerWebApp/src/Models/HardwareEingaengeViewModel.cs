/*
 * Models one entrance for its edit form, its parameter grid and the list rows. Each factory that
 * fills drop-downs sets or maps the entrance data first, because FillDropDownItems reads
 * RefIdEingangDefinition to pick the selected kind. Null input arrays are swapped for empty ones
 * before they reach most drop-down helpers, and a device lookup by id falls back to an empty text.
 * CreateListItem also checks the entrance's global entrance token against the current global
 * entrances and sets InvalidMessage when none matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using Microsoft.AspNetCore.Mvc.Rendering;
using GlobalEingangModel = LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models.GlobalEingangModel;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// An entrance (door) of a hardware profile: its kind, reader and I/O device, release time, the global
    /// entrance of the permission profile it stands for, and its parameters.
    /// </summary>
    public class HardwareEingaengeViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.HardwareEingaengeViewModel_Name_Display), ResourceType = typeof(WebAppText))]
        public string Name { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengeViewModel_Symbol_Display), ResourceType = typeof(WebAppText))]
        public string Symbol { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengeViewModel_Bezeichnung_Display), ResourceType = typeof(WebAppText))]
        public string Bezeichnung { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengeViewModel_RefIdEingangDefinition_Display), ResourceType = typeof(WebAppText))]
        public Guid RefIdEingangDefinition { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengeViewModel_RefNameEingangDefinition_Display), ResourceType = typeof(WebAppText))]
        public string RefNameEingangDefinition { get; set; }

        /// <summary>
        /// Starts at the application-wide standard release time, so a new entrance shows that value
        /// until it is changed.
        /// </summary>
        [Display(Name = nameof(WebAppText.HardwareEingaengeViewModel_FreigabezeitInSec_Display), ResourceType = typeof(WebAppText))]
        public int FreigabezeitInSec { get; set; } = Globals.WebAppGlobalConsts.FreigabeDauerStandard;

        [Display(Name = nameof(WebAppText.HardwareEingaengeViewModel_RefIdGeraetLeser_Display), ResourceType = typeof(WebAppText))]
        public Guid RefIdGeraet_Leser { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengeViewModel_RefIdGeraetIO_Display), ResourceType = typeof(WebAppText))]
        public Guid RefIdGeraet_IO { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengeViewModel_RefIdProfilTuerController_Display), ResourceType = typeof(WebAppText))]
        public Guid RefIdProfilTuerController { get; set; }

        /// <summary>
        /// Matched against GlobalEingangModel.Token in CreateListItem; an empty or null token means
        /// no global entrance and never marks the row invalid.
        /// </summary>
        [Display(Name = nameof(WebAppText.HardwareEingaengeViewModel_GlobalID_Display), ResourceType = typeof(WebAppText))]
        public string RefTokenGlobalEingang { get; set; }

        public string RefNameGlobalEingang { get; set; }

        /// <summary>
        /// An empty array rather than null, so a fresh model can be enumerated without a null
        /// check.
        /// </summary>
        public HardwareEingaengeParameterViewModel[] EingangParameter { get; set; } = new HardwareEingaengeParameterViewModel[0];

        public IEnumerable<SelectListItem> GlobalEingangDropDownItems { get; set; } = new List<SelectListItem>();

        public IEnumerable<SelectListItem> EingangstypDropDownItems { get; set; } = new List<SelectListItem>();

        public IEnumerable<SelectListItem> GeraetLeserDropDownItems { get; set; } = new List<SelectListItem>();

        public IEnumerable<SelectListItem> GeraetIODropDownItems { get; set; } = new List<SelectListItem>();

        /// <summary>
        /// Name and address of the reader device, for the lists.
        /// </summary>
        public string EingangLeserDetails { get; set; }

        /// <summary>
        /// Name and address of the I/O device that opens the door, for the lists.
        /// </summary>
        public string EingangTuerOeffnerDetails { get; set; }

        /// <summary>
        /// Set when the global entrance this entrance refers to is no longer in the permission profile.
        /// </summary>
        public string InvalidMessage { get; set; }

        public bool IsEingangParameterReadOnly { get; set; }

        public bool IsFreigabezeitVisible { get; set; } = true;

        public bool WouldFreigabeZeitEqualizeDifferentFreigabeZeitValues { get; set; }

        /// <summary>
        /// Without write rights kind, devices and global entrance are shown, not edited.
        /// </summary>
        public bool IsReadOnly { get; set; }

        public static HardwareEingaengeViewModel Create()
        {
            return new HardwareEingaengeViewModel();
        }

        /// <summary>
        /// The parameter grid of an entrance kind (HardwareEingaenge/EingangParameterIndexGrid).
        /// </summary>
        public static HardwareEingaengeViewModel Create(EingangDefinition[] eingangDefinitions, EingangParameterModel[] eingangParameters, Guid refIdEingangDefinition)
        {
            // A kind id that is not among the definitions, or a null array, leaves
            // RefNameEingangDefinition null; the parameter grid is still built.
            var definition = eingangDefinitions?.FirstOrDefault(d => d.Id == refIdEingangDefinition);
            return new HardwareEingaengeViewModel
            {
                RefIdEingangDefinition = refIdEingangDefinition,
                RefNameEingangDefinition = definition?.Name,
                EingangParameter = MapParameter(eingangParameters)
            };
        }

        /// <summary>
        /// A new entrance of a profile, of the given kind.
        /// </summary>
        public static HardwareEingaengeViewModel Create(Guid profilId, EingangModel[] eingaenge, Guid refIdEingangDefinition, EingangDefinition[] eingangDefinitions,
            EingangParameterModel[] eingangParameters, GeraeteModel[] geraeteLeser, GeraeteModel[] geraeteIO, GlobalEingangModel[] globalEingaenge, bool isWriteRights)
        {
            // RefIdEingangDefinition is set in the initializer so it is already in place when
            // FillDropDownItems selects the kind below.
            var viewModel = new HardwareEingaengeViewModel
            {
                RefIdProfilTuerController = profilId,
                RefIdEingangDefinition = refIdEingangDefinition,
                RefNameEingangDefinition = eingangDefinitions?.FirstOrDefault(d => d.Id == refIdEingangDefinition)?.Name,
                EingangParameter = MapParameter(eingangParameters)
            };
            // No entrance exists yet, so null goes in as the current entrance for the global
            // entrance drop-down.
            viewModel.FillDropDownItems(null, eingaenge, eingangDefinitions, geraeteLeser, geraeteIO, globalEingaenge, isWriteRights);
            return viewModel;
        }

        public static HardwareEingaengeViewModel CreateFromModel(EingangModel eingang, EingangModel[] eingaenge, EingangDefinition[] eingangDefinitions,
            GeraeteModel[] geraeteLeser, GeraeteModel[] geraeteIO, GlobalEingangModel[] globalEingaenge, bool isWriteRights)
        {
            // Mapping comes first, because FillDropDownItems selects the kind from the mapped
            // RefIdEingangDefinition.
            var viewModel = MapConfigWebApp.GetMapper().Map<EingangModel, HardwareEingaengeViewModel>(eingang);
            viewModel.FillDropDownItems(eingang, eingaenge, eingangDefinitions, geraeteLeser, geraeteIO, globalEingaenge, isWriteRights);
            // Reader and I/O devices are looked up in their own arrays, so a reader id that only
            // occurs in geraeteIO yields an empty text here.
            viewModel.EingangLeserDetails = DeviceDetails(geraeteLeser, eingang.RefIdGeraet_Leser);
            viewModel.EingangTuerOeffnerDetails = DeviceDetails(geraeteIO, eingang.RefIdGeraet_IO);
            return viewModel;
        }

        /// <summary>
        /// A row of the entrance list: the names of its devices and of its global entrance.
        /// </summary>
        public static HardwareEingaengeViewModel CreateListItem(EingangModel eingang, GeraeteModel[] geraete, GlobalEingangModel[] globalEingaenge)
        {
            // Unlike CreateFromModel, one device array serves both lookups and no drop-downs are
            // filled; they keep their empty defaults.
            var viewModel = MapConfigWebApp.GetMapper().Map<EingangModel, HardwareEingaengeViewModel>(eingang);
            viewModel.EingangLeserDetails = DeviceDetails(geraete, eingang.RefIdGeraet_Leser);
            viewModel.EingangTuerOeffnerDetails = DeviceDetails(geraete, eingang.RefIdGeraet_IO);
            // Invalid only when the entrance names a token and no global entrance has it. Example:
            // token "A" with globalEingaenge null makes ?.Any yield null, and null != true holds,
            // so the row is marked; with an empty token the first test fails and nothing is set.
            if (!string.IsNullOrEmpty(eingang.RefTokenGlobalEingang) && globalEingaenge?.Any(g => g.Token == eingang.RefTokenGlobalEingang) != true)
            {
                // The text shows the stored name and token of the missing global entrance, e.g.
                // name Nord and token A give "ungültig = Nord (A)".
                viewModel.InvalidMessage = $"ungültig = {eingang.RefNameGlobalEingang} ({eingang.RefTokenGlobalEingang})";
            }
            return viewModel;
        }

        private void FillDropDownItems(EingangModel eingang, EingangModel[] eingaenge, EingangDefinition[] eingangDefinitions,
            GeraeteModel[] geraeteLeser, GeraeteModel[] geraeteIO, GlobalEingangModel[] globalEingaenge, bool isWriteRights)
        {
            // IsReadOnly is set only here, so models from the parameter-grid Create and from
            // CreateListItem keep false.
            IsReadOnly = !isWriteRights;
            // The selected kind comes from RefIdEingangDefinition, which callers set before this
            // call.
            EingangstypDropDownItems = CreateDropDownItems.GetEingangstypDropDownItems(eingangDefinitions ?? new EingangDefinition[0], RefIdEingangDefinition);
            GeraetLeserDropDownItems = CreateDropDownItems.GetGeraetDropDownItems(geraeteLeser ?? new GeraeteModel[0]);
            GeraetIODropDownItems = CreateDropDownItems.GetGeraetDropDownItems(geraeteIO ?? new GeraeteModel[0]);
            // Unlike the other arrays, globalEingaenge is passed on as given and may be null;
            // eingang is null for a new entrance.
            GlobalEingangDropDownItems = CreateDropDownItems.GetGlobalEingangDropDownItems(globalEingaenge, eingang, eingaenge ?? new EingangModel[0]);
        }

        private static HardwareEingaengeParameterViewModel[] MapParameter(EingangParameterModel[] eingangParameters)
        {
            // A null parameter array is mapped as an empty one.
            return MapConfigWebApp.GetMapper().Map<EingangParameterModel[], HardwareEingaengeParameterViewModel[]>(eingangParameters ?? new EingangParameterModel[0]);
        }

        private static string DeviceDetails(GeraeteModel[] geraete, Guid refIdGeraet)
        {
            var geraet = geraete?.FirstOrDefault(g => g.Id == refIdGeraet);
            // Example: a device named Leser 1 at address 3 gives "Leser 1 (3)"; a null array, or
            // an id such as Guid.Empty that no device has, gives an empty string.
            return geraet == null ? string.Empty : $"{geraet.Name} ({geraet.Adresse})";
        }
    }
}
