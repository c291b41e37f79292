/*
 * Turns one stored automatic-update setting into its form. The mapper copies the fields, then the
 * feed drop-down is built around the feed just mapped, so that feed shows as selected.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;
using Microsoft.AspNetCore.Mvc.Rendering;
using RENBETIX.Extensions.LORVENIA.Abstracts.Enums;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The automatic firmware update: on/off, time window and the feed it searches.
    /// </summary>
    public class FirmwareUpdateSettingViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.FirmwareUpdateSettingViewModel_IsEnabledAutoUpdate_Display), ResourceType = typeof(WebAppText))]
        public bool IsEnabledAutoUpdate { get; set; }

        /// <summary>
        /// Start and end of the time window are kept as plain strings; no format or range check is
        /// declared on them.
        /// </summary>
        [Display(Name = nameof(WebAppText.FirmwareUpdateSettingViewModel_StartTimeAutoUpdate_Display), ResourceType = typeof(WebAppText))]
        public string StartTimeAutoUpdate { get; set; }

        [Display(Name = nameof(WebAppText.FirmwareUpdateSettingViewModel_EndTimeAutoUpdate_Display), ResourceType = typeof(WebAppText))]
        public string EndTimeAutoUpdate { get; set; }

        [Display(Name = nameof(WebAppText.FirmwareUpdateSettingViewModel_FeedNameAutoUpdate_Display), ResourceType = typeof(WebAppText))]
        public FirmwareFeedEnum FeedNameAutoUpdate { get; set; }

        public IEnumerable<SelectListItem> FeedNameAutoUpdateDropDownItems { get; set; }

        /// <summary>
        /// Not set by CreateFromModel; it stays null unless a caller assigns it.
        /// </summary>
        public FirmwareUpdateStateViewModel StateModel { get; set; }

        public static FirmwareUpdateSettingViewModel CreateFromModel(FirmwareUpdateSettingModel model)
        {
            var viewModel = MapConfigWebApp.GetMapper().Map<FirmwareUpdateSettingModel, FirmwareUpdateSettingViewModel>(model);
            // Runs after mapping, because the selected entry is the FeedNameAutoUpdate of the
            // mapped instance.
            viewModel.FeedNameAutoUpdateDropDownItems = CreateDropDownItems.GetFirmwareUpdateFeedDropDownItems(viewModel.FeedNameAutoUpdate);
            return viewModel;
        }
    }
}
