using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
	/// <summary>Model class for System configurations.</summary>
	public class SystemconfigModel
	{
		/// <summary>Configuration for fingerprint sensor</summary>
		public EnumFingerprintSensorType FingerprintSensorType { get; set; }

		/// <summary>WPA3 Enabled</summary>
		public bool Wpa3Enabled { get; set; }

		/// <summary>busprotocols </summary>
		public SystemconfigBusModel[] Busprotocols { get; set; }
	}
}
