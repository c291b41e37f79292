using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;

namespace RENBETIX.Extensions.ZEProfil.Abstracts.Models
{
	/// <summary>
	/// An employee of a profile with the media that identify him and the messages shown to him.
	/// </summary>
	public class ZEMitarbeiterModel
	{
		public string PersonToken { get; set; }

		public string Personalnummer { get; set; }

		public string Vorname { get; set; }

		public string Nachname { get; set; }

		public string Anrede { get; set; }

		public string Titel { get; set; }

		public string AnzeigeName { get; set; }

		[XmlArrayItem("Kategorie")]
		public List<string> Kategorien { get; set; }

		[XmlArray("ZEIdentmedien"), XmlArrayItem("ZEIdentmedium")]
		public List<ZEIdentmediumModel> ZEIdentmediumList { get; set; } = new List<ZEIdentmediumModel>();

		[XmlArray("ZEMessages"), XmlArrayItem("ZEMessage")]
		public List<ZEMessageModel> ZEMessageList { get; set; } = new List<ZEMessageModel>();
	}

	/// <summary>
	/// A medium that identifies an employee: transponder number, PIN, fingerprint template, code.
	/// </summary>
	public class ZEIdentmediumModel
	{
		public ZEIdentmediumTypeEnum Type { get; set; }

		public string Data { get; set; }

		public string Beschreibung { get; set; }
	}

	/// <summary>
	/// A message for an employee, such as his account information.
	/// </summary>
	public class ZEMessageModel
	{
		public ZEMessageTypeEnum Type { get; set; }

		public string Content { get; set; }

		public bool IsPermanent { get; set; }

		public DateTime Sended { get; set; }
	}
}
