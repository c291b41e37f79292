using System.Runtime.InteropServices;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Libraries;

/// <summary>
/// Callback-Funktion, die aufgerufen wird, wenn vom WLAN-Treiber Debuglogs aufgerufen werden.
/// </summary>
/// <param name="iLogTyp">Typ des Logging-Levels</param>
/// <param name="P_cMessage">Lognachricht</param>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void CallbackAddWLanLogDebug(uint iLogTyp, string P_cMessage);
