/*
 * Page model for the time recording profile: the upload field plus the profile's state prepared
 * for display. The parameterized Create turns raw values into text. Timestamps become local-time
 * strings only when they are later than DateTimeOffset.MinValue. The management host name comes
 * from the registered service URL. A download result of Success or NoData gets a message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Http;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    /// <summary>
    /// The ZE profile (employees and their bookings setup) of the time terminal: its state, the download
    /// from the DataHub and the upload of a profile file.
    /// </summary>
    public class ZTZeiterfassungsprofilViewModel
    {
        [DataType(DataType.Upload)]
        [Display(Name = nameof(WebAppText.ZeiterfassungsprofilViewModel_Datei_Display), ResourceType = typeof(WebAppText))]
        public IFormFile RegelFile { get; set; }

        /// <summary>
        /// Neither factory sets FileName or ContentLength, so after Create they are null and 0.
        /// </summary>
        public string FileName { get; set; }

        public long ContentLength { get; set; }

        public bool IsLoaded { get; set; }

        [Display(Name = nameof(WebAppText.ZeiterfassungsprofilViewModel_LastChange_Display), ResourceType = typeof(WebAppText))]
        public string LastChange { get; set; }

        [Display(Name = nameof(WebAppText.ZeiterfassungsprofilViewModel_LastCheck_Display), ResourceType = typeof(WebAppText))]
        public string LastCheckChange { get; set; }

        [Display(Name = nameof(WebAppText.ZeiterfassungsprofilViewModel_MitarbeiterCount_Display), ResourceType = typeof(WebAppText))]
        public int MitarbeiterCount { get; set; }

        [Display(Name = nameof(WebAppText.ZeiterfassungsprofilViewModelManagementSystemHostname_Display), ResourceType = typeof(WebAppText))]
        public string ManagementSystemHostname { get; set; }

        public bool IsActiveGetFromManagement { get; set; }

        /// <summary>
        /// Null when no download result was passed.
        /// </summary>
        public EnumWorkerServiceResult? DownloadFromManagementResult { get; set; }

        /// <summary>
        /// Starts empty rather than null, so a view can print it without a check when the result is
        /// neither Success nor NoData.
        /// </summary>
        public string DownloadFromManagementResultMessage { get; set; } = string.Empty;

        public static ZTZeiterfassungsprofilViewModel Create()
        {
            return new ZTZeiterfassungsprofilViewModel();
        }

        public static ZTZeiterfassungsprofilViewModel Create(DateTimeOffset lastChange, DateTimeOffset lastCheck, bool profileExists,
            RegisterDeviceModel registerDeviceModel, int mitarbeiterCount, EnumWorkerServiceResult? downloadResult)
        {
            var result = new ZTZeiterfassungsprofilViewModel
            {
                IsLoaded = profileExists,
                MitarbeiterCount = mitarbeiterCount,
                DownloadFromManagementResult = downloadResult
            };
            // MinValue stands for "never". Such a time leaves LastChange null instead of showing
            // the minimum date; LastCheckChange below is handled the same way.
            if (lastChange > DateTimeOffset.MinValue)
            {
                // ToLocalTime converts to the server process's time zone before formatting with
                // the pattern from the _DateTimeFormat_Display resource.
                result.LastChange = lastChange.ToLocalTime().ToString(WebAppText._DateTimeFormat_Display);
            }
            if (lastCheck > DateTimeOffset.MinValue)
            {
                result.LastCheckChange = lastCheck.ToLocalTime().ToString(WebAppText._DateTimeFormat_Display);
            }
            // Without a register model, both management fields keep their defaults: false, and a
            // null host name.
            if (registerDeviceModel != null)
            {
                result.IsActiveGetFromManagement = registerDeviceModel.IsActiveGetDataFromManagement;
                // A blank ServiceUrl shows the not-registered text. Otherwise only the host part
                // is kept, without scheme, port or path. A ServiceUrl that is not an absolute URI
                // makes the Uri constructor throw UriFormatException.
                result.ManagementSystemHostname = string.IsNullOrWhiteSpace(registerDeviceModel.ServiceUrl)
                    ? WebAppText.ZeiterfassungsprofilViewModel_ManagementSystemHostname_NotRegistered_Display
                    : new Uri(registerDeviceModel.ServiceUrl).Host;
            }
            // Only Success and NoData get a message. Any other result, or null, leaves the message
            // empty, while DownloadFromManagementResult still holds the value.
            if (downloadResult == EnumWorkerServiceResult.Success)
            {
                result.DownloadFromManagementResultMessage = WebAppText.Zeiterfassungsprofil_Index_Download_Success_Message;
            }
            else if (downloadResult == EnumWorkerServiceResult.NoData)
            {
                result.DownloadFromManagementResultMessage = WebAppText.Zeiterfassungsprofil_Index_Download_NoData_Message;
            }
            return result;
        }
    }
}
