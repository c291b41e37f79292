/*
 * Gathers what the capture page needs: the interfaces to choose from, the state text of a running
 * capture and the existing capture files. Create builds the drop-down from the interface list
 * through CreateDropDownItems, maps the file models with the mapper from MapConfigWebApp and
 * stores the state text unchanged. A null file array becomes an empty array before mapping.
 * NetworkInterface is left unset here.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The capture page: the interface to capture on, the state of a running capture and the capture files.
    /// </summary>
    public class NetzwerkTcpDumpUebersichtViewModel
    {
        [Display(Name = nameof(WebAppText.NetzwerkTcpDumpUebersichtViewModel_NetworkInterface_Display), ResourceType = typeof(WebAppText))]
        public string NetworkInterface { get; set; }

        public ICollection<SelectListItem> NetworkInterfaceDropDownItems { get; set; } = new List<SelectListItem>();

        /// <summary>
        /// Empty while no capture runs.
        /// </summary>
        public string RunningState { get; set; }

        /// <summary>
        /// Any non-blank state text counts as running, and null, empty or whitespace-only text
        /// counts as stopped. For example, a state of a single space reads as not running.
        /// </summary>
        public bool IsRunning => !string.IsNullOrWhiteSpace(RunningState);

        public NetzwerkTcpDumpFileViewModel[] Files { get; set; } = new NetzwerkTcpDumpFileViewModel[0];

        public static NetzwerkTcpDumpUebersichtViewModel Create()
        {
            return new NetzwerkTcpDumpUebersichtViewModel();
        }

        public static NetzwerkTcpDumpUebersichtViewModel Create(NetworkV4Model[] networkInterfaces, NetworkTcpDumpModel[] files, string runningState)
        {
            return new NetzwerkTcpDumpUebersichtViewModel
            {
                NetworkInterfaceDropDownItems = CreateDropDownItems.GetNetworkInterfaceDropDownItems(networkInterfaces),
                RunningState = runningState,
                Files = MapConfigWebApp.GetMapper().Map<NetworkTcpDumpModel[], NetzwerkTcpDumpFileViewModel[]>(files ?? new NetworkTcpDumpModel[0])
            };
        }
    }
}
