namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
	/// <summary>
	/// Modell mit der Information der HardwareAdapterLib Version
	/// </summary>
	public class HardwareAdapterLibVersionModel
	{
		/// <summary>
		/// Version der HardwareAdapterLib
		/// </summary>
		public string? Version { get; set; }

		/// <summary>
		/// Name der HardwareAdapterLib
		/// </summary>
		public string? Name { get; set; }
	}
}
