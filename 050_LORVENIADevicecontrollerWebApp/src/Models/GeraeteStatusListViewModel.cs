/*
 * Is itself the list of device states. Create maps an array of business states through the shared
 * mapper and appends them, treating null as an empty array.
 */
using System.Collections.Generic;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class GeraeteStatusListViewModel : List<GeraeteStatusViewModel>
    {
        public static GeraeteStatusListViewModel Create(GeraeteStatusModel[] geraeteStatus)
        {
            var list = new GeraeteStatusListViewModel();
            list.AddRange(MapConfigWebApp.GetMapper().Map<GeraeteStatusModel[], GeraeteStatusViewModel[]>(geraeteStatus ?? new GeraeteStatusModel[0]));
            return list;
        }
    }
}
