using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using Newtonsoft.Json;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

/// <summary>
/// Dieses Model repräsentiert die Buchungsaktionen und enthält alle denkbaren Werten zur Buchung.
/// Aus das Frontend (FE) verwendet dieses Model, wird aber nach seiner Art ganz unterschiedlich
/// verwendet.
/// </summary>
/// <remarks>
/// ACHTUNG! Da dieses Model direkt über die WebAPI ausgeliefert wird, muss die JSON Serialisierung
/// im Detail beachtet werden. In dem Parameter EndpointModel.CallsJsonSerializerSettings wird festgelegt, was
/// in dieses Model serialisiert wird. Details siehe AddService.ServiceExtension (AddCorsPolicy).
/// </remarks>
[JsonObject(MemberSerialization.OptIn)]
public class ZTBuchungAktionModel : StandardModel
{
	#region Public Members.
	/// <summary>
	/// Name der Aktion (Soll verwendet werden als Buchungstext (RemarkText) wenn dieser nicht anderweitig festgelegt wurde.
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// Anzeigename der Aktion welcher auf dem Button angezeigt wird (Benutzeroberflächenkontrolle).
	/// </summary>
	[JsonProperty("ButtonText")]
	public string AnzeigeName { get; set; }

	/// <summary>
	/// Typ der Buchungsaktion (Kommen, Gehen).
	/// </summary>
	public string Type { get; set; }

	/// <summary>
	/// Leitet sich aus der TerminalEinstellung ab. (Zuordnung der Aktion zu den Terminals ohne Kategorie werden <c>MANDANT</c>.
	/// </summary>
	public List<string> Kategorien { get; set; }

	/// <summary>
	/// Sortierungskriterium für die Anzeige auf der List. (Muss in der DB nicht gesetzt sein, da die -1 daraus
	/// gesetzt wird).
	/// </summary>
	public int? Sortierung { get; set; }

	/// <summary>
	/// Sortierungskriterium, Reihen in der Anzeige.
	/// </summary>
	public int? SortierungZeile { get; set; }

	/// <summary>
	/// Sortierungskriterium, Spalten in der Anzeige.
	/// </summary>
	public int? SortierungSpalte { get; set; }

	/// <summary>
	/// Icon Für die Anzeige auf der Oberfläche.
	/// </summary>
	/// <remarks>MD5 Hash über den Dateiinhalt.</remarks>
	public string IconId { get; set; }

	/// <summary>
	/// Enthalt alle Buchungswerte, alle Zusatzbuchungswerte und damit alle VariableModule die
	/// diese Buchung beinhaltet. Data-Typ = Model
	/// </summary>
	public List<ZTBuchungValueModel> BuchungValues { get; set; }

	/// <summary>
	/// Einstellung für die Logik der Standardaktion (Klick auf das DemutIconId)
	/// </summary>
	public ZTBuchungslogikFolgeaktionModel BuchungslogikFolgeaktion { get; set; }

	/// <summary>
	/// Eindeutige ID der Aktion (Frontendkontrolle, ermöglicht das Senden per ID)
	/// </summary>
	[JsonProperty("ButtonID")]
	public string ButtonId { get; set; }

	/// <summary>
	/// Name der Standardaktion, welche anstelle des Button verwendet wird (eIconOrganizer).
	/// </summary>
	public ZEBuchungslogikDefaultAktionEnum? BuchungslogikStandardaktionType { get; set; }
	#endregion

	#region Public Members computed.
	/// <summary>
	/// true wenn die Buchungsaktion am Terminal angezeigt und verwendet werden kann.
	/// </summary>
	[JsonProperty("enable")]
	public bool Enable => !string.IsNullOrWhiteSpace(ButtonId);
	#endregion

	#region Public Members lokal.
	/// <summary>
	/// Pfad, wo sich das bei der Buchungsaktion angegebene Icon befindet. Kann nicht serialisiert werden wenn er nicht statisch in der PZI parametriert ist.
	/// </summary>
	[JsonProperty("IconPath")]
	public string IconPath { get; set; }
	#endregion
}
