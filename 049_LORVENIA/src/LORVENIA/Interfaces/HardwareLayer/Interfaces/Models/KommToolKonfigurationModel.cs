/*
 * Holds logging settings whose JSON keys use "Debug" names.
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

/// <summary>
/// Konfiguration für Start des KommTool
/// </summary>
public class KommToolKonfigurationModel : KonfigurationModel
{
	/// <summary>
	/// Stays Message when the JSON has no "DebugMode" key.
	/// </summary>
	[JsonProperty("DebugMode")]
	public KommToolLoglevelEnum Loglevel { get; set; } = KommToolLoglevelEnum.Message;

	[JsonProperty("DebugTime")]
	public int Time { get; set; }

	[JsonProperty("DebugFile")]
	public string? LogFile { get; set; }
}
