using System;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    /// <summary>
    /// One row of the network monitor list. The initial values are placeholders that show until
    /// real data is assigned.
    /// </summary>
    public class NetzwerkMonitorViewModel
    {
        public System.Guid IP_ID {get;set;} = Guid.Empty;
        public System.DateTimeOffset timestamp { get; set; } = DateTimeOffset.MinValue;
        public string? deviceType { get; set; }
        public string? hostname { get; set; }
        public string? mac_address { get; set; }
        public string? ip_address { get; set; } = "xx:xx:xx:xx";
        public int? id { get; set; } = 0;
        public int? port { get; set; } = 53400;
        public string? wlan_mac { get; set; } = "";
        public string? lan_mac { get; set; } = "";

    }
}
