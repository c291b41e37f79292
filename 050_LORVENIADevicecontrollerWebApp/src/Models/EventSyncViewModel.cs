/*
 * Carries the figures for the event send page: the number of events, when the last event happened,
 * when the last send took place, and the host of the management system the events go to.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The page that sends the events not yet sent to the management system.
    /// </summary>
    public class EventSyncViewModel
    {
        [Display(Name = nameof(WebAppText.EventSyncViewModel_EventsCount_Display), ResourceType = typeof(WebAppText))]
        public int EventsCount { get; set; }

        /// <summary>
        /// Nullable, so a missing time stays null rather than becoming a default date.
        /// </summary>
        [Display(Name = nameof(WebAppText.EventSyncViewModel_LastEventTime_Display), ResourceType = typeof(WebAppText))]
        public DateTimeOffset? LastEventTime { get; set; }

        [Display(Name = nameof(WebAppText.EventSyncViewModel_LastSendTime_Display), ResourceType = typeof(WebAppText))]
        public DateTimeOffset? LastSendTime { get; set; }

        [Display(Name = nameof(WebAppText.EventSyncViewModelManagementSystemHostname_Display), ResourceType = typeof(WebAppText))]
        public string ManagementSystemHostname { get; set; }
    }
}
