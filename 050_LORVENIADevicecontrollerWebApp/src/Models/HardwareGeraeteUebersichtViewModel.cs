/*
 * Carries the device overview of one hardware profile: the mapped device list, the chosen profile,
 * the profile drop-down and the admin flag. The full Create maps the devices through
 * HardwareGeraeteListViewModel, which turns a null array into an empty list. It builds the
 * drop-down from the profiles with the chosen id in its default Guid string form, while the
 * parameterless Create gives empty defaults.
 */
using System;
using System.Collections.Generic;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The devices of the selected hardware profile.
    /// </summary>
    public class HardwareGeraeteUebersichtViewModel
    {
        public HardwareGeraeteListViewModel Geraete { get; set; } = new HardwareGeraeteListViewModel();

        public Guid SelectedProfileTuerControllerId { get; set; }

        public ICollection<SelectListItem> ProfilDropDownItems { get; set; } = new List<SelectListItem>();

        public bool IsUserAdmin { get; set; }

        public static HardwareGeraeteUebersichtViewModel Create()
        {
            return new HardwareGeraeteUebersichtViewModel();
        }

        public static HardwareGeraeteUebersichtViewModel Create(GeraeteModel[] geraete, Guid selectedProfileTuerControllerId, ProfilTuerControllerModel[] profiles, bool isUserAdmin)
        {
            return new HardwareGeraeteUebersichtViewModel
            {
                Geraete = HardwareGeraeteListViewModel.Create(geraete),
                SelectedProfileTuerControllerId = selectedProfileTuerControllerId,
                ProfilDropDownItems = CreateDropDownItems.TuerControllerProfile(selectedProfileTuerControllerId.ToString(), profiles),
                IsUserAdmin = isUserAdmin
            };
        }
    }
}
