using System.Runtime.InteropServices;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces
{
    /// <summary>
    /// Definiert die Signatur der Callback-Funktion, wenn intern im HAL ein Ereignis ausgelöst
    /// wird, was als JSON kodiert an die liegt.
    /// </summary>
    /// <param name="jsonEreignis">Das ausgelöste Ereignis als JSON-String</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallbackHandleEreignis(string jsonEreignis);

    /// <summary>
    /// Definiert die Signatur der Callback-Funktion, welche intern im HAL ausgelöst
    /// wird nachdem der Fingerabdruckleser die einen Finger eingelesen hat. Dem callback wird
    /// eine Struktur übergeben welche alle Daten des Fingers enthält.
    /// </summary>
    /// <param name="cP_fingerprintDataJson">JSON-Struktur der eingelesenen Fingerdaten</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallbackFingerprintFingerReaded(string cP_fingerprintDataJson);

    /// <summary>
    /// Signature of the native debug-log callback. The native side calls it with the cdecl
    /// convention. The first argument is a log level that presumably maps onto LogHalTypeEnum, with
    /// 0 meaning Off. Any delegate handed to native code must stay referenced from managed code for
    /// as long as it is registered. Otherwise the garbage collector can reclaim it and the native
    /// call will land on freed memory.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void CallbackAddLogDebug(uint iLogTyp, string P_cMessage);

    /// <summary>
    /// Same shape as CallbackAddLogDebug but kept as a separate type for the fingerprint driver's
    /// log output. The rule about holding a managed reference while it is registered applies here
    /// as well.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void CallbackFingerprintAddLog(uint iLogTyp, string P_cMessage);
}
