using System;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    /// <summary>
    /// Names are mapped with System.Text.Json attributes, unlike the Newtonsoft models beside it.
    /// Deserialise with System.Text.Json for the lowercase keys to apply.
    /// </summary>
    public class RebootInfoModel
    {
        /// <summary>
        /// die Quelle, die die Information geliefert hat (device oder firmware)
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("source")]
        public string? Source { get; set; }


        /// <summary>
        /// das Datum des Neustarts
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("date")]
        public string DateTime { get; set; }


        /// <summary>
        /// der Grund des Neustarts
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("reason")]
        public string Reason { get; set; }
    }
}
