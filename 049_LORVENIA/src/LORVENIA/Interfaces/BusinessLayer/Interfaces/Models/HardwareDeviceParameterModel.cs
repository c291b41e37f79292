namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell mit der HardwareDeviceParameterModel-Anforderung über parametrisierte Hardwaregeräte
    /// </summary>
    public class HardwareDeviceParameterModel
    {
        /// <summary>
        /// Every member is nullable. DeviceAddress selects the device that the Parameters apply to.
        /// </summary>
        public string? DeviceAddress { get; set; }

        public string? SystemKey { get; set; }

        public string[]? Parameters { get; set; }

        public string? IsAllowedSecret { get; set; }
    }
}
