/*
 * Holds mobile connection settings. The check interval, error count, mode and country and network
 * codes are exchanged as JSON. Availability, enabled state, the MccMnc reference, the DNS server
 * and the log level exist only in memory. The defaults are a check every 300 seconds and 5 repeats
 * before the operator is read again.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

/// <summary>
/// Konfiguration der Mobilfunkverbindung
/// </summary>
public class MobilfunkKonfigurationModel : KonfigurationModel
{
	/// <summary>
	/// Prüfintervall der Mobilfunkverbindung in Sekunden
	/// </summary>
	[JsonProperty("CheckTime")]
	public int CheckConnectionSeconds { get; set; } = 300;

	/// <summary>
	/// Anzahl Wiederholungen bis Netzwerkbetreiber wieder ausgelesen wird
	/// </summary>
	[JsonProperty("ErrorCount")]
	public int NetworkCodeErrorCount { get; set; } = 5;

	/// <summary>
	/// StringEnumConverter writes the mode as its member name instead of a number.
	/// </summary>
	[JsonProperty("Mode")]
	[JsonConverter(typeof(StringEnumConverter))]
	public MobilfunkConnectionModeEnum ConnectionMode { get; set; }

	/// <summary>
	/// Null when no country code is configured.
	/// </summary>
	[JsonProperty("CountryCode")]
	public string? MobileCountryCode { get; set; }

	[JsonProperty("NetworkCode")]
	public string? MobileNetworkCode { get; set; }

	/// <summary>
	/// This and the following members are JsonIgnore, so no configuration round-trip reads or
	/// writes them.
	/// </summary>
	[JsonIgnore]
	public bool IsHardwareAvailable { get; set; }

	[JsonIgnore]
	public bool IsEnabled { get; set; }

	/// <summary>
	/// Ref-Id Mobilfunk-MccMnc
	/// </summary>
	[JsonIgnore]
	public Guid? RefIdMobilfunkMccMnc { get; set; }

	[JsonIgnore]
	public string? DnsServer { get; set; }

	[JsonIgnore]
	public EnumLogLevel? Loglevel { get; set; }
}
