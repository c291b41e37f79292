using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

/// <summary>
/// Die Configuration des Zeiterfassungscontrollers.
/// </summary>
public class ZTConfigModel
{
	#region Public Properties.
	/// <summary>
	/// Repräsentiert den Typ-Der Buchungslogik vereinfacht in einem String
	/// </summary>
	public string BLType { get; set; }

	/// <summary>
	/// Gibt die eingestellte Kulturinformation für die Benutzeroberfläche an.
	/// </summary>
	public string UILanguage { get; set; }

	/// <summary>
	/// Frontend FE: Style settings die vom Benutzer einstellbar sind
	/// (Farben, Icons, Grafiken) und nicht serverseitig gesetzt werden müssen.
	/// </summary>
	public Dictionary<string, string> StyleSettings { get; set; }

	/// <summary>
	/// Alle im LORVENIA aktiven Einstellungen - Spezifische Hardwareparameter.
	/// </summary>
	public HardwareParameterModel HardwareParameterModel { get; set; }
	#endregion

	#region Public Members.
	/// <summary>
	/// The setter is private and the list is created at construction, so callers fill it and never
	/// replace it; it is never null for a new instance.
	/// </summary>
	public List<EinstellungModel> Einstellungen { get; private set; } = new();
	#endregion
}
