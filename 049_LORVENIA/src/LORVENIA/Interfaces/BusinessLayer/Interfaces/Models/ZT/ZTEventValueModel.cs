using RENBETIX.Extensions.ClientCore.Abstracts;
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT
{
	/// <summary>Zt event value model.</summary>
	 public class ZTEventValueModel
    {
		/// <summary>BuchungValue</summary>
		public ZTBuchungValueModel BuchungValue { get; set; }

		/// <summary>Value</summary>
		public string Value { get; set; }
    }

}
