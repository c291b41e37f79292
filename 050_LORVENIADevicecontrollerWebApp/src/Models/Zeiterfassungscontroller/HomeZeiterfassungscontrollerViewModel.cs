using LORVENIA.Devicecontroller.WebApp.Resources;
using System;
using System.Collections.Generic;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    public class HomeZeiterfassungscontrollerViewModel : HomeDevicecontrollerViewModel
    {
        public Guid SampleGuid { get; set; } = Guid.Empty;

        public string? DevicecontrollerSerialnumber { get; set; } = "---";

        public System.DateTimeOffset SystemBootTime { get; set; } = DateTimeOffset.MinValue;
        public System.DateTime CurrentSystemTime { get; set; } = DateTime.MinValue;
        /// <summary>
        /// The dashboard hides the last-profile-change row while this stays MinValue, so leave it
        /// unset when no change is known.
        /// </summary>
        public System.DateTimeOffset LastProfileChanged { get; set; } = DateTimeOffset.MinValue;

        public int AnzahlPersonen { get; set; } = 0;

        public int AnzahlEreignisse { get; set; } = 0;

        /// <summary>
        /// Only expert users get an editable text area and the buttons to save or clear this
        /// comment.
        /// </summary>
        public string SystemInfoComment { get; set; } = "";
        public List<NetzwerkMonitorViewModel> NetzwerkMonitorViewModels { get; set; } = new List<NetzwerkMonitorViewModel>();
        public string NetzwerkMonitorInfo { get; set; } = "Netzwerkmonitor Info";
    }
}
