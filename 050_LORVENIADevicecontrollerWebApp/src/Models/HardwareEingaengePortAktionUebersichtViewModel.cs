/*
 * Builds the port action list of one entrance. Each stored action is mapped, then completed by
 * looking up its action definition, module port and device by id in the given arrays. A missing
 * match leaves names null, numbers zero and the duration type Keine. The rows are ordered by the
 * definition's Sortierung.
 */
using System;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The port actions of one entrance.
    /// </summary>
    public class HardwareEingaengePortAktionUebersichtViewModel
    {
        public Guid IdEingang { get; set; }

        public string EingangName { get; set; }

        public Guid RefIdProfilTuerController { get; set; }

        public HardwareEingaengePortAktionViewModel[] PortAktionen { get; set; } = new HardwareEingaengePortAktionViewModel[0];

        public static HardwareEingaengePortAktionUebersichtViewModel Create()
        {
            return new HardwareEingaengePortAktionUebersichtViewModel();
        }

        public static HardwareEingaengePortAktionUebersichtViewModel Create(EingangModel eingang, EingangPortAktionModel[] portAktionen,
            EingangPortAktionDefinition[] eingangPortAktionDefinitionen, ModulPortAktionDefinition[] modulPortAktionDefinitionen, GeraeteModel[] geraete)
        {
            // eingang must not be null, because its Id and Name are read directly; the other
            // arrays may be null.
            return new HardwareEingaengePortAktionUebersichtViewModel
            {
                IdEingang = eingang.Id,
                EingangName = eingang.Name,
                RefIdProfilTuerController = eingang.RefIdProfilTuerController,
                PortAktionen = (portAktionen ?? new EingangPortAktionModel[0]).Select(p =>
                {
                    var viewModel = MapConfigWebApp.GetMapper().Map<EingangPortAktionModel, HardwareEingaengePortAktionViewModel>(p);
                    var definition = eingangPortAktionDefinitionen?.FirstOrDefault(d => d.Id == p.RefIdEingangPortAktionDefinition);
                    var port = modulPortAktionDefinitionen?.FirstOrDefault(m => m.Id == p.RefIdModulPortAktionDefinition);
                    var geraet = geraete?.FirstOrDefault(g => g.Id == p.RefIdGeraet);
                    viewModel.EingangName = eingang.Name;
                    viewModel.RefNamePortAktionDefinition = definition?.RefNamePortAktionDefinition;
                    // Actions without a definition get 0 and so sort before the others; OrderBy
                    // keeps their stored order among equal values.
                    viewModel.Sortierung = definition?.Sortierung ?? 0;
                    // Deletable when no definition is found, or when more actions of that
                    // definition exist than its minimum. For example, MinAnzahl 1 with two such
                    // actions gives 2 > 1, so both are deletable; with one action, 1 > 1 is false
                    // and it must stay.
                    viewModel.IsPortAktionDeletable = definition == null || portAktionen.Count(a => a.RefIdEingangPortAktionDefinition == definition.Id) > definition.MinAnzahl;
                    viewModel.RefNameGeraet = geraet?.Name;
                    viewModel.RefAdresse = geraet?.Adresse;
                    viewModel.RefPortNrModulPortDefinition = port?.RefPortNrModulPortDefinition ?? 0;
                    viewModel.ModulPortBeschreibung = port?.RefPortBeschreibungModulPortDefinition;
                    viewModel.DauerTyp = port?.DauerTyp ?? EnumDauerTyp.Keine;
                    return viewModel;
                }).OrderBy(v => v.Sortierung).ToArray()
            };
        }
    }
}
