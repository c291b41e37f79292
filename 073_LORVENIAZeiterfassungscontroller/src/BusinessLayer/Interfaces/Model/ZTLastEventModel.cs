using RENBETIX.Extensions.ZW.Abstracts.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

/// <summary>
/// Eine Letztebuchung (Zeitstempel, Typ der Buchung und name der Buchungs(aktion) für einen anwesenden
/// Mitarbeiter/Container.
/// </summary>
public class ZTLastEventModel : StandardModel
{
	#region Public Properties.
	/// <summary>
	/// Buchungszeitstempel inkl. des MEZ-Offsets (+1 Stunde) incl. der Sommerzeit (CEST) Offsets (plus zusätzliche 1 Stunde - also +2 Stunden).
	/// </summary>
	public DateTimeOffset Zeitstempel { get; set; }

	/// <summary>
	/// Buchungstyp (KOMMEN, GEHEN)
	/// </summary>
	public BuchungsTypeEnum BuchungTyp { get; set; }

	/// <summary>
	/// Der Name der Buchungsaktion (Buchungsaktion Name).
	/// </summary>
	public string BuchungaktionName { get; set; }

	/// <summary>
	/// Identityerkennung B: Benutzer B: User
	/// </summary>
	public string IdentityToken { get; set; }

	/// <summary>
	/// Typ der verwendeten Identityerkennung
	/// </summary>
	/// <remarks>
	/// Wir verwenden eine eigene Typzuordnung, weil wir über die Information verfügen welche Typen un welcher Methode zum Anmelden am Terminal verwendet wurden.
	/// </remarks>
	public IdentityTypeEnum IdentityTokenType { get; set; }
	#endregion
}
