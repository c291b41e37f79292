/*
 * Holds one selectable lookup entry of a ZT booking value: key, display text, categories,
 * ordering, validity range and parent lookup links. Newtonsoft serialization is opt-in, so only
 * members marked with JsonProperty are written: Key as ButtonID, DisplayValue as ButtonText, plus
 * enable, ColorPreselect and isSelected. Inherited StandardModel members and all other properties
 * stay out of that JSON.
 */
using RENBETIX.Extensions.ClientCore.Abstracts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT
{
	/// <summary>Model für ZTBuchungLookupValue</summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class ZTBuchungLookupValueModel : StandardModel
	{

		#region properties

		/// <summary>RefIdBuchungValue</summary>
		public Guid RefIdBuchungValue { get; set; }

		/// <summary>Key</summary>
		[JsonProperty(PropertyName = "ButtonID")]
		public string Key { get; set; }

		/// <summary>Kategorien</summary>
		public List<string> Kategorien { get; set; }

		/// <summary>DisplayValue</summary>
		[JsonProperty(PropertyName = "ButtonText")]
		public string DisplayValue { get; set; }

		/// <summary>Sortierung</summary>
		public int? Sortierung { get; set; }

		/// <summary>GiltVonDate</summary>
		public DateTimeOffset? GiltVonDate { get; set; }

		/// <summary>GiltBisDate</summary>
		public DateTimeOffset? GiltBisDate { get; set; }

		/// <summary>Enable</summary>
		[JsonProperty(PropertyName = "enable")]
		public bool Enable
		{
			// With no setter, this value is never read back from JSON and is recomputed from Key
			// each time.
			get
			{
				// A null, empty or whitespace-only Key such as " " gives false, while a key like
				// "7" gives true.
				return !String.IsNullOrWhiteSpace(Key);
			}
		}

		/// <summary>ColorPreselect</summary>
		[JsonProperty(PropertyName = "ColorPreselect")]
		public string ColorPreselect { get; set; }

		/// <summary>IsSelected</summary>
		[JsonProperty(PropertyName = "isSelected")]
		public bool IsSelected { get; set; }

		/// <summary>LookupName</summary>
		public string LookupName { get; set; }

		/// <summary>ParentLookupName</summary>
		public string ParentLookupName { get; set; }

		/// <summary>ParentLookupKeys</summary>
		public List<string> ParentLookupKeys { get; set; }

		#endregion


	}
}
