using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;

namespace RENBETIX.Extensions.ZEProfil.Abstracts.Models
{
	/// <summary>
	/// A booking action (button) of a profile with the values asked for when it is booked.
	/// </summary>
	public class ZEBuchungAktionModel : ZEStandardModel
	{
		public string Name { get; set; }

		public string AnzeigeName { get; set; }

		public string Type { get; set; }

		[XmlArrayItem("Kategorie")]
		public List<string> Kategorien { get; set; }

		public int? Sortierung { get; set; }

		public int? SortierungZeile { get; set; }

		public int? SortierungSpalte { get; set; }

		public string IconId { get; set; }

		public string IconPath { get; set; }

		public ZEBuchungslogikDefaultAktionEnum? BuchungslogikStandardaktionType { get; set; }

		public ZEBuchungslogikFolgeaktionModel ZEBuchungslogikFolgeaktion { get; set; }

		[XmlArrayItem("ZEBuchungValue")]
		public List<ZEBuchungValueModel> ZEBuchungValues { get; set; }
	}

	/// <summary>
	/// A value asked for while booking an action, such as a cost centre, with its choices.
	/// </summary>
	public class ZEBuchungValueModel : ZEStandardModel
	{
		public Guid RefIdBuchungAktion { get; set; }

		public string Name { get; set; }

		public string AnzeigeName { get; set; }

		public ZEBuchungValueUseEnum Use { get; set; }

		public string DefaultValue { get; set; }

		public ZEBuchungValueInputControlEnum? InputControl { get; set; }

		public int? Sortierung { get; set; }

		public string LookupName { get; set; }

		public ZEScanOptionEnum ScanOption { get; set; }

		public string ValidationRegEx { get; set; }

		public string ValidationErrorMsg { get; set; }

		[XmlArray("ZEBuchungValueLookups"), XmlArrayItem("ZEBuchungValueLookup")]
		public List<ZEBuchungValueLookup> ZEBuchungValueLookupList { get; set; }
	}

	/// <summary>
	/// One choice of a booking value.
	/// </summary>
	public class ZEBuchungValueLookup : ZEStandardModel
	{
		public Guid RefIdBuchungValue { get; set; }

		public string Key { get; set; }

		public string DisplayValue { get; set; }

		[XmlArrayItem("Kategorie")]
		public List<string> Kategorien { get; set; }

		public int? Sortierung { get; set; }

		public DateTimeOffset? GiltVonDate { get; set; }

		public DateTimeOffset? GiltBisDate { get; set; }

		public string ColorPreselect { get; set; }

		public bool IsSelected { get; set; }

		public string LookupName { get; set; }

		public string ParentLookupName { get; set; }

		[XmlArrayItem("Key")]
		public List<string> ParentLookupKeys { get; set; }
	}

	/// <summary>
	/// The follow-up action the booking logic offers after an action, and the actions that are
	/// unexpected after it.
	/// </summary>
	public class ZEBuchungslogikFolgeaktionModel : ZEStandardModel
	{
		public Guid RefIdBuchungAktion { get; set; }

		public int LastBookingMaxAgeMinutes { get; set; }

		public string Folgeaktion { get; set; }

		[XmlArrayItem("Aktion")]
		public List<string> UnerwartetFolgeaktionen { get; set; }

		/// <summary>The unexpected follow-up actions under their other name.</summary>
		[XmlIgnore]
		public List<string> FolgeaktionenUnerwartet
		{
			get => UnerwartetFolgeaktionen;
			set => UnerwartetFolgeaktionen = value;
		}
	}

	/// <summary>
	/// A time window in which the terminal chooses the booking action itself. ZeitVon and ZeitBis
	/// are times of day in the profile's time format (HH:mm:ss).
	/// </summary>
	public class ZEAutomatikmodusModel : ZEStandardModel
	{
		public ZEAutomatikmodusEnum Automatikmodus { get; set; }

		/// <summary>The mode under the name the terminal's model gives it.</summary>
		[XmlIgnore]
		public ZEAutomatikmodusEnum Type
		{
			get => Automatikmodus;
			set => Automatikmodus = value;
		}

		public ZEAutomatikmodusWochentagEnum? Wochentage { get; set; }

		public string ZeitVon { get; set; }

		public string ZeitBis { get; set; }

		public string VoreinstellungAktion { get; set; }
	}

	/// <summary>
	/// A message found while loading a profile.
	/// </summary>
	public class ZEValidationMessageModel
	{
		public ZEValidationMessageLevelEnum Level { get; set; }

		public string Message { get; set; }
	}

	/// <summary>
	/// A profile as the DataHub delivers it: the profile XML in Base64, and whether it is signed.
	/// </summary>
	public class ZeiterfassungsprofilModel
	{
		public string Data { get; set; }

		public bool IsSignedData { get; set; }
	}
}
