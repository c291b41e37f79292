/*
 * Auto-update settings for firmware: an on/off flag, start and end times kept as strings, and the
 * firmware feed to draw from.
 */
using RENBETIX.Extensions.LORVENIA.Abstracts.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate
{
    public class FirmwareUpdateSettingModel : StandardModel
    {
        public bool IsEnabledAutoUpdate { get; set; }
        public string StartTimeAutoUpdate { get; set; }
        public string EndTimeAutoUpdate { get; set; }
        public FirmwareFeedEnum FeedNameAutoUpdate { get; set; }
    }
}
