/*
 * Pairs a HardwareEingaengeViewModel with a Berechtigt flag; both are plain settable properties.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class GALSALIXEingangViewModel
    {
        public HardwareEingaengeViewModel Eingang { get; set; }

        public bool Berechtigt { get; set; }
    }
}
