/*
 * Holds the form for registering the device directly at a DataHub: the service address, the
 * DataHub secret and three switches. Create fills in only the address and the count of events not
 * yet deleted. A new form therefore starts with event sending and fetching data from management
 * switched on, and with the flag that disables certificate validation off.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// Registration step 1 directly at a DataHub: its host and the DataHub secret.
    /// </summary>
    public class RegisterDeviceDirectDataHubViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.RegisterDeviceDirectDataHubViewModel_TServiceDataHub_Display), ResourceType = typeof(WebAppText))]
        public string ServiceUrl { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_DirectDatahubSecret_Display), ResourceType = typeof(WebAppText))]
        public string DirectDatahubSecret { get; set; }

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_IsActiveDisabledSslCertificateValidation_Display), ResourceType = typeof(WebAppText))]
        public bool IsActiveDisabledSslCertificateValidation { get; set; }

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_IsActiveSendDataHubEvent_Display), ResourceType = typeof(WebAppText))]
        public bool IsActiveSendDataHubEvent { get; set; } = true;

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_IsActiveGetDataFromManagement_Display), ResourceType = typeof(WebAppText))]
        public bool IsActiveGetDataFromManagement { get; set; } = true;

        /// <summary>
        /// Create fills this from the caller's count of events not yet deleted; unlike the fields
        /// above it, it has no display label.
        /// </summary>
        public int NotDeletedEventsCount { get; set; }

        public static RegisterDeviceDirectDataHubViewModel Create(string serviceUrl, int notDeletedEventsCount)
        {
            return new RegisterDeviceDirectDataHubViewModel { ServiceUrl = serviceUrl, NotDeletedEventsCount = notDeletedEventsCount };
        }
    }
}
