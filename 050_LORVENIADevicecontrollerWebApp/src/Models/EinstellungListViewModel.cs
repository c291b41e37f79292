using System.Collections.Generic;
using System.Linq;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The settings of one scope as a list of page models.
    /// </summary>
    public class EinstellungListViewModel : List<EinstellungViewModel>
    {
        public static EinstellungListViewModel CreateFromModel(EinstellungModel[] models)
        {
            var list = new EinstellungListViewModel();
            list.AddRange((models ?? new EinstellungModel[0]).Select(EinstellungViewModel.CreateFromModel));
            return list;
        }
    }
}
