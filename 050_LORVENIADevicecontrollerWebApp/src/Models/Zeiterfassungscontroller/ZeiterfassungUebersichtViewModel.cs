/*
 * Gathers the parts of the terminal's configuration overview into one page model. The
 * parameterized CreateViewModel passes through the view models the caller already built. It
 * reduces the logo response to its source description and an existence flag, and the icon library
 * file to its name.
 */
using System.ComponentModel.DataAnnotations;
using System.IO;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    /// <summary>
    /// The time terminal's configuration overview: company logo, icon library, display style, hardware
    /// parameters and the settings the ZE manager enabled.
    /// </summary>
    public class ZeiterfassungUebersichtViewModel
    {
        [Display(Name = nameof(WebAppText.ZeiterfassungUebersichtViewModel_CompanyLogoSource_Display), ResourceType = typeof(WebAppText))]
        public string CompanyLogoSource { get; set; }

        public bool ExistsCompanyLogo { get; set; }

        public string IconLibFileName { get; set; }

        /// <summary>
        /// The defaults are blank instances, so the parameterless factory leaves no null sections.
        /// The parameterized factory assigns its arguments as given, nulls included.
        /// </summary>
        public ZTUserInterfaceStyleParameterViewModel UserInterfaceStyleParameter { get; set; } = new ZTUserInterfaceStyleParameterViewModel();

        public ZTHardwareParameterViewModel HardwareParameter { get; set; } = new ZTHardwareParameterViewModel();

        public ZTEinstellungListViewModel Einstellungen { get; set; } = new ZTEinstellungListViewModel();

        public static ZeiterfassungUebersichtViewModel CreateViewModel()
        {
            return new ZeiterfassungUebersichtViewModel();
        }

        public static ZeiterfassungUebersichtViewModel CreateViewModel(ZTCorporateIdentityLogoGetResponseModel corporateIdentityLogo, FileInfo iconLibFile,
            ZTUserInterfaceStyleParameterViewModel userInterfaceStyleParameter, ZTHardwareParameterViewModel hardwareParameter, ZTEinstellungListViewModel einstellungen)
        {
            // ExistsCompanyLogo is true only when the response and its File are present and
            // File.Exists is true; a null anywhere in that chain gives false.
            return new ZeiterfassungUebersichtViewModel
            {
                CompanyLogoSource = corporateIdentityLogo?.FileSourceDescription,
                ExistsCompanyLogo = corporateIdentityLogo?.File?.Exists == true,
                IconLibFileName = iconLibFile?.Name ?? WebAppText.ZeiterfassungUebersichtViewModel_IconLib_Default_Display,
                UserInterfaceStyleParameter = userInterfaceStyleParameter,
                HardwareParameter = hardwareParameter,
                Einstellungen = einstellungen
            };
        }
    }
}
