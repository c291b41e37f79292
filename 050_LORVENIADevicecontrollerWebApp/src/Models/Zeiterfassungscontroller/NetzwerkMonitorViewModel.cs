/*
 * Turns network monitor results from the service layer into display rows for the dashboard.
 * CreateList maps the whole array in one call through the shared mapper from MapConfigWebApp. It
 * then gives each row a readable interface label looked up in WebAppText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.NetworkInformation;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    /// <summary>
    /// One row of the network monitor list: a monitored network interface and its state. The initial
    /// values are placeholders that show until real data is assigned.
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
        /// <summary>
        /// Port starts at 53400 and id at 0 until other values are assigned.
        /// </summary>
        public int? port { get; set; } = 53400;
        public string? wlan_mac { get; set; } = "";
        public string? lan_mac { get; set; } = "";

        [Display(Name = nameof(WebAppText.NetzwerkMonitorViewModel_InterfaceName_Display), ResourceType = typeof(WebAppText))]
        public string? InterfaceName { get; set; }

        /// <summary>
        /// The interface under its name on the page, e.g. "LAN" for eth0.
        /// </summary>
        public string? InterfaceDisplayName { get; set; }

        /// <summary>
        /// This is the System.Net.NetworkInformation enum, so values such as Up and Down come from
        /// that framework type rather than a project enum.
        /// </summary>
        [Display(Name = nameof(WebAppText.NetzwerkMonitorViewModel_OperationalStatus_Display), ResourceType = typeof(WebAppText))]
        public OperationalStatus OperationalStatus { get; set; }

        public EnumConnectionQuality ConnectionQuality { get; set; }

        public string? Message { get; set; }

        public DateTimeOffset LastChange { get; set; }

        /// <summary>
        /// One row per monitored interface, with its display name.
        /// </summary>
        public static List<NetzwerkMonitorViewModel> CreateList(NetworkMonitorModel[]? networkMonitorModels)
        {
            // A null array is replaced by an empty one so the mapper never receives null.
            var rows = MapConfigWebApp.GetMapper().Map<NetworkMonitorModel[], List<NetzwerkMonitorViewModel>>(networkMonitorModels ?? new NetworkMonitorModel[0]);
            foreach (var row in rows)
            {
                // Only the five listed kernel interface names get a localized label. Any other
                // name keeps its raw value, so "eth1" shows as "eth1", and a null InterfaceName
                // falls through to the discard and stays null. Matching is exact and
                // case-sensitive, so "ETH0" also keeps its raw name.
                row.InterfaceDisplayName = row.InterfaceName switch
                {
                    "eth0" => WebAppText.NetzwerkMonitorViewModel_InterfaceName_eth0_Display,
                    "wlan0" => WebAppText.NetzwerkMonitorViewModel_InterfaceName_wlan0_Display,
                    "ppp0" => WebAppText.NetzwerkMonitorViewModel_InterfaceName_ppp0_Display,
                    "tun0" => WebAppText.NetzwerkMonitorViewModel_InterfaceName_tun0_Display,
                    "inet0" => WebAppText.NetzwerkMonitorViewModel_InterfaceName_inet0_Display,
                    _ => row.InterfaceName
                };
            }
            // The list the mapper produced is returned as is, with the display names filled in
            // place.
            return rows;
        }
    }
}
