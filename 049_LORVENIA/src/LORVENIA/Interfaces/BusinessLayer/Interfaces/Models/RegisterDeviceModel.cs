using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using Newtonsoft.Json;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class for Device register information</summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class RegisterDeviceModel : StandardModel
    {
        /// <summary>ServiceUrl from the DeviceManagement</summary>
        public string ServiceUrl { get; set; }

        /// <summary>MandantName from the DeviceManagement</summary>
        public string MandantName { get; set; }

        /// <summary>DeviceAuthSecret from the DeviceManagement</summary>
        [JsonIgnore]
        public string DeviceAuthSecret { get; set; }

        /// <summary>ZkmTuercontrollerToken from the DeviceManagement</summary>
        public string ZkmTuercontrollerToken { get; set; }

        /// <summary>ZwmZeiterfassungsgeraetToken from the DeviceManagement</summary>
        public string ZwmZeiterfassungsgeraetToken { get; set; }

        /// <summary>IdmMATToken from the DeviceManagement</summary>
        public string IdmMATToken { get; set; }

        /// <summary>Send DataHubEvent to cloud</summary>
        public bool IsActiveSendDataHubEvent { get; set; }

        /// <summary>Get Data from cloud</summary>
        public bool IsActiveGetDataFromManagement { get; set; }

        /// <summary>Ignore ssl certificate validation error on communication</summary>
        public bool IsActiveDisabledSslCertificateValidation { get; set; }

        /// <summary>Status code vom Registrierungprozess</summary>
        public EnumRegisterDeviceState RegisterDeviceState { get; set; }

        /// <summary>T-Service-Basis über Cloud Ja/Nein</summary>
        public bool TServiceOverCloud { get; set; }

        /// <summary>Get Host from serviceUrl</summary>
        public string ServiceHost
        {
            get
            {
                // Only absolute URLs yield a host; a relative, blank or null ServiceUrl gives
                // null.
                if (Uri.TryCreate(ServiceUrl, UriKind.Absolute, out var uri))
                    return uri.Host;

                return null;
            }
        }

        /// <summary>Readonly property der aktuell gesetzten DeviceManagementDaten </summary>
        public string RegisterDeviceInfoShort
        {
            get
            {
                // Starts empty so callers get an empty string, never null, when no host can be
                // parsed.
                string result = string.Empty;

                if (!string.IsNullOrWhiteSpace(ServiceHost))
                {
                    result = ServiceHost;
                }
                return result;
            }
        }

        /// <summary>Readonly property der aktuell gesetzten DeviceManagementDaten </summary>
        public string RegisterDeviceInfo
        {
            get
            {
                // Built in two steps so the tenant name can be appended even without a URL.
                string result = string.Empty;

                if (!string.IsNullOrWhiteSpace(ServiceUrl))
                {
                    result = ServiceUrl;
                }

                if (!string.IsNullOrWhiteSpace(MandantName))
                {
                    result = $"{result} ({MandantName})";
                }

                // Returns an empty string when both ServiceUrl and MandantName are blank.
                return result;
            }
        }
    }

}
