using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
	/// <summary>Model class for password status information.</summary>
	public class PasswortStatusModel : StandardModel
	{
		/// <summary>Date and time of the last admin password reset.</summary>
		public DateTimeOffset LastResetAdmin { get; set; }

		/// <summary>Whether the last admin password reset succeeded.</summary>
		public bool LastResetAdminSuccess { get; set; }
	}
}
