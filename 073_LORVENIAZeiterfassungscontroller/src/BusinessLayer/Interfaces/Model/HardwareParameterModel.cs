using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model {
  /// <summary>
  /// Device hardware settings that are applied to the terminal display, keyboard, barcode reader
  /// and fingerprint sensor.
  /// </summary>
  public class HardwareParameterModel : StandardModel {
    /// <summary>
    /// Helligkeit des Displays der Startseite
    /// Backlight ON/OFF
    /// </summary>
    public EnumDisplayBrightness DisplayBrightnessHome { get; set; }
    /// <summary>
    /// Helligkeit des Displays mit Home-Informationen
    /// Z.B. Zeitbuchung-Informationen, Version, ...
    /// </summary>
    public EnumDisplayBrightness DisplayBrightnessCommon { get; set; }
    /// <summary>
    /// Offset der Helligkeit des Displays. Der Moduswert wird hiermit verschoben
    /// </summary>
    public int DisplayBrightnessOffset { get; set; }
    /// <summary>
    /// Tastatur-Wiederholung
    /// </summary>
    public int KeyRepeat { get; set; }
    /// <summary>
    /// Tastatur-Klick
    /// </summary>
    public int KeyBeep { get; set; }
    /// <summary>
    /// wird der KeyBeep verwendet (true) oder nicht (false)
    /// </summary>
    public bool IsEnabledKeyBeep { get; set; }
    /// <summary>
    /// Barcode-Mode
    /// </summary>
    public int BarcodeMode { get; set; }
    /// <summary>
    /// The device class string of fingerprint sensor. The value must be follow the format: device-class1[#device-configuration1]...device-classK[#device-configurationK].
    /// Can be empty
    /// </summary>
    public string FingerprintSensorDeviceParameters { get; set; }
    /// <summary>
    /// The minimum fingerprint score of a fingerprint match. The score value must be between 0 and 100
    /// </summary>
    public int FingerprintMatchScoreMinimum { get; set; }
  }
}
