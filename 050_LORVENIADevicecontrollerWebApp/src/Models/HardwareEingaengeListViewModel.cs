/*
 * Builds the entrance table. Each entrance becomes a row through
 * HardwareEingaengeViewModel.CreateListItem, which also gets the devices and global entrances, and
 * the write-rights flag is stored beside the rows. A null entrance array gives an empty table, and
 * the parameterless Create gives an empty table without write rights.
 */
using System.Collections.Generic;
using System.Linq;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using GlobalEingangModel = LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models.GlobalEingangModel;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The entrances of a profile as table rows (HardwareEingaenge/IndexGrid).
    /// </summary>
    public class HardwareEingaengeListViewModel
    {
        public List<HardwareEingaengeViewModel> Eingaenge { get; set; } = new List<HardwareEingaengeViewModel>();

        public bool IsWriteRights { get; set; }

        public static HardwareEingaengeListViewModel Create()
        {
            return new HardwareEingaengeListViewModel();
        }

        public static HardwareEingaengeListViewModel Create(EingangModel[] eingaenge, bool isWriteRights, GeraeteModel[] geraete, GlobalEingangModel[] globalEingaenge)
        {
            return new HardwareEingaengeListViewModel
            {
                Eingaenge = (eingaenge ?? new EingangModel[0]).Select(e => HardwareEingaengeViewModel.CreateListItem(e, geraete, globalEingaenge)).ToList(),
                IsWriteRights = isWriteRights
            };
        }
    }
}
