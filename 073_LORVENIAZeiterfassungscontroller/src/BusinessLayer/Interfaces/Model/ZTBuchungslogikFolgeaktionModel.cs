using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

/// <summary>
/// Follow-up action rule for one booking action. LastBookingMaxAgeMinutes is a plain int with no
/// range check here.
/// </summary>
public class ZTBuchungslogikFolgeaktionModel : StandardModel
{
	#region Public Properties.
	/// <summary>
	/// Referenz zur Buchungsaktion
	/// </summary>
	public Guid RefIdBuchungAktion { get; set; }

	/// <summary>
	/// Maximales Alter der letzten Buchung in Minuten.
	/// </summary>
	public int LastBookingMaxAgeMinutes { get; set; }

	/// <summary>
	/// Name der Aktion die als Folgeaktion für den Kommen(und Gehen)-Button angewendet werden soll
	/// (Buchungsaktion).
	/// </summary>
	public string Folgeaktion { get; set; }

	/// <summary>
	/// Liste der (Buchungsaktion) Namen die mindestens als Zeitstempel in der Vergangenheit
	/// gebucht sein sollen. Wenn mindestens eine oder alle Aktionen (Bedingung) gegeben sind,
	/// wird die Switch-Funktion nicht aktiviert.
	/// </summary>
	public List<string> UnerwartetFolgeaktionen { get; set; }
	#endregion
}
