/*
 * Lists the custom CA certificate files. CreateFromModel maps the service models with the shared
 * mapper, and Create gives an empty list.
 */
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class CACertificateFileUebersichtViewModel
    {
        /// <summary>
        /// Starts as an empty array so the view can iterate without a null check.
        /// </summary>
        public CACertificateFileViewModel[] Files { get; set; } = new CACertificateFileViewModel[0];

        public static CACertificateFileUebersichtViewModel Create()
        {
            return new CACertificateFileUebersichtViewModel();
        }

        public static CACertificateFileUebersichtViewModel CreateFromModel(CustomCACertificateModel[] models)
        {
            // Null input is mapped as an empty array, so the view gets an empty list.
            return new CACertificateFileUebersichtViewModel
            {
                Files = MapConfigWebApp.GetMapper().Map<CustomCACertificateModel[], CACertificateFileViewModel[]>(models ?? new CustomCACertificateModel[0])
            };
        }
    }
}
