namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell mit der Information über angebundene Hardwaregeräte (USB-Verbindung)
    /// </summary>
    public class HardwareDeviceParameterDeviceModel
    {
        /// <summary>
        /// die logische Adresse des Gerätes
        /// </summary>
        public string? DeviceAddress { get; set; }

        /// <summary>
        /// der Name des Gerätes
        /// </summary>
        public string? DeviceName { get; set; }

        /// <summary>
        /// ob es sich um ein RFID-Leser handelt
        /// </summary>
        public bool IsReader { get; set; }

        /// <summary>
        /// ob es sich um ein ZT-Gerät handelt
        /// </summary>
        public bool IsZT { get; set; }

        /// <summary>
        /// ob es sich um ein TC-Gerät handelt
        /// </summary>
        public bool IsTC { get; set; }
    }
}
