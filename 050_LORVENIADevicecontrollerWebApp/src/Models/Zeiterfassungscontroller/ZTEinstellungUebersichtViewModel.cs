/*
 * Wraps a settings list for an overview page. Create gives an empty list and CreateFromModel fills
 * it from business models.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    public class ZTEinstellungUebersichtViewModel
    {
        public ZTEinstellungListViewModel Einstellungen { get; set; } = new ZTEinstellungListViewModel();

        public static ZTEinstellungUebersichtViewModel Create()
        {
            return new ZTEinstellungUebersichtViewModel();
        }

        public static ZTEinstellungUebersichtViewModel CreateFromModel(EinstellungModel[] models)
        {
            // Null input is handled by the list factory, which turns it into an empty list.
            return new ZTEinstellungUebersichtViewModel { Einstellungen = ZTEinstellungListViewModel.CreateFromModel(models) };
        }
    }
}
