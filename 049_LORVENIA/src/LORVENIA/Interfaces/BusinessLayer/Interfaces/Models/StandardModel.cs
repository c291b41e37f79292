using System;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using RENBETIX.Extensions.ClientCore.Abstracts;
using System.Net.NetworkInformation;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
	/// <summary> StandardModel class</summary>
	[Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
    public abstract class StandardModel
    {

		/// <summary>Last Change</summary>
		[JsonIgnore]
		public DateTime LastChange { get; set; }

		/// <summary>Last Modifier</summary>
		[JsonIgnore]
		public string LastModifier { get; set; }

		/// <summary>Comment</summary>
		[JsonIgnore]
		public string Comment { get; set; }

		/// <summary>Id</summary>
		[JsonIgnore]
		public Guid Id { get; set; }

		/// <summary>MandantToken</summary>
		[JsonIgnore]
		public string MandantToken { get; set; }
    
    }
}
