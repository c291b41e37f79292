/*
 * A list of setting view models built from business models, each converted by
 * ZTEinstellungViewModel.CreateFromModel.
 */
using System.Collections.Generic;
using System.Linq;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    public class ZTEinstellungListViewModel : List<ZTEinstellungViewModel>
    {
        public static ZTEinstellungListViewModel CreateFromModel(EinstellungModel[] models)
        {
            var list = new ZTEinstellungListViewModel();
            // A null array yields an empty list instead of an exception.
            list.AddRange((models ?? new EinstellungModel[0]).Select(ZTEinstellungViewModel.CreateFromModel));
            return list;
        }
    }
}
