/*
 * Moves a transponder between the business model and its edit form. Create and CreateFromModel
 * list every entrance of the standard profile and mark those the person may already open. ToModel
 * turns the checked rows back into links from this transponder's Id to each entrance Id. Both
 * directions go through the shared mapper for the plain fields, and only the entrance list is
 * handled by hand.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// A transponder of the local permission management (GALSALIX): its code and print, the optional person,
    /// and the entrances of the standard profile it may open.
    /// </summary>
    public class GALSALIXViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.GALSALIXViewModel_Vorname_Display), ResourceType = typeof(WebAppText))]
        public string Vorname { get; set; }

        [Display(Name = nameof(WebAppText.GALSALIXViewModel_Nachname_Display), ResourceType = typeof(WebAppText))]
        public string Nachname { get; set; }

        [Display(Name = nameof(WebAppText.GALSALIXViewModel_Codierung_Display), ResourceType = typeof(WebAppText))]
        public string TransponderCodierung { get; set; }

        [Display(Name = nameof(WebAppText.GALSALIXViewModel_Aufdruck_Display), ResourceType = typeof(WebAppText))]
        public string TransponderAufdruck { get; set; }

        [Display(Name = nameof(WebAppText.GALSALIXViewModel_DisplayName_Display), ResourceType = typeof(WebAppText))]
        public string DisplayName { get; set; }

        /// <summary>
        /// Never null after either factory, and ToModel still treats a null list as empty.
        /// </summary>
        public List<GALSALIXEingangViewModel> AvailableEingaenge { get; set; } = new List<GALSALIXEingangViewModel>();

        public static GALSALIXViewModel Create(EingangModel[] standardEingaenge)
        {
            return new GALSALIXViewModel { AvailableEingaenge = CreateEingaenge(standardEingaenge, null) };
        }

        public static GALSALIXViewModel CreateFromModel(GALSALIXPersonModel model, EingangModel[] standardEingaenge)
        {
            var viewModel = MapConfigWebApp.GetMapper().Map<GALSALIXPersonModel, GALSALIXViewModel>(model);
            // A null Eingaenge on the model leaves every row unchecked, because the comparison
            // with true turns a null result into false.
            viewModel.AvailableEingaenge = CreateEingaenge(standardEingaenge, model.Eingaenge);
            return viewModel;
        }

        /// <summary>
        /// The posted transponder as business model, with the entrances that are checked.
        /// </summary>
        public GALSALIXPersonModel ToModel()
        {
            var model = MapConfigWebApp.GetMapper().Map<GALSALIXViewModel, GALSALIXPersonModel>(this);
            // Rows without a bound Eingang are skipped. For example, rows A checked, B unchecked,
            // and C checked but with no Eingang give one link, to A, carrying this view model's Id
            // as the person id.
            model.Eingaenge = (AvailableEingaenge ?? new List<GALSALIXEingangViewModel>())
                .Where(e => e.Berechtigt && e.Eingang != null)
                .Select(e => new GALSALIXPersonEingangModel { GALSALIXPersonId = Id, EingangId = e.Eingang.Id })
                .ToList();
            return model;
        }

        private static List<GALSALIXEingangViewModel> CreateEingaenge(EingangModel[] standardEingaenge, List<GALSALIXPersonEingangModel> berechtigt)
        {
            // A null standard list yields an empty list. Each standard entrance is mapped anew for
            // its row, so the rows follow the order of standardEingaenge.
            return (standardEingaenge ?? new EingangModel[0]).Select(e => new GALSALIXEingangViewModel
            {
                Eingang = MapConfigWebApp.GetMapper().Map<EingangModel, HardwareEingaengeViewModel>(e),
                Berechtigt = berechtigt?.Any(b => b.EingangId == e.Id) == true
            }).ToList();
        }
    }
}
