/*
 * Carries the entrance overview of one hardware profile: which profile is chosen, the profile
 * drop-down, the entrance list and whether the user may write. The parameterless Create gives an
 * empty page. The full Create builds the drop-down from the profiles with the chosen id, and hands
 * entrances, devices and global entrances to HardwareEingaengeListViewModel together with the same
 * write flag it keeps for the page.
 */
using System;
using System.Collections.Generic;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using Microsoft.AspNetCore.Mvc.Rendering;
using GlobalEingangModel = LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models.GlobalEingangModel;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The entrances of the selected hardware profile.
    /// </summary>
    public class HardwareEingaengeUebersichtViewModel
    {
        public Guid SelectedProfileTuerControllerId { get; set; }

        public ICollection<SelectListItem> ProfilDropDownItems { get; set; } = new List<SelectListItem>();

        public HardwareEingaengeListViewModel Liste { get; set; } = HardwareEingaengeListViewModel.Create();

        public bool IsWriteRights { get; set; }

        public static HardwareEingaengeUebersichtViewModel Create()
        {
            return new HardwareEingaengeUebersichtViewModel();
        }

        /// <summary>
        /// One device array serves the whole list, and the chosen id reaches the drop-down in its
        /// default Guid string form.
        /// </summary>
        public static HardwareEingaengeUebersichtViewModel Create(EingangModel[] eingaenge, Guid selectedProfileTuerControllerId, ProfilTuerControllerModel[] profiles,
            bool isWriteRights, GlobalEingangModel[] globalEingaenge, GeraeteModel[] geraete)
        {
            return new HardwareEingaengeUebersichtViewModel
            {
                SelectedProfileTuerControllerId = selectedProfileTuerControllerId,
                ProfilDropDownItems = CreateDropDownItems.TuerControllerProfile(selectedProfileTuerControllerId.ToString(), profiles),
                Liste = HardwareEingaengeListViewModel.Create(eingaenge, isWriteRights, geraete, globalEingaenge),
                IsWriteRights = isWriteRights
            };
        }
    }
}
