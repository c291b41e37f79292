using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class for profil signature configurations</summary>
    public class ProfilSignierungModel : StandardModel
	{
		/// <summary>RSA Key private or public</summary>
		public string Key { get; set; }

		/// <summary>Mode of key</summary>
		public ProfilSignierungModeEnum Mode { get; set; }

		/// <summary>LastKeyUpdate</summary>
		public DateTimeOffset LastKeyUpdate { get; set; }

		/// <summary>Updatequelle des Keys</summary>
		public string LastKeySource { get; set; }

		/// <summary>Scope</summary>
		public ProfilSignierungScopeEnum Scope { get; set; }

		/// <summary>Is a key used</summary>
		public bool IsKeyUsed
		{
			get
			{
				// Any mode other than None counts as using a key, whatever Key holds.
				return Mode != ProfilSignierungModeEnum.None;
			}
		}
	}
}
