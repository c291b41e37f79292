/*
 * Gathers the profile page: all profiles, which one is chosen in the drop-down, the standard and
 * the running profile, how long the service runs, the installation-mode end and the restart and
 * admin flags. The full Create tolerates null profiles and a null standard or running profile,
 * using fallback texts from WebAppText where a value is missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The profiles, which of them is the standard and which runs, and the controls of the door-controller
    /// service (start, stop, restart, installation mode).
    /// </summary>
    public class HardwareProfileUebersichtViewModel
    {
        public HardwareProfileViewModel[] Profiles { get; set; } = new HardwareProfileViewModel[0];

        public string SelectedProfilTuerControllerId { get; set; }

        public ICollection<SelectListItem> ProfilTuerControllerDropDownItems { get; set; } = new List<SelectListItem>();

        [Display(Name = nameof(WebAppText.HardwareProfileUebersichtViewModel_StandardTuerControllerProfileName_Display), ResourceType = typeof(WebAppText))]
        public string StandardTuerControllerProfileName { get; set; }

        [Display(Name = nameof(WebAppText.HardwareProfileUebersichtViewModel_RunningTuerControllerProfileName_Display), ResourceType = typeof(WebAppText))]
        public string RunningTuerControllerProfileName { get; set; }

        [Display(Name = nameof(WebAppText.HardwareProfileUebersichtViewModel_LaeuftSeitTuerControllerProfile_Display), ResourceType = typeof(WebAppText))]
        public string LaeuftSeitTuerControllerProfile { get; set; }

        public bool IsRunning { get; set; }

        [Display(Name = nameof(WebAppText.HardwareProfileUebersichtViewModel_MontageModusAktivBis_Display), ResourceType = typeof(WebAppText))]
        public string MontageModusAktivBis { get; set; }

        public bool IsRestartRequired { get; set; }

        public bool IsUserAdmin { get; set; }

        public static HardwareProfileUebersichtViewModel Create()
        {
            return new HardwareProfileUebersichtViewModel();
        }

        public static HardwareProfileUebersichtViewModel Create(ProfilTuerControllerModel[] profiles, Guid? selectedProfilTuerControllerId,
            ProfilTuerControllerModel standardProfil, ProfilTuerControllerModel runningProfil, bool isRunning, DateTimeOffset? startInfo,
            string montageModusAktivBis, bool isRestartRequired, bool isUserAdmin)
        {
            // A null array becomes empty so both the Profiles array and the drop-down are built
            // from it.
            profiles ??= new ProfilTuerControllerModel[0];
            // The chosen profile falls back from the given id to the running profile and then the
            // standard one. Example: no id given, no running profile and standard id S give S as a
            // string; with all three missing it is null.
            var selectedId = (selectedProfilTuerControllerId ?? runningProfil?.Id ?? standardProfil?.Id)?.ToString();
            // HardwareProfileViewModel.Create turns a null element into an empty model. Without a
            // running profile the not-active text is shown as its name. A start time appears only
            // when the service runs and one was given, converted to the machine's local zone and
            // formatted with the shared date-time format; otherwise the not-active text appears.
            return new HardwareProfileUebersichtViewModel
            {
                Profiles = profiles.Select(HardwareProfileViewModel.Create).ToArray(),
                SelectedProfilTuerControllerId = selectedId,
                ProfilTuerControllerDropDownItems = CreateDropDownItems.TuerControllerProfile(selectedId, profiles),
                StandardTuerControllerProfileName = standardProfil?.Bezeichnung,
                RunningTuerControllerProfileName = runningProfil?.Bezeichnung ?? WebAppText.HardwareProfileUebersichtViewModel_RunningTuerControllerProfileName_NotActive_Display,
                LaeuftSeitTuerControllerProfile = isRunning && startInfo.HasValue
                    ? startInfo.Value.ToLocalTime().ToString(WebAppText._DateTimeFormat_Display)
                    : WebAppText.HardwareProfileUebersichtViewModel_TuerControllerServiceLaeuftSeit_NotActive,
                IsRunning = isRunning,
                MontageModusAktivBis = montageModusAktivBis,
                IsRestartRequired = isRestartRequired,
                IsUserAdmin = isUserAdmin
            };
        }
    }
}
