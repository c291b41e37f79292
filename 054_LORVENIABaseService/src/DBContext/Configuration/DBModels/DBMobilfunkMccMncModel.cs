using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels
{
    /// <summary>
    /// Tabellendatenbankmodel für Mobilfunk MccMnc.
    /// </summary>
    [Table("TAB_MOBILFUNK_MCCMNC")]
    public class DBMobilfunkMccMncModel  : DBDefaultModel
    {
        /// <summary>
        /// Mobile Country Code.
        /// </summary>
        [JsonProperty("mcc")]
        [Required]
        public string MobileCountryCode { get; set; }
        /// <summary>
        /// Mobile Network Code.
        /// </summary>
        [JsonProperty("mnc")]
        [Required]
        public string MobileNetworkCode { get; set; }
        /// <summary>
        /// ISO-Country-Code.
        /// </summary>
        [JsonProperty("iso")]
        [Required]
        public string Iso { get; set; }
        /// <summary>
        /// Country-Code.
        /// </summary>
        [JsonProperty("country_code")]
        [Required]
        public string CountryCode { get; set; }
        /// <summary>
        /// Land.
        /// </summary>
        [JsonProperty("country")]
        [Required]
        public string Country { get; set; }
        /// <summary>
        /// Netzanbieter.
        /// </summary>
        [JsonProperty("network")]
        [Required]
        public string Network { get; set; }
    }
}
