/*
 * Wraps a native WLAN library through P/Invoke. Each WLAN query passes a trimmed interface name to
 * a native function, reads the integer status that function writes into a small unmanaged buffer,
 * maps the status to ReturnCodesHalTypeEnum and, on success, deserializes the returned ANSI JSON
 * string into a model. The three WLAN queries share one static lock, so only one of them runs in
 * the native library at a time across all instances. The constructor registers AddHalLog as the
 * native log callback and the finalizer unregisters it. Public methods log failures and return
 * null or an empty string instead of throwing.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.HardwareLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using Newtonsoft.Json;
using System.Runtime.InteropServices;


namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Libraries;

/// <summary>
/// Gateway Klasse für die Wlan-Hardware-Library "libwlanV2.so"
/// </summary>
public class HardwareWLanLibrary : HardwareLibraryBase, IHardwareWLanLibrary
{
    // Referenz auf die die Wlan-Hardware-Library
    private const string DLL_LOCATION = "libwlanV2.so";

    /// <summary>
    /// Static, so one registration covers the whole type; a second instance constructed while this
    /// field is set throws InvalidOperationException. Holding the delegate here keeps it from being
    /// garbage-collected while native code keeps its function pointer.
    /// </summary>
    private static CallbackAddWLanLogDebug _HardwareAddLogCallback;


    #region NativeMethods

    #region Hardware_AddLog_Callback

    // Funktion um Debug-Callback herzustellen
    [DllImport(dllName: DLL_LOCATION, EntryPoint = "SetCallBackFkt_AddWlanLog", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void _SetCallBackFkt_AddWlanLog(
        [MarshalAs(unmanagedType: UnmanagedType.FunctionPtr)]
        CallbackAddWLanLogDebug CB_AddLog);
    
    // Funktion um Debug-Callback zu entfernen
    [DllImport(dllName: DLL_LOCATION, EntryPoint = "UnSetCallBackFkt_AddWlanLog", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void _UnSetCallBackFkt_AddWlanLog(
        [MarshalAs(unmanagedType: UnmanagedType.FunctionPtr)]
        CallbackAddWLanLogDebug CB_AddLog);
    
    #endregion


    #region Get_Library_Version
    
    // Funktion um WLan-HW-Library Version abzufragen
    [DllImport(dllName: DLL_LOCATION, EntryPoint = "GetWlanLibVersion", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    static extern  nint _GetWlanLibVersion();
    
    #endregion
    
    
    #region WlanMethods
    
    // WLAN-Methoden

    // Funktion um die WLan SSIDs abzurufen
    [DllImport(dllName: DLL_LOCATION, EntryPoint = "ScanWlanV2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    static extern nint _ScanWlanV2(string pc_WlanDev, nint ipResult);

    // Funktion um die WLan Eigenschaften abzurufen
    [DllImport(dllName: DLL_LOCATION, EntryPoint = "GetWlanProperties", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    static extern nint _GetWlanProperties(string pc_WlanDev, nint ipResult);

    // Funktion um die WLan Verbindungszustand abzurufen
    [DllImport(dllName: DLL_LOCATION, EntryPoint = "GetWlanConnectionState", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    static extern nint _GetWlanConnectionState(string pc_WlanDev, nint ipResult);
    #endregion

    
    #endregion

    #region Constructor
    
    /// <summary>
    /// Registers the native log callback, so construction already calls into the native library and
    /// fails with an exception if it cannot be loaded or a callback is already set.
    /// </summary>
    public HardwareWLanLibrary()
    {
        InitCBAddLog();
    }
    
    /// <summary>
    /// Unregisters the callback and clears the static field, which lets a later instance register
    /// again. This happens only when the garbage collector finalizes the object, not at a fixed
    /// point in time.
    /// </summary>
    ~HardwareWLanLibrary()
    {
        DeinitCBAddLog();
    }

    #endregion //Constructor


    #region Publics

    /// <summary>
    /// Shared by ScanWlan, GetWlanProperties and GetWlanConnectionState, so these native calls
    /// never overlap, regardless of which instance makes them.
    /// </summary>
    private static readonly object _LockScanWlanSSID = new object();

    // von Interfacemethode überschrieben
    public WirelessLanAccesspointInformationModel[] ScanWlan(string pc_WlanDev) 
    {
        try
        {
            // A null interface name becomes the empty string and any other name is trimmed, so the
            // native call always gets a non-null string.
            string iface = (pc_WlanDev == null) ? String.Empty : pc_WlanDev.Trim();
            _logger.LORVENIADebug("HardwareWLanLibrary.ScanWlanV2 Adapter '{0}' ... ", iface);
            
            string result;
            int resultLibCode = 0;
            lock (_LockScanWlanSSID)
            {
                // Allocates sizeof(int), 4 bytes, of unmanaged memory for the native function to
                // write its status into. The finally block frees it even if the call or the read
                // throws.
                nint resultPtrLibCode = Marshal.AllocHGlobal(sizeof(int));
                nint resultPtr;
                try
                {
                    resultPtr = _ScanWlanV2(iface, resultPtrLibCode);
                    // The status must be read before FreeHGlobal runs, otherwise the code would
                    // read released memory.
                    resultLibCode = Marshal.ReadInt32(resultPtrLibCode);
                }
                finally
                {
                    Marshal.FreeHGlobal(resultPtrLibCode);
                }

                // Any status other than Success, including a code mapped to Unknown, ends the scan
                // with null, and resultPtr is never read.
                ReturnCodesHalTypeEnum retCodeHal = MapResultToReturnCode(resultLibCode);
                if (retCodeHal != ReturnCodesHalTypeEnum.Success)
                {
                    _logger.LORVENIAError("HardwareWLanLibrary.ScanWlanV2 ReturnCode '{0}'", null, retCodeHal.ToString());
                    return null;
                }

                // The text is copied out while the lock is still held, so it is read before
                // another WLAN call can run. A zero pointer yields null, which the next check
                // rejects together with empty or blank text.
                result = Marshal.PtrToStringAnsi(resultPtr);
            }
            
            if (string.IsNullOrWhiteSpace(result))
            {
                _logger.LORVENIAError("HardwareWLanLibrary.ScanWlanV2 json-string null or empty");
                return null;
            }
            _logger.LORVENIATraceFormat("HardwareWLanLibrary.ScanWlanV2 json '{0}'", result);
            
            // Malformed JSON throws here and is caught below, so the method returns null; a JSON
            // literal null deserializes to a null model, handled next.
            WirelessLanScanSummaryModel summaryModel = 
                JsonConvert.DeserializeObject <WirelessLanScanSummaryModel>(result, _JsonSettings);
            if(summaryModel == null)
            {
                _logger.LORVENIAError("HardwareWLanLibrary.ScanWlanV2 SummaryModel null after deserialize");
                return null;
            }
            // A missing access point array also returns null, only with a warning instead of an
            // error. An empty array is passed through, so a scan that finds no access points
            // returns an empty array.
            if(summaryModel.AccessPoints == null)
            {
                _logger.LORVENIAWarn("HardwareWLanLibrary.ScanWlanV2 AccessPoints null after deserialize");
                return null;
            }
            _logger.LORVENIADebug("HardwareWLanLibrary.ScanWlanV2 completed. {0} AccessPoints found.", 
                summaryModel.AccessPoints?.Length.ToString());
            
            return summaryModel.AccessPoints;
        }
        catch (Exception e)
        {
            // Any exception, from loading the native library, marshaling or JSON parsing, is
            // logged as fatal, and the method falls through to return null.
            _logger.LORVENIAFatal("HardwareWLanLibrary.ScanWlan", e);
        }
        return null;
    }
    
    // von Interfacemethode überschrieben
    public WirelessLanAdapterInformationModel GetWlanProperties(string pc_WlanDev) 
    {
        // Follows the same sequence as ScanWlan (trimmed name, status buffer, status check under
        // the shared lock, then JSON), and every failure path returns null.
        try
        {
            string iface = (pc_WlanDev == null) ? String.Empty : pc_WlanDev.Trim();
            _logger.LORVENIADebug("HardwareWLanLibrary.GetWlanProperties Adapter '{0}' ... ", iface);
            
            string result;
            int resultLibCode = 0;
            // Takes the same lock as the scan, so a properties query waits while a scan is
            // running.
            lock (_LockScanWlanSSID)
            {
                nint resultPtrLibCode = Marshal.AllocHGlobal(sizeof(int));
                nint resultPtr;
                try
                {
                    resultPtr = _GetWlanProperties(iface, resultPtrLibCode);
                    resultLibCode = Marshal.ReadInt32(resultPtrLibCode);
                }
                finally
                {
                    Marshal.FreeHGlobal(resultPtrLibCode);
                }

                ReturnCodesHalTypeEnum retCodeHal = MapResultToReturnCode(resultLibCode);
                if (retCodeHal != ReturnCodesHalTypeEnum.Success)
                {
                    _logger.LORVENIAError("HardwareWLanLibrary.GetWlanProperties ReturnCode '{0}'", null, retCodeHal.ToString());
                    return null;
                }

                result = Marshal.PtrToStringAnsi(resultPtr);
            }
            
            if (string.IsNullOrWhiteSpace(result))
            {
                _logger.LORVENIAError("HardwareWLanLibrary.GetWlanProperties json-string null or empty");
                return null;
            }
            _logger.LORVENIATraceFormat("HardwareWLanLibrary.GetWlanProperties json '{0}'", result);
            
            WirelessLanAdapterInformationModel adapterModel = 
                JsonConvert.DeserializeObject<WirelessLanAdapterInformationModel>(result, _JsonSettings);
            // Unlike the scan, no field of the model is checked; any non-null object counts as
            // success.
            if(adapterModel == null)
            {
                _logger.LORVENIAError("HardwareWLanLibrary.GetWlanProperties adapterModel null after deserialize");
                return null;
            }
            
            _logger.LORVENIADebug("HardwareWLanLibrary.GetWlanProperties completed.");
            
            return adapterModel;
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("HardwareWLanLibrary.GetWlanProperties", e);
        }
        return null;
    }


    // von Interfacemethode überschrieben
    public WirelessLanAdapterConnectionModel GetWlanConnectionState(string pc_WlanDev) 
    {
        // Same sequence and lock as the other two queries, deserializing into the connection
        // model; every failure returns null.
        try
        {
            string iface = (pc_WlanDev == null) ? String.Empty : pc_WlanDev.Trim();
            _logger.LORVENIADebug("HardwareWLanLibrary.GetWlanConnectionState Adapter '{0}' ... ", iface);
            
            string result;
            int resultLibCode = 0;
            lock (_LockScanWlanSSID)
            {
                nint resultPtrLibCode = Marshal.AllocHGlobal(sizeof(int));
                nint resultPtr;
                try
                {
                    resultPtr = _GetWlanConnectionState(iface, resultPtrLibCode);
                    resultLibCode = Marshal.ReadInt32(resultPtrLibCode);
                }
                finally
                {
                    Marshal.FreeHGlobal(resultPtrLibCode);
                }

                ReturnCodesHalTypeEnum retCodeHal = MapResultToReturnCode(resultLibCode);
                if (retCodeHal != ReturnCodesHalTypeEnum.Success)
                {
                    _logger.LORVENIAError("HardwareWLanLibrary.GetWlanConnectionState ReturnCode '{0}'", null, retCodeHal.ToString());
                    return null;
                }

                result = Marshal.PtrToStringAnsi(resultPtr);
            }
            
            if (string.IsNullOrWhiteSpace(result))
            {
                _logger.LORVENIAError("HardwareWLanLibrary.GetWlanConnectionState json-string null or empty");
                return null;
            }
            _logger.LORVENIATraceFormat("HardwareWLanLibrary.GetWlanConnectionState json '{0}'", result);
            
            WirelessLanAdapterConnectionModel connectionStateModel = 
                JsonConvert.DeserializeObject<WirelessLanAdapterConnectionModel>(result, _JsonSettings);
            // Only a null model is rejected; its contents are returned unchecked.
            if(connectionStateModel == null)
            {
                _logger.LORVENIAError("HardwareWLanLibrary.GetWlanConnectionState connectionStateModel null after deserialize");
                return null;
            }
            
            _logger.LORVENIADebug("HardwareWLanLibrary.GetWlanConnectionState completed.");
            
            return connectionStateModel;
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("HardwareWLanLibrary.GetWlanConnectionState", e);
        }
        return null;
    }


    // von Interfacemethode überschrieben
    public string GetWlanHardwareLibraryVersion()
    {
        // Reads the version without the WLAN lock and without a status buffer. A null or blank
        // result is turned into an exception so that it is logged as fatal like other errors, and
        // String.Empty is returned for every failure.
        try
        {
            _logger.LORVENIATraceFormat("HardwareWLanLibrary.GetWlanHardwareLibraryVersion ...");
            // A zero pointer from the native call gives null here, which the next check rejects.
            string result = Marshal.PtrToStringAnsi(_GetWlanLibVersion());
            if (string.IsNullOrWhiteSpace(result))
            {
                throw new Exception("HardwareWLanLibrary.GetWlanHardwareLibraryVersion: _GetLibVersion returned null or empty");
            }
            _logger.LORVENIATraceFormat("HardwareWLanLibrary.GetWlanHardwareLibraryVersion '{0}'", result);
            return result;
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("HardwareWLanLibrary.GetWlanHardwareLibraryVersion", e);
        }
        return String.Empty;
    }
    #endregion Publics


    #region Privates
    
    /// <summary>
    /// Throws if a callback is already registered, so only one instance at a time owns the native
    /// log callback. The delegate is built from this instance's AddHalLog and stored in the static
    /// field before native code receives it, which keeps it reachable as long as native code may
    /// call it.
    /// </summary>
    private void InitCBAddLog()
    {
        if (_HardwareAddLogCallback != null)
        {
            throw new InvalidOperationException("_HardwareAddLogCallback already initialized");
        }
        
        _logger.LORVENIATraceFormat("HardwareWLanLibrary.InitCBAddLog ...");
        
        _HardwareAddLogCallback = new CallbackAddWLanLogDebug(AddHalLog);
        
        // An exception from this native call is not caught, so it leaves the constructor.
        _SetCallBackFkt_AddWlanLog(_HardwareAddLogCallback);
        
        _logger.LORVENIATraceFormat("HardwareWLanLibrary.InitCBAddLog completed");
    }

    /// <summary>
    /// Unregisters only when a callback is set. The inner finally clears the field even if the
    /// native unregister throws, and the outer catch logs that exception as fatal, so it does not
    /// leave the finalizer.
    /// </summary>
    private void DeinitCBAddLog()
    {
        try
        {
            _logger.LORVENIATraceFormat("HardwareWLanLibrary.DeinitCBAddLog ...");

            try
            {
                if (_HardwareAddLogCallback != null)
                {
                    _UnSetCallBackFkt_AddWlanLog(_HardwareAddLogCallback);
                    _logger.LORVENIATraceFormat("HardwareWLanLibrary.DeinitCBAddLog completed");
                }
            }
            finally
            {
                _HardwareAddLogCallback = null;
            }
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("HardwareWLanLibrary.DeinitCBAddLog", e);
        }
    }
    #endregion Privates
}
