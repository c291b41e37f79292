/*
 * Builds a profile's device list by mapping each GeraeteModel to a HardwareGeraeteViewModel with
 * the shared mapper, keeping the input order. A null array yields an empty list, and the list
 * itself is the model the view enumerates.
 */
using System.Collections.Generic;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class HardwareGeraeteListViewModel : List<HardwareGeraeteViewModel>
    {
        public static HardwareGeraeteListViewModel Create()
        {
            return new HardwareGeraeteListViewModel();
        }

        public static HardwareGeraeteListViewModel Create(GeraeteModel[] geraete)
        {
            var list = new HardwareGeraeteListViewModel();
            list.AddRange((geraete ?? new GeraeteModel[0]).Select(g => MapConfigWebApp.GetMapper().Map<GeraeteModel, HardwareGeraeteViewModel>(g)));
            return list;
        }
    }
}
