/*
 * Gathers the update settings page from business models. CreateFromModel maps each non-null
 * setting through FirmwareUpdateSettingViewModel.CreateFromModel and maps the state through the
 * shared mapper. The manual-update part always comes from its property initializer, because
 * neither factory sets it.
 */
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The update settings page: the setting(s), the state of the last automatic update, and the feed for
    /// a manual check or download (FirmwareUpdate actions).
    /// </summary>
    public class FirmwareUpdateSettingUebersichtViewModel
    {
        /// <summary>
        /// Empty by default, so a page built by Create can enumerate the settings without a null
        /// check.
        /// </summary>
        public FirmwareUpdateSettingViewModel[] Settings { get; set; } = new FirmwareUpdateSettingViewModel[0];

        public FirmwareUpdateStateViewModel State { get; set; }

        public FirmwareUpdateViewModel FirmwareUpdate { get; set; } = FirmwareUpdateViewModel.Create();

        public static FirmwareUpdateSettingUebersichtViewModel Create()
        {
            return new FirmwareUpdateSettingUebersichtViewModel();
        }

        public static FirmwareUpdateSettingUebersichtViewModel CreateFromModel(FirmwareUpdateSettingModel[] settings, FirmwareUpdateStateModel state)
        {
            // A null state stays null instead of being mapped, so views must allow a page without
            // a last run.
            return new FirmwareUpdateSettingUebersichtViewModel
            {
                Settings = settings.Where(s => s != null).Select(FirmwareUpdateSettingViewModel.CreateFromModel).ToArray(),
                State = state == null ? null : MapConfigWebApp.GetMapper().Map<FirmwareUpdateStateModel, FirmwareUpdateStateViewModel>(state)
            };
        }
    }
}
