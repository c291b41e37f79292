/*
 * Holds display, keypad, barcode and fingerprint settings; the first four map to short JSON keys,
 * and the fingerprint values stay out of JSON.
 */
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

/// <summary>
/// Konfiguration der Hardware
/// </summary>
public class HardwareKonfigurationModel : KonfigurationModel
{
	[JsonProperty("Brightness")]
	public int? DisplayBrightness { get; set; }

	[JsonProperty("KeyRepeat")]
	public int? KeyRepeatMilliseconds { get; set; }

	[JsonProperty("KeyPeep")]
	public int? KeyBeepMilliseconds { get; set; }

	[JsonProperty("BarcodeMode")]
	public int? BarcodeMode { get; set; }

	/// <summary>
	/// Kept out of JSON, so this value exists only in memory.
	/// </summary>
	[JsonIgnore]
	public string? FingerprintSensorDeviceParameters { get; set; }

	[JsonIgnore]
	public int FingerprintMatchScoreMinimum { get; set; }
}
