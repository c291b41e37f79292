using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    /// <summary>
    /// Modell der Informationen zum aktuellen System
    /// </summary>
    public class SystemInformationModel
    {
        [JsonProperty("CPUTemp")]
        public int? CpuTemperatureRaw { get; set; }

        /// <summary>
        /// die CPU Temperatur in Grad Celsius
        /// </summary>
        public int CpuTemperature
        {
            // The raw value is in thousandths of a degree, and integer division truncates: 48750
            // gives 48. Null gives 0.
            get 
            {
                if (CpuTemperatureRaw == null)
                    return 0;

                return CpuTemperatureRaw.Value / 1000; 
            }
        }
    }
}
