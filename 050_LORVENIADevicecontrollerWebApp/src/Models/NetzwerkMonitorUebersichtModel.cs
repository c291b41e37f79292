/*
 * Wraps the per-interface monitor views for the network monitor page. Create hands the whole
 * business-layer array to NetzwerkMonitorViewModel.CreateList. The list initializer only matters
 * when the object is built without Create.
 */
using System.Collections.Generic;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The network monitor page: the state of each network interface.
    /// </summary>
    public class NetzwerkMonitorUebersichtModel
    {
        public List<NetzwerkMonitorViewModel> NetzwerkMonitorViewModels { get; set; } = new List<NetzwerkMonitorViewModel>();

        public static NetzwerkMonitorUebersichtModel Create(NetworkMonitorModel[] networkMonitorModels)
        {
            return new NetzwerkMonitorUebersichtModel { NetzwerkMonitorViewModels = NetzwerkMonitorViewModel.CreateList(networkMonitorModels) };
        }
    }
}
