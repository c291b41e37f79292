/*
 * The settings page model. It wraps the list of settings, and CreateFromModel fills it from the
 * service models.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class EinstellungUebersichtViewModel
    {
        /// <summary>
        /// Starts as an empty list, so the argument-less Create gives a page with no settings.
        /// </summary>
        public EinstellungListViewModel Einstellungen { get; set; } = new EinstellungListViewModel();

        public static EinstellungUebersichtViewModel Create()
        {
            return new EinstellungUebersichtViewModel();
        }

        public static EinstellungUebersichtViewModel CreateFromModel(EinstellungModel[] models)
        {
            // A null array yields an empty list, because EinstellungListViewModel.CreateFromModel
            // treats null as no settings.
            return new EinstellungUebersichtViewModel { Einstellungen = EinstellungListViewModel.CreateFromModel(models) };
        }
    }
}
