/*
 * Holds one hardware event read from JSON: type, subtype, bus, device and port numbers plus data
 * strings; nothing is required, so absent keys leave zero or null.
 */
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class EventHalModel
    {
        [JsonProperty("iEventTyp")]
        public uint EreignisTyp { get; set; }

        [JsonProperty("iEventSubTyp")]
        public uint EreignisSubTyp { get; set; }

        /// <summary>
        /// Same keys as DeviceParameterHalModel's addresses, but typed uint here, so negative JSON
        /// values cannot be read.
        /// </summary>
        [JsonProperty("iBusAdr")]
        public uint BusNr { get; set; }

        [JsonProperty("iDeviceAdr")]
        public uint ModulAdresse { get; set; }

        [JsonProperty("iPortNr")]
        public uint PortNr { get; set; }

        [JsonProperty("cData")]
        public string Data { get; set; }

        [JsonProperty("cCSN_Hex")]
        public string CsnHex { get; set; }

        [JsonProperty("iReaderNo")]
        public string ReaderNoOsdp { get; set; }
    }
}
