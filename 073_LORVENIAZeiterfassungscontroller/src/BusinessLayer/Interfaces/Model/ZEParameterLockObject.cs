namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

/// <summary>
/// Gibt einen Synchronisationsbereich für den Zugriff auf die ZE-Parameter.
/// </summary>
public class ZEParameterLockObject
{
	/// <summary>
	/// Dieser Member kann zur Synchronisation genutzt werden.
	/// </summary>
	public readonly object Lock = new();
}
