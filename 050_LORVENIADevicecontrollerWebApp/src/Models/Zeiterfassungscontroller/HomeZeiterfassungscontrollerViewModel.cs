/*
 * Holds the data for the time terminal dashboard and builds it in one step from the service
 * models. Create reads the device identity, boot time, terminal state, system info and network
 * monitor results. Wherever a source is null it falls back to a placeholder value. It hands the
 * network rows to NetzwerkMonitorViewModel.CreateList, and fills the inherited IsRoleExpert and
 * SystemModel alongside the page's own fields.
 */
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using System;
using System.Collections.Generic;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    public class HomeZeiterfassungscontrollerViewModel : HomeDevicecontrollerViewModel
    {
        public Guid SampleGuid { get; set; } = Guid.Empty;

        /// <summary>
        /// Each Display attribute takes its label from the WebAppText resources by key name, so
        /// renaming a resource entry means updating these nameof references too.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_DevicecontrollerSeriennummer_Display), ResourceType = typeof(WebAppText))]
        public string? DevicecontrollerSerialnumber { get; set; } = "---";

        [System.ComponentModel.DataAnnotations.Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_SystemBootTime_Display), ResourceType = typeof(WebAppText))]
        public System.DateTimeOffset SystemBootTime { get; set; } = DateTimeOffset.MinValue;
        /// <summary>
        /// Unlike the other times this is a DateTime with no offset, and Create fills it from the
        /// server's local clock at the moment the model is built.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_CurrentSystemTime_Display), ResourceType = typeof(WebAppText))]
        public System.DateTime CurrentSystemTime { get; set; } = DateTime.MinValue;
        [System.ComponentModel.DataAnnotations.Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_LastProfileChanged_Display), ResourceType = typeof(WebAppText))]
        public System.DateTimeOffset LastProfileChanged { get; set; } = DateTimeOffset.MinValue;

        [System.ComponentModel.DataAnnotations.Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_AnzahlPersonen_Display), ResourceType = typeof(WebAppText))]
        public int AnzahlPersonen { get; set; } = 0;

        [System.ComponentModel.DataAnnotations.Display(Name = nameof(WebAppText.HomeDevicecontrollerViewModel_AnzahlEreignisse_Display), ResourceType = typeof(WebAppText))]
        public int AnzahlEreignisse { get; set; } = 0;

        public string SystemInfoComment { get; set; } = "";
        public List<NetzwerkMonitorViewModel> NetzwerkMonitorViewModels { get; set; } = new List<NetzwerkMonitorViewModel>();
        public string NetzwerkMonitorInfo { get; set; } = "Netzwerkmonitor Info";

        /// <summary>
        /// The dashboard of the time terminal. A user with creation rights (the permission manager) is no
        /// expert and may not edit the system comment.
        /// </summary>
        public static HomeZeiterfassungscontrollerViewModel Create(bool erstellungsrecht, DeviceIdentityModel deviceIdentityModel, NetworkMonitorModel[] networkMonitorModels,
            DateTimeOffset? systemBootTime, SystemModel systemModel, TerminalStateModel terminalState)
        {
            // Every source may be null. The ?. and ?? chains turn a missing terminal state into
            // zero counts and MinValue times, and a missing system model into an empty comment. A
            // missing identity model sets the serial number to null, replacing the "---" default.
            // IsRoleExpert is the inverse of the creation right, so erstellungsrecht true gives
            // IsRoleExpert false.
            return new HomeZeiterfassungscontrollerViewModel
            {
                IsRoleExpert = !erstellungsrecht,
                DevicecontrollerSerialnumber = deviceIdentityModel?.SerialNumber,
                SystemBootTime = systemBootTime ?? DateTimeOffset.MinValue,
                CurrentSystemTime = DateTime.Now,
                LastProfileChanged = terminalState?.LetztesSyncMitarbeiter ?? DateTimeOffset.MinValue,
                AnzahlPersonen = terminalState?.AnzahlMitarbeiter ?? 0,
                AnzahlEreignisse = terminalState?.AnzahlBuchungenNichtGesendet ?? 0,
                SystemInfoComment = systemModel?.Comment ?? "",
                SystemModel = CreateSystemViewModel(systemModel),
                NetzwerkMonitorViewModels = NetzwerkMonitorViewModel.CreateList(networkMonitorModels)
            };
        }
    }
}
