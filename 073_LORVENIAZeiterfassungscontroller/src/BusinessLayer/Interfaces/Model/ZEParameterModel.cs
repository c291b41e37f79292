using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Newtonsoft.Json;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

/// <summary>
/// Dieses Model entspricht dem DBZEParameterModel (DB Datenbank Model) einelementunabhängigen
/// System-Einstellung.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class ZEParameterModel : StandardModel
{
	#region Public Members.
	/// <summary>
	/// Eindeutiger Schlüssel
	/// </summary>
	[JsonProperty]
	public string Key { get; set; }

	/// <summary>
	/// Wert
	/// </summary>
	[JsonProperty]
	public string Value { get; set; }
	#endregion
}
