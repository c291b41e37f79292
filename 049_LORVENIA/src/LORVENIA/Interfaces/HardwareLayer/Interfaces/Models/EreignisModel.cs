using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using System;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

/// <summary>
/// Modell mit den Daten eines Hardware-Ereignisses
/// </summary>
public abstract class EreignisBaseModel
{
	public EnumPortEreignisTyp EreignisTyp { get; set; }

	public DateTimeOffset EreignisZeit { get; set; }

	public int EreignisSubTyp { get; set; }

	public string? Adresse { get; set; }

	public int PortNr { get; set; }

	/// <summary>
	/// Hardware-Typ
	/// </summary>
	public string? HardwareTyp { get; set; }

	public string? Beschreibung { get; set; }
}

public class EreignisIdentmediumModel : EreignisBaseModel
{
	public string? IdentMedium { get; set; }

	public string? CsnHex { get; set; }

	public int Version;

	public int Quality;

	/// <summary>
	/// Bei Bedarf können im IdentMediumMasked Werte maskiert werden falls sensible Daten
	/// über den Mediumtype vorhanden sind
	/// </summary>
	public string? IdentMediumMasked
	{
		get
		{
			// Only a non-blank value is masked; null, empty or whitespace input is passed through
			// unchanged by the final return.
			if (!string.IsNullOrWhiteSpace(IdentMedium))
				if (EreignisTyp == EnumPortEreignisTyp.EingabePin)
					return string.Empty.PadLeft(IdentMedium!.Length, '*');
				else if (EreignisTyp == EnumPortEreignisTyp.EingabeBiometrie)
					return "Fingerprinttemplate";
			// Every other event type returns the raw value, so any new sensitive input type needs
			// its own branch above.
			return IdentMedium;
		}
	}
}

/// <summary>
/// Modell mit den Daten eines Hardware-Ereignisses
/// </summary>
public class EreignisModel : EreignisBaseModel
{
	/// <summary>
	/// Bereitstellung eines Inputdaten-Properties
	/// </summary>
	public string? InputData { get; set; }
}

public class EreignisTasteModel : EreignisBaseModel
{
	public string? TastenValue { get; set; }
	public EreignisTasteTypesEnum TastenTyp { get; set; }
}
