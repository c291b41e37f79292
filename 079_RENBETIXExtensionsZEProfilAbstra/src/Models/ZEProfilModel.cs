using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;

namespace RENBETIX.Extensions.ZEProfil.Abstracts.Models
{
	/// <summary>
	/// A time-recording profile (ZE profile) of one terminal: its name and location, the booking
	/// settings, the booking actions, the employees with their identification media and messages,
	/// the automatic modes, the corporate design and the free parameters. A profile without employee,
	/// design or identity section gets an empty one (no employees, design and logo not activated). The XML document of a
	/// profile is this model serialized with the element names of its members (root "ZEProfil").
	/// </summary>
	[XmlRoot("ZEProfil")]
	public class ZEProfilModel
	{
		public string Name { get; set; }

		public string Standort { get; set; }

		public string MandantToken { get; set; }

		public ZEBookingWildCardModeEnum BookingWildCardMode { get; set; }

		public string BookingWildCardCategory { get; set; }

		public bool BookingRepeatedWarning { get; set; }

		public int? BookingOkSeconds { get; set; }

		public int? BookingRepeatedPreventSeconds { get; set; }

		public string ServerZeitzone { get; set; }

		public int? PinIdentifikationMinLength { get; set; }

		public int? PinIdentifikationMaxLength { get; set; }

		public bool? PinIdentifikationPrimary { get; set; }

		public string DisplayLanguage { get; set; }

		public string HomeDisplayMessage { get; set; }

		[XmlArray("ZEBuchungAktionen"), XmlArrayItem("ZEBuchungAktion")]
		public List<ZEBuchungAktionModel> ZEBuchungAktionList { get; set; }

		public ZEMitarbeiterProfilModel ZEMitarbeiterProfil { get; set; } = new ZEMitarbeiterProfilModel();

		[XmlArray("ZEAutomatikmodi"), XmlArrayItem("ZEAutomatikmodus")]
		public List<ZEAutomatikmodusModel> ZEAutomatikmodusList { get; set; }

		public ZECorporateDesignModel CorporateDesign { get; set; } = new ZECorporateDesignModel();

		public ZECorporateIdentityModel CorporateIdentity { get; set; } = new ZECorporateIdentityModel();

		/// <summary>Free parameters by key.</summary>
		[XmlIgnore]
		public Dictionary<string, string> ZEParameters { get; set; }

		/// <summary>The parameters as the XML document holds them (element ZEParameters, items Parameter).</summary>
		[XmlArray("ZEParameters"), XmlArrayItem("Parameter")]
		public ZEParameterItem[] ZEParameterItems
		{
			get => ZEParameters?.Select(p => new ZEParameterItem { Key = p.Key, Value = p.Value }).ToArray();
			set => ZEParameters = value?.ToDictionary(p => p.Key, p => p.Value);
		}
	}

	/// <summary>
	/// One free parameter of a profile.
	/// </summary>
	public class ZEParameterItem
	{
		[XmlAttribute]
		public string Key { get; set; }

		[XmlAttribute]
		public string Value { get; set; }
	}

	/// <summary>
	/// The employees of a profile.
	/// </summary>
	public class ZEMitarbeiterProfilModel
	{
		[XmlElement("ZEMitarbeiter")]
		public List<ZEMitarbeiterModel> ZEMitarbeiter { get; set; }
	}

	/// <summary>
	/// Colours of the terminal's user interface, used while IsActivated.
	/// </summary>
	public class ZECorporateDesignModel
	{
		public bool IsActivated { get; set; }

		public string PrimaryColor { get; set; }

		public string SecondaryColor { get; set; }
	}

	/// <summary>
	/// The company logo (Base64 image) shown while IsActivated.
	/// </summary>
	public class ZECorporateIdentityModel
	{
		public bool IsActivated { get; set; }

		public string LogoKaroBase64 { get; set; }
	}
}
