/*
 * Builds the door-controller dashboard from the permission-profile state, device identity, boot
 * time, event count, the entrances with their devices and global entrances, the system comment and
 * the network monitors. Unknown times are held as DateTimeOffset.MinValue, and missing counts
 * become zero. Each entrance becomes a list row through HardwareEingaengeViewModel.CreateListItem,
 * which also flags entrances whose global entrance is gone; the system model and network monitors
 * go through their own factories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using BerechtigungsProfilInfoModel = LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models.BerechtigungsProfilInfoModel;
using GlobalEingangModel = LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models.GlobalEingangModel;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The dashboard of the door controller: identity, times, the permission profile, the entrances of the
    /// running profile, the network and the system comment; the device states come by AJAX
    /// (HomeTuercontroller/GetAllGeraeteStatus).
    /// </summary>
    public class HomeTuercontrollerViewModel : HomeDevicecontrollerViewModel
    {
        /// <summary>
        /// The "---" default shows only on models from the parameterless Create; the full Create
        /// assigns the serial number, null when no identity is known.
        /// </summary>
        [Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_DevicecontrollerSeriennummer_Display), ResourceType = typeof(WebAppText))]
        public string DevicecontrollerSeriennummer { get; set; } = "---";

        [Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_DevicecontrollerType_Display), ResourceType = typeof(WebAppText))]
        public string DevicecontrollerType { get; set; }

        /// <summary>
        /// MinValue marks an unknown boot time; the full Create keeps it when none is given.
        /// </summary>
        [Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_SystemBootTime_Display), ResourceType = typeof(WebAppText))]
        public DateTimeOffset SystemBootTime { get; set; } = DateTimeOffset.MinValue;

        /// <summary>
        /// Local time of the machine, taken when the model is built.
        /// </summary>
        [Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_CurrentSystemTime_Display), ResourceType = typeof(WebAppText))]
        public DateTime CurrentSystemTime { get; set; } = DateTime.Now;

        /// <summary>
        /// Stays MinValue unless a permission profile is loaded.
        /// </summary>
        [Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_LastProfileChanged_Display), ResourceType = typeof(WebAppText))]
        public DateTimeOffset LastProfileChanged { get; set; } = DateTimeOffset.MinValue;

        [Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_AnzahlPersonen_Display), ResourceType = typeof(WebAppText))]
        public int AnzahlPersonen { get; set; }

        [Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_AnzahlEreignisse_Display), ResourceType = typeof(WebAppText))]
        public int AnzahlEreignisse { get; set; }

        [Display(Name = nameof(WebAppText.HomeTuercontrollerViewModel_AnzahlEingaenge_Display), ResourceType = typeof(WebAppText))]
        public int AnzahlEingaenge { get; set; }

        /// <summary>
        /// Count of the global entrances passed in; zero when the array is null.
        /// </summary>
        public int AnzahlGlobalEingaenge { get; set; }

        public bool IsBerechtigungsProfilLoaded { get; set; }

        public string SystemInfoComment { get; set; } = "";

        /// <summary>
        /// The entrances of the running (or standard) profile: name, reader and I/O device.
        /// </summary>
        public List<HardwareEingaengeViewModel> Eingaenge { get; set; } = new List<HardwareEingaengeViewModel>();

        public List<NetzwerkMonitorViewModel> NetzwerkMonitorViewModels { get; set; } = new List<NetzwerkMonitorViewModel>();

        public static HomeTuercontrollerViewModel Create()
        {
            return new HomeTuercontrollerViewModel();
        }

        /// <summary>
        /// A user with creation rights (the permission manager) is no expert and may not edit the comment.
        /// </summary>
        public static HomeTuercontrollerViewModel Create(BerechtigungsProfilInfoModel berechtigungsProfilInfo, SystemInfoModel systemInfo, GlobalEingangModel[] globalEingaenge,
            EingangModel[] eingaenge, GeraeteModel[] geraete, int eventCount, bool erstellungsrecht, SystemModel systemModel, NetworkMonitorModel[] networkMonitorModels, DateTimeOffset? systemBootTime)
        {
            // IsLoaded must be exactly true, so a null info counts as not loaded, and the last
            // change is read only from a loaded profile, which also keeps a null info from being
            // dereferenced. Counts of null arrays are zero. Each entrance row uses the same device
            // array for reader and I/O lookups, and a null entrance array yields an empty list.
            // The comment falls back to an empty string, and CreateSystemViewModel maps the system
            // model or returns an empty one.
            return new HomeTuercontrollerViewModel
            {
                IsRoleExpert = !erstellungsrecht,
                DevicecontrollerSeriennummer = systemInfo?.DeviceIdentity?.SerialNumber,
                DevicecontrollerType = systemInfo?.DeviceIdentity?.DeviceType,
                SystemBootTime = systemBootTime ?? DateTimeOffset.MinValue,
                CurrentSystemTime = DateTime.Now,
                IsBerechtigungsProfilLoaded = berechtigungsProfilInfo?.IsLoaded == true,
                LastProfileChanged = berechtigungsProfilInfo?.IsLoaded == true ? berechtigungsProfilInfo.LastChange : DateTimeOffset.MinValue,
                AnzahlPersonen = berechtigungsProfilInfo?.PersonCount ?? 0,
                AnzahlEreignisse = eventCount,
                AnzahlEingaenge = eingaenge?.Length ?? 0,
                AnzahlGlobalEingaenge = globalEingaenge?.Length ?? 0,
                Eingaenge = (eingaenge ?? new EingangModel[0]).Select(e => HardwareEingaengeViewModel.CreateListItem(e, geraete, globalEingaenge)).ToList(),
                SystemInfoComment = systemModel?.Comment ?? "",
                SystemModel = CreateSystemViewModel(systemModel),
                NetzwerkMonitorViewModels = NetzwerkMonitorViewModel.CreateList(networkMonitorModels)
            };
        }
    }
}
