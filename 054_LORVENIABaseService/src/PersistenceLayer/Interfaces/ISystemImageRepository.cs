using System;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
	/// <summary>
	/// System image and patch information. GetSystemVersion is marked obsolete and applies only to
	/// TX hardware.
	/// </summary>
	public interface ISystemImageRepository
	{
		/// <summary>
		/// Liest immer den Wert für den TX-Adapter aus
		/// </summary>
		[Obsolete("TX-Hardware only")]
		string GetSystemVersion();

		/// <summary>
		/// Führt die Systempatches aus
		/// </summary>
		bool ExecuteSystemPatches();

		/// <summary>
		/// Liest alle Einträge aus der Systempatch-Datei
		/// </summary>
		string[] GetAllSystemPatches();

		/// <summary>
		/// Liefert den Systempatch-Level
		/// </summary>
		string GetSystemPatchLevel();

		/// <summary>
		/// Liefert die Liste der Alias-Namen für die bunddelten System-Zertifikate.
		/// </summary>
		string[] GetAllSystemCertificateNames();

		/// <summary>
		/// Liefert die Pfad der Ordner mit den System-Zertifikate.
		/// </summary>
		string GetSystemCertificatesRootDirectory();
	}
}
