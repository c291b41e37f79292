using System;

namespace RENBETIX.Extensions.ZEProfil.Abstracts.Models
{
	/// <summary>
	/// The bookkeeping members every entry of a time-recording profile carries.
	/// </summary>
	public abstract class ZEStandardModel
	{
		public Guid Id { get; set; }

		public string MandantToken { get; set; }

		public DateTime LastChange { get; set; }

		public string LastModifier { get; set; }

		public string Comment { get; set; }
	}
}
