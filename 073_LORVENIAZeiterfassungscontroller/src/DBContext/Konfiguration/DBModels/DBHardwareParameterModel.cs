/*
 * Holds one set of display, keypad, barcode and fingerprint settings; it has no table attribute,
 * so its table name and required flags come from TabHardwareParameterEntityTypeConfiguration.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    public class DBHardwareParameterModel : DBDefaultModel
    {
        public int DisplayBrightnessHome { get; set; }
        public int DisplayBrightnessCommon { get; set; }
        public int DisplayBrightnessOffset { get; set; }
        public int KeyRepeat { get; set; }
        public int KeyBeep { get; set; }
        public int BarcodeMode { get; set; }
        public string FingerprintSensorDeviceParameters { get; set; }
        public int FingerprintMatchScoreMinimum { get; set; }
    }
}
