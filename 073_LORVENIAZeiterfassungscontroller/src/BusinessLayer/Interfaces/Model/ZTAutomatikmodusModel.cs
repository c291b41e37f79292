using System.Diagnostics.CodeAnalysis;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

/// <summary>
/// Model für eine Buchungsvoreinstellung.
/// </summary>
public class ZTAutomatikmodusModel : StandardModel, IEquatable<ZTAutomatikmodusModel>
{
	#region Public Properties.
	/// <summary>
	/// Zeitpunkt (Uhrzeit) ab wann die Voreinstellung aktiv wird.
	/// </summary>
	public DateTimeOffset ZeitVon { get; set; }

	/// <summary>
	/// Zeitpunkt (Uhrzeit) wo die Voreinstellung inaktiv wird.
	/// </summary>
	public DateTimeOffset ZeitBis { get; set; }

	/// <summary>
	/// Typ vom Voreinstellmodus (Automatikmodus)
	/// </summary>
	/// <seealso cref="ZEAutomatikmodusEnum"/>
	public ZEAutomatikmodusEnum Type { get; set; }

	/// <summary>
	/// Einzelne Wochentage für den Voreinstellmodu (Automatikmodus).
	/// </summary>
	/// <seealso cref="ZEAutomatikmodusWochentagEnum"/>
	public ZEAutomatikmodusWochentagEnum? Wochentage { get; set; }

	/// <summary>
	/// Name der Aktion (Buchungsaktion der Zeitwirtschaft) welche Automatisch angewendet (vorausgewählt) werden soll.
	/// </summary>
	public string VoreinstellungAktion { get; set; }
	#endregion

	#region Implementation of IEquatable<in ZTAutomatikmodusModel>.
	/// <summary>
	/// Equality of two presets by kind, weekdays, time of day and action name. Only the clock time
	/// of ZeitVon and ZeitBis is compared, so 08:00 on two different days counts as equal.
	/// GetHashCode is not overridden, so hash-based collections do not follow this equality.
	/// </summary>
	public bool Equals([AllowNull] ZTAutomatikmodusModel other)
	{
		if (ReferenceEquals(this, other))
		{
			return true;
		}

		// The this == null check never fires for an instance call; only the other == null part has
		// an effect.
		if (this == null || other == null)
		{
			return false;
		}

		// Es müssen dei gleichen Typen sein (Enums)
		if (GetType() != other.GetType())
		{
			return false;
		}

		// Einzelnen Wochentage & Automatiktode muss identisch sein
		if (Type != other.Type)
		{
			return false;
		}
		if (Wochentage != other.Wochentage)
		{
			return false;
		}

		// Die einzelnen Zeiten müssen identisch sein
		if (ZeitVon.TimeOfDay.CompareTo(other.ZeitVon.TimeOfDay) != 0)
		{
			return false;
		}
		if (ZeitBis.TimeOfDay.CompareTo(other.ZeitBis.TimeOfDay) != 0)
		{
			return false;
		}

		// Die Vorauswahl Aktion muss identisch sein
		if (!string.Equals(VoreinstellungAktion, other.VoreinstellungAktion, StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}

		return true;
	}
	#endregion
}
