namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

/// <summary>
/// Status counters and sync times of one terminal. LetztesSyncMitarbeiter is not nullable, so
/// before any employee sync it holds default(DateTimeOffset) instead of null.
/// </summary>
public class TerminalStateModel
{
	#region Public Properties.
	/// <summary>
	/// Anzahl Mitarbeiter die auf diesem Terminal bekannt sind.
	/// </summary>
	public int AnzahlMitarbeiter { get; set; }

	/// <summary>
	/// Anzahl Buchungen, die noch nicht im DataHub vorhanden sind.
	/// </summary>
	public int AnzahlBuchungenNichtGesendet { get; set; }

	/// <summary>
	/// Zeitpunkt der letzten Übertragung der Buchungen zum DataHub.
	/// </summary>
	public DateTimeOffset? LetztesSendenDataHub { get; set; }

	/// <summary>
	/// Zeitpunkt der letzten Buchung von einem Mitarbeiter am Terminal
	/// </summary>
	public DateTimeOffset? LetzteBuchung { get; set; }
	
	/// <summary>
	/// Der Zeitpunkt der letzten Mitarbeiterdatenabfrage
	/// </summary>
	public DateTimeOffset LetztesSyncMitarbeiter { get; set; }
	#endregion
}
