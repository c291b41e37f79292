/*
 * Builds the display state for a profile page: an uploaded rule file, the raw XML content, counts
 * and timestamps as display strings, the management-system registration state, the result of a
 * download attempt, and whether the current user has the expert role. The static Create factory
 * fills the fields from optional sources. Each null argument leaves its fields at their defaults,
 * so a view must handle null strings and false flags. Display labels come from the WebAppText
 * resources through the Display attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Http;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class BerechtigungsProfilViewModel
    {
        /// <summary>
        /// Only model binding fills this upload; Create never sets it.
        /// </summary>
        [DataType(DataType.Upload)]
        public IFormFile RegelFile { get; set; }

        /// <summary>
        /// Create fills this with plain ToString() of the info model's value, not with the resource
        /// date format that LastCheckChange uses.
        /// </summary>
        [Display(Name = nameof(WebAppText.BerechtigungsProfilViewModel_LastChange_Display),
            ResourceType = typeof(WebAppText))]
        public string LastChange { get; set; }

        [Display(Name = nameof(WebAppText.BerechtigungsProfilViewModel_LastCheck_Display),
            ResourceType = typeof(WebAppText))]
        public string LastCheckChange { get; set; }

        /// <summary>
        /// The counts are stored as already formatted text; they stay null when Create gets no info
        /// model.
        /// </summary>
        [Display(Name = nameof(WebAppText.BerechtigungsProfilViewModel_PersonCount_Display),
            ResourceType = typeof(WebAppText))]
        public string PersonCount { get; set; }

        [Display(Name = nameof(WebAppText.BerechtigungsProfilViewModel_EingangCount_Display),
            ResourceType = typeof(WebAppText))]
        public string EingangCount { get; set; }

        [Display(Name = nameof(WebAppText.BerechtigungsProfilViewModel_Datei_Display),
            ResourceType = typeof(WebAppText))]
        public string Datei { get; set; }


        public byte[] BerechtigungsXmlFileContent { get; set; }

        /// <summary>
        /// Create leaves IsLoaded at false without an info model, and never sets ContentLength or
        /// FileName.
        /// </summary>
        public bool IsLoaded { get; set; }

        public long ContentLength { get; set; }

        public string FileName { get; set; }

        public bool IsRoleExpert { get; set; }

        public bool IsActiveGetFromManagement { get; set; }

        public string DownloadFromManagementResultMessage { get; set; }

        /// <summary>
        /// Any result value is kept here, even one for which DownloadFromManagementResultMessage
        /// stays empty.
        /// </summary>
        public EnumWorkerServiceResult? DownloadFromManagementResult { get; set; }

        [Display(Name = nameof(WebAppText.BerechtigungsProfilViewModel_ManagementSystemHostname_Display),
            ResourceType = typeof(WebAppText))]
        public string ManagementSystemHostname { get; set; }

        public bool DordalixIsLoaded { get; set; }

        [Display(Name = nameof(WebAppText.BerechtigungsProfilViewModel_DordalixPersonCount_Display),
            ResourceType = typeof(WebAppText))]
        public string DordalixPersonCount { get; set; }

        [Display(Name = nameof(WebAppText.BerechtigungsProfilViewModel_DordalixEingangCount_Display),
            ResourceType = typeof(WebAppText))]
        public string DordalixEingangCount { get; set; }

        /// <summary>
        /// Every argument may be null. A null one skips its block, so the caller passes only the
        /// sources it has.
        /// </summary>
        public static BerechtigungsProfilViewModel Create(HttpContext httpContext, DateTimeOffset? lastCheckForChange, byte[] berechtigungsXmlFileContent = null,
            BerechtigungsProfilInfoModel infoModel = null, RegisterDeviceModel registerDeviceModel = null, EnumWorkerServiceResult? downloadResult = null)
        {
            var result = new BerechtigungsProfilViewModel();

            // Without an info model the counts, last change and Dordalix fields stay null, and IsLoaded
            // and DordalixIsLoaded stay false.
            if (infoModel != null)
            {
                result.IsLoaded = infoModel.IsLoaded;
                result.PersonCount = infoModel.PersonCount.ToString();
                result.EingangCount = infoModel.EingangCount.ToString();
                result.LastChange = infoModel.LastChange.ToString();
                result.DordalixIsLoaded = infoModel.DordalixIsLoaded;
                result.DordalixPersonCount = infoModel.DordalixPersonCount.ToString();
                result.DordalixEingangCount = infoModel.DordalixEingangCount.ToString();
            }

            if (berechtigungsXmlFileContent != null)
            {
                result.BerechtigungsXmlFileContent = berechtigungsXmlFileContent;
            }

            if (registerDeviceModel != null)
            {
                result.IsActiveGetFromManagement = registerDeviceModel.IsActiveGetDataFromManagement;

                // A blank ServiceUrl counts as not registered. Otherwise only the host is kept,
                // without scheme, port or path, and new Uri throws if the text is not an absolute
                // URI.
                if (!string.IsNullOrWhiteSpace(registerDeviceModel.ServiceUrl))
                {
                    result.ManagementSystemHostname = new Uri(registerDeviceModel.ServiceUrl).Host;
                }
                else
                {
                    result.ManagementSystemHostname = WebAppText.BerechtigungsProfilViewModel_ManagementSystemHostname_NotRegistered_Display;
                }
            }

            // Starting from an empty string gives views a non-null message for every result other
            // than Success and NoData.
            result.DownloadFromManagementResultMessage = string.Empty;
            result.DownloadFromManagementResult = downloadResult;

            if (downloadResult != null)
            {
                if (downloadResult == EnumWorkerServiceResult.Success) 
                {
                    result.DownloadFromManagementResultMessage = WebAppText.BerechtigungsProfilViewModel_Download_Success_Message;
                }
                else if (downloadResult == EnumWorkerServiceResult.NoData) 
                {
                    result.DownloadFromManagementResultMessage = WebAppText.BerechtigungsProfilViewModel_Download_NoData_Message;
                }
            }

            if (lastCheckForChange.HasValue)
            {
                // The timestamp is shifted to the server's local time zone before it is formatted
                // with the resource pattern.
                result.LastCheckChange = lastCheckForChange.Value.ToLocalTime().ToString(WebAppText._DateTimeFormat_Display);
            }


            if (httpContext != null)
            {
                // The cast throws InvalidCastException if the request's User is not an
                // AuthPrincipal. A null httpContext skips the role check and leaves IsRoleExpert
                // false.
                var principal = (AuthPrincipal)httpContext.User;
                result.IsRoleExpert = principal.IsInRole(EnumRole.Expert);
            }

            return result;
        }
    }
}
