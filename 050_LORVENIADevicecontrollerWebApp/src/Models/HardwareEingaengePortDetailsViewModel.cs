/*
 * Builds the device and port part of a port action. Both drop-downs are filled from the given
 * arrays with the chosen ids marked. The duration type comes from the chosen port, or is Keine
 * when that port is not among them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// Where a port action switches: the device, its free port and the duration.
    /// </summary>
    public class HardwareEingaengePortDetailsViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.HardwareEingaengePortDetailsViewModel_RefIdGeraet_Display), ResourceType = typeof(WebAppText))]
        public Guid RefIdGeraet { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengePortDetailsViewModel_RefIdModulPortAktionDefinition_Display), ResourceType = typeof(WebAppText))]
        public Guid RefIdModulPortAktionDefinition { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengePortDetailsViewModel_Dauer_Display), ResourceType = typeof(WebAppText))]
        public int Dauer { get; set; }

        public EnumDauerTyp DauerTyp { get; set; }

        public IEnumerable<SelectListItem> GeraeteDropDownItems { get; set; } = new List<SelectListItem>();

        public IEnumerable<SelectListItem> PortDropDownItems { get; set; } = new List<SelectListItem>();

        /// <summary>
        /// A duration below zero means none was entered yet; the port's standard duration is taken.
        /// </summary>
        public static HardwareEingaengePortDetailsViewModel Create(GeraeteModel[] geraete, Guid selectedGeraetId, ModulPortAktionDefinition[] ports, Guid selectedPortId, int dauer)
        {
            // The chosen port is looked up once and used for both the standard duration and the
            // duration type.
            var port = ports?.FirstOrDefault(p => p.Id == selectedPortId);
            // For example, dauer -1 with a port standard of 5 gives 5, and with no matching port
            // it gives 0; dauer 3 stays 3, and even 0 is kept. Device entries read as name with
            // the address in brackets. Port entries read as number and description, trimmed, so
            // port 2 without a description shows as "2".
            return new HardwareEingaengePortDetailsViewModel
            {
                RefIdGeraet = selectedGeraetId,
                RefIdModulPortAktionDefinition = selectedPortId,
                Dauer = dauer < 0 ? port?.DauerStandard ?? 0 : dauer,
                DauerTyp = port?.DauerTyp ?? EnumDauerTyp.Keine,
                GeraeteDropDownItems = (geraete ?? new GeraeteModel[0])
                    .Select(g => new SelectListItem($"{g.Name} ({g.Adresse})", g.Id.ToString(), g.Id == selectedGeraetId)).ToList(),
                PortDropDownItems = (ports ?? new ModulPortAktionDefinition[0])
                    .Select(p => new SelectListItem($"{p.RefPortNrModulPortDefinition} {p.RefPortBeschreibungModulPortDefinition}".Trim(), p.Id.ToString(), p.Id == selectedPortId)).ToList()
            };
        }
    }
}
