namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    /// <summary>
    /// The JSON uses the short keys Min, Max and Default, and a missing key leaves its property at
    /// 0.
    /// </summary>
    public class NetworkMtuDefinitionModel
    {
        /// <summary>
        /// die kleinste zulässige MTU-Größe
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Min")]
        public int MinimumMtuSize { get; set; }

        /// <summary>
        /// die größte zulässige MTU-Größe
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Max")]
        public int MaximumMtuSize { get; set; }

        /// <summary>
        /// die standardmäßige MTU-Größe
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Default")]
        public int DefaultMtuSize { get; set; }

    }
}
