/*
 * Extends the RSSI model with the SIM's IMEI, state and serial number as JSON strings;
 * SimSerialnumber is read from the "SimSerial" key.
 */
namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    public class MobilfunkSimCardInformationModel : MobilfunkRssiInformationModel
    {
        [Newtonsoft.Json.JsonProperty("SimImei")]
        public string SimImei { get; set; }


        [Newtonsoft.Json.JsonProperty("SimState")]
        public string SimState { get; set; }

        [Newtonsoft.Json.JsonProperty("SimSerial")]
        public string SimSerialnumber { get; set; }
    }
}
