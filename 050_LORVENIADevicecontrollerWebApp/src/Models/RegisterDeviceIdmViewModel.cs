using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// Registration step 1 over an IDM: the host of the identity management the user signs in at.
    /// </summary>
    public class RegisterDeviceIdmViewModel
    {
        [Display(Name = nameof(WebAppText.RegisterDeviceIdmViewModel_IdmServiceHost_Display), ResourceType = typeof(WebAppText))]
        public string IdmHostName { get; set; }

        public bool TServiceOverCloud { get; set; }

        /// <summary>
        /// Events not yet deleted, which a registration would send; the page warns about them.
        /// </summary>
        public int NotDeletedEventsCount { get; set; }

        public static RegisterDeviceIdmViewModel Create(string idmHostName, int notDeletedEventsCount, bool tserviceOverCloud)
        {
            return new RegisterDeviceIdmViewModel
            {
                IdmHostName = idmHostName,
                NotDeletedEventsCount = notDeletedEventsCount,
                TServiceOverCloud = tserviceOverCloud
            };
        }
    }
}
