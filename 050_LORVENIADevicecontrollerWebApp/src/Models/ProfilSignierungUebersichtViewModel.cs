/*
 * Picks the signing settings for each of the two scopes out of one array and turns each into an
 * editable view with its mode drop-down. If a scope is missing from the array, or the array is
 * null, that scope's view stays null. If a scope appears twice, only its first entry is used.
 */
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The signing of the door-controller permission profile (ZK) and of the time-terminal profile (ZW).
    /// </summary>
    public class ProfilSignierungUebersichtViewModel
    {
        public ProfilSignierungViewModel ProfilSignierungZKViewModel { get; set; }

        public ProfilSignierungViewModel ProfilSignierungZWViewModel { get; set; }

        public static ProfilSignierungUebersichtViewModel Create()
        {
            return new ProfilSignierungUebersichtViewModel();
        }

        public static ProfilSignierungUebersichtViewModel Create(ProfilSignierungModel[] models)
        {
            return new ProfilSignierungUebersichtViewModel
            {
                ProfilSignierungZKViewModel = CreateViewModel(models?.FirstOrDefault(m => m.Scope == ProfilSignierungScopeEnum.ZK)),
                ProfilSignierungZWViewModel = CreateViewModel(models?.FirstOrDefault(m => m.Scope == ProfilSignierungScopeEnum.ZW))
            };
        }

        private static ProfilSignierungViewModel CreateViewModel(ProfilSignierungModel model)
        {
            if (model == null)
            {
                return null;
            }
            var viewModel = MapConfigWebApp.GetMapper().Map<ProfilSignierungModel, ProfilSignierungViewModel>(model);
            // The list is built from the mapped Mode, so the stored mode comes preselected; for
            // example, a stored Manual marks the Manual entry.
            viewModel.SignierungModes = ProfilSignierungViewModel.CreateSignierungModes(viewModel.Mode);
            return viewModel;
        }
    }
}
