/*
 * Backs the manual update form with a feed choice; Create builds the drop-down list with the
 * current feed, Stable by default, marked as selected.
 */
using System.Collections.Generic;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using Microsoft.AspNetCore.Mvc.Rendering;
using RENBETIX.Extensions.LORVENIA.Abstracts.Enums;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The manual firmware update: the feed that FirmwareUpdate/CheckForUpdate and DownloadLatestAsync use.
    /// </summary>
    public class FirmwareUpdateViewModel
    {
        public FirmwareFeedEnum FirmwareUpdateFeed { get; set; } = FirmwareFeedEnum.Stable;

        /// <summary>
        /// Filled only by Create; an instance made with new keeps it null.
        /// </summary>
        public IEnumerable<SelectListItem> FirmwareUpdateFeedDropDownItems { get; set; }

        public static FirmwareUpdateViewModel Create()
        {
            var viewModel = new FirmwareUpdateViewModel();
            viewModel.FirmwareUpdateFeedDropDownItems = CreateDropDownItems.GetFirmwareUpdateFeedDropDownItems(viewModel.FirmwareUpdateFeed);
            return viewModel;
        }
    }
}
