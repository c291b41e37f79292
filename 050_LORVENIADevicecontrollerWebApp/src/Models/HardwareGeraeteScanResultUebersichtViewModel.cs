/*
 * Flattens the results of a hardware scan into display rows for one profile, tagging each row with
 * its hardware definition and that definition's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class HardwareGeraeteScanResultUebersichtViewModel
    {
        public Guid ProfilId { get; set; }

        public List<HardwareGeraeteScanResultViewModel> ScanResults { get; set; } = new List<HardwareGeraeteScanResultViewModel>();

        public static HardwareGeraeteScanResultUebersichtViewModel Create(Guid profilId, HardwareScanResultModel[] scanResults, HardwareDefinition[] hardwareDefinitions)
        {
            // Each scan result gives one row per address: addresses "1" and "2" give two rows with
            // the same definition id. Null addresses give no rows, and the name stays null when no
            // definition has that id.
            return new HardwareGeraeteScanResultUebersichtViewModel
            {
                ProfilId = profilId,
                ScanResults = (scanResults ?? new HardwareScanResultModel[0])
                    .SelectMany(r => (r.AvailableAdresses ?? new string[0]).Select(a => new HardwareGeraeteScanResultViewModel
                    {
                        Adresse = a,
                        RefIdHardwareDefinition = r.RefIdHardwaredefinition,
                        RefNameHardwareDefinition = hardwareDefinitions?.FirstOrDefault(h => h.Id == r.RefIdHardwaredefinition)?.Name
                    }))
                    .ToList()
            };
        }
    }
}
