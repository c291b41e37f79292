using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT
{
	/// <summary>Model für ZTBuchungValue</summary>
	public class ZTBuchungValueModel : StandardModel
    {

		#region properties

		/// <summary>RefIdBuchungAktion</summary>
		[JsonIgnore]
		public Guid RefIdBuchungAktion { get; set; }

		/// <summary>Name</summary>
		public string Name { get; set; }

		/// <summary>AnzeigeName</summary>
		public string AnzeigeName { get; set; }

		/// <summary>Values are queried for each login, not just per asset</summary>
		public ZEBuchungValueUseEnum Use { get; set; }
	
		/// <summary>DefaultValue</summary>
		[JsonIgnore]
		public string DefaultValue { get; set; }

		/// <summary>InputControl</summary>
		[JsonIgnore]
		public ZEBuchungValueInputControlEnum? InputControl { get; set; }

		/// <summary>Sortierung</summary>
		public int? Sortierung { get; set; }

		/// <summary>LookupValues</summary>
		[JsonIgnore]
		public List<ZTBuchungLookupValueModel> LookupValues { get; set; }

		/// <summary>LookupName</summary>
		[JsonIgnore]
		public string LookupName { get; set; }

		/// <summary>ScanOption</summary>
		[JsonIgnore]
		public ZEScanOptionEnum ScanOption { get; set; }

		/// <summary>Validation RegEx Pattern</summary>
		[JsonIgnore]
		public string ValidationRegEx { get; set; }

		/// <summary>Validation ErrorMessage</summary>
		[JsonIgnore]
		public string ValidationErrorMsg { get; set; }

		#endregion


	}
}
