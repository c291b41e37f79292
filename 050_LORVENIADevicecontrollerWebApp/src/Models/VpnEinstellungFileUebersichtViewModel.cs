/*
 * Holds the VPN files for an overview page, mapped one for one from the business models by the
 * shared mapper.
 */
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class VpnEinstellungFileUebersichtViewModel
    {
        /// <summary>
        /// Starts empty, so a page built with Create gets no null array.
        /// </summary>
        public VpnEinstellungFileViewModel[] Files { get; set; } = new VpnEinstellungFileViewModel[0];

        public static VpnEinstellungFileUebersichtViewModel Create()
        {
            return new VpnEinstellungFileUebersichtViewModel();
        }

        public static VpnEinstellungFileUebersichtViewModel CreateFromModel(VpnFileModel[] models)
        {
            // A null array is replaced by an empty one before mapping.
            return new VpnEinstellungFileUebersichtViewModel
            {
                Files = MapConfigWebApp.GetMapper().Map<VpnFileModel[], VpnEinstellungFileViewModel[]>(models ?? new VpnFileModel[0])
            };
        }
    }
}
