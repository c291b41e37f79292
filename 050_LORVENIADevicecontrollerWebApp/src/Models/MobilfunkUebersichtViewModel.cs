/*
 * Bundles the cellular configuration form and the live signal view into one page model. The Create
 * overload with arguments only wires the two objects in. Nothing here rejects null, so a view must
 * check RssiInformationViewModel before using it.
 */
namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The cellular page: the configuration and, when the modem is there, its signal.
    /// </summary>
    public class MobilfunkUebersichtViewModel
    {
        public MobilfunkKonfigurationViewModel KonfigurationViewModel { get; set; }

        public MobilfunkRssiInformationViewModel RssiInformationViewModel { get; set; }

        public static MobilfunkUebersichtViewModel Create()
        {
            return new MobilfunkUebersichtViewModel();
        }

        public static MobilfunkUebersichtViewModel Create(MobilfunkKonfigurationViewModel konfigurationViewModel, MobilfunkRssiInformationViewModel rssiInformationViewModel)
        {
            return new MobilfunkUebersichtViewModel
            {
                KonfigurationViewModel = konfigurationViewModel,
                RssiInformationViewModel = rssiInformationViewModel
            };
        }
    }
}
