using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des MitarbeiterkalenderGetAllRequestApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterkalenderGetAllRequestApiModel 
    {
        /// <summary>
        /// Zusammenfassung des From.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("From", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime From { get; set; }
        
        /// <summary>
        /// Zusammenfassung des To.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("To", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime To { get; set; }
        
        /// <summary>
        /// Zusammenfassung des DarstellungMode.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DarstellungMode", Required = Newtonsoft.Json.Required.Always)]
        public DarstellungModeApiEnum DarstellungMode { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IsPersoenlich.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsPersoenlich", Required = Newtonsoft.Json.Required.Always)]
        public bool IsPersoenlich { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IsMitWaehlbarenMitarbeitern.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsMitWaehlbarenMitarbeitern", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMitWaehlbarenMitarbeitern { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IsMitAllenMitarbeitern.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsMitAllenMitarbeitern", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMitAllenMitarbeitern { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Group.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Group", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Group { get; set; }
        
        /// <summary>
        /// Zusammenfassung des SecurityRoleTokenForGroups.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SecurityRoleTokenForGroups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SecurityRoleTokenForGroups { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IncludeIntervals.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IncludeIntervals", Required = Newtonsoft.Json.Required.Always)]
        public bool IncludeIntervals { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IncludePlansaldoMonat.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IncludePlansaldoMonat", Required = Newtonsoft.Json.Required.Always)]
        public bool IncludePlansaldoMonat { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IncludeSaldoGestern.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IncludeSaldoGestern", Required = Newtonsoft.Json.Required.Always)]
        public bool IncludeSaldoGestern { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IncludeSaldoTotal.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IncludeSaldoTotal", Required = Newtonsoft.Json.Required.Always)]
        public bool IncludeSaldoTotal { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IncludeSaldoTotalMonat.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IncludeSaldoTotalMonat", Required = Newtonsoft.Json.Required.Always)]
        public bool IncludeSaldoTotalMonat { get; set; }
        
        /// <summary>
        /// Zusammenfassung des DateForSaldoTotalMonat.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DateForSaldoTotalMonat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DateForSaldoTotalMonat { get; set; }
        

    }
#pragma warning restore  
}
