/*
 * Wraps the native library libhw.so through P/Invoke and exposes its functions as the
 * IHardwareLibrary operations used by the hardware adapter service. Data going to native code is
 * serialized to JSON with the shared _JsonSettings before the call. The query functions return a
 * char pointer and write a status int into a 4-byte unmanaged buffer; only when that status maps
 * to Success is the pointer copied to a string and deserialized. Static lock objects keep certain
 * native calls to one caller at a time across all instances and threads. The log callback is
 * registered in StartModules and removed in StopModules, so those two calls must alternate.
 * Argument checks throw to the caller, while failures inside the calls are logged and become
 * Error, null or default.
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Libraries
{
    using System;
    using Interfaces;
    using Interfaces.Enums;
    using Interfaces.Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Service.Extensions;
    using HardwareLayerEnums = global::LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

    /// <summary>
    /// WICHTIG:
    /// 
    /// einige einzelne Methodenaufrufe müssen "threadsafe" sein, d.h. sie dürfen nicht parallel aufgerufen werden.
    /// Da unser Service mit mehreren Hintergrundtasks arbeitet, ist es am sinnvollsten hier global mit lock() zu arbeiten.
    /// 
    /// lt. Doku
    /// Aufruf nacheinander (nicht gleichzeitig, also mit "lock") für GetConfiguration() und SetConfiguration()
    /// Aufruf nacheinander (nicht gleichzeitig, also mit "lock") für GetStatusRuntime() 
    /// 
    /// die "libhw.so" bietet folgende Funktionen für das Verwenden des Paramter <code>int* ipResult</code> an
    /// <code>const char* GetHWInfoBusDevices( int iBusNr, int* ipResult);</code>
    /// <code>const char* GetHWInfoController( int* ipResult);</code>
    /// <code>const char* GetStatusRuntime( int iStatusRuntimeType, int timeoutMilliSeconds, int* ipResult);</code>
    /// <code>const char* GetStatusStartModule( int* ipResult);</code>
    ///
    /// Aufgrund dessen wird hier die <code>Marshal</code> Klasse für den Speicherzugriff von C# benutzt
    /// </summary>
    internal class HardwareLibrary : HardwareLibraryBase, IHardwareLibrary
    {
        /// <summary>
        /// Native library name that the runtime loader resolves for every import below; all imports
        /// use the Cdecl calling convention.
        /// </summary>
        private const string DLL_LOCATION = "libhw.so";

        #region Private Variablen für nur einem lock gleichzeitig innerhalb der Klasse

        /// <summary>
        /// Shared by GetConfiguration, SetConfiguration and WriteCardData_Desfire, so a
        /// configuration read, a configuration write and a card write never overlap in native code;
        /// being static, it holds across every instance of this class.
        /// </summary>
        private static readonly object _LockConfiguration = new object();
        /// <summary>
        /// Each of the remaining locks guards its own native entry point, so for example
        /// GetStatusRuntime and GetHWInfoController may run at the same time while each is limited
        /// to one caller.
        /// </summary>
        private static readonly object _LockGetStatusRuntime = new object();
        private static readonly object _LockGetHWInfoController = new object();
        private static readonly object _LockGetHWInfoBusDevices = new object();
        private static readonly object _LockGetStatusStartModule = new object();
        /// <summary>
        /// Taken by both StartModules and StopModules, so registering the log callback with the
        /// start call and the stop call with unregistering cannot interleave.
        /// </summary>
        private static readonly object _LockStartStop = new object();
        private static readonly object _LockExecAktionBusDevices = new object();
        private static readonly object _LockSetPageProperty = new object();

        #endregion

        #region DLL-Import Standard-loggger

        /// <summary>
        /// Holds the log delegate handed to native code. Keeping it in a static field keeps the
        /// delegate reachable, so the garbage collector cannot collect it while libhw.so may still
        /// call through its function pointer. A non-null value means a callback is registered, and
        /// InitCBAddLog refuses to register a second one.
        /// </summary>
        private static CallbackAddLogDebug _HardwareAddLogCallback = null;

        /// <summary>
        /// The delegate is marshaled as a plain function pointer, so native code holds only that
        /// pointer and no reference the garbage collector knows about.
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "SetCallBackFkt_AddLog", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern void _SetCallBackFkt_AddLog(
            [MarshalAs(UnmanagedType.FunctionPtr)] CallbackAddLogDebug CB_AddLog);

        [DllImport(DLL_LOCATION, EntryPoint = "SetCallBackFkt_HandleEreignisJson", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern void _SetCallBackFkt_HandleEreignisJson(
            [MarshalAs(UnmanagedType.FunctionPtr)] CallbackHandleEreignis CB_HandleEreignisJson);

        /// <summary>
        /// DeinitCBAddLog passes the stored field here, which is the same delegate instance that
        /// was registered.
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "UnSetCallBackFkt_AddLog", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern void _UnSetCallBackFkt_AddLog(
            [MarshalAs(UnmanagedType.FunctionPtr)] CallbackAddLogDebug CB_AddLog);

        [DllImport(DLL_LOCATION, EntryPoint = "UnSetCallBackFkt_HandleEreignisJson", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern void _UnSetCallBackFkt_HandleEreignisJson(
            [MarshalAs(UnmanagedType.FunctionPtr)] CallbackHandleEreignis CB_HandleEreignis);

        /// <summary>
        /// Both strings are marshaled with CharSet.Ansi, which the runtime encodes as UTF-8 on
        /// Linux; the caller maps the int result through MapResultToReturnCode.
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "SetFrontendPageProperty", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern int _SetFrontendPageProperty(string cPProperty, string cPValue);

        /// <summary>
        /// Liefert Versionstext der Bibliothek "libhw.so"
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "GetLibVersion", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr _GetLibVersion();

        #endregion

        #region DLL-Import der eigentlichen Funktionen

        /// <summary>
        /// Receives the whole module configuration as a single JSON string and returns a native
        /// status code, not a pointer.
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "StartModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern int _StartModule(string cJsonDataStartParameter);
        [DllImport(DLL_LOCATION, EntryPoint = "StoppModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern int _StoppModule();
        [DllImport(DLL_LOCATION, EntryPoint = "ResetBusDevices", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _ResetBusDevices();

        /// <summary>
        /// The second argument points to caller-owned memory where native code writes the status
        /// int; the returned pointer is the JSON text and is read only after that status reports
        /// success.
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "GetConfiguration", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr _GetConfiguration(int iCongifurationType, IntPtr ipResult);

        /// <summary>
        /// iTimeoutMilliSeconds sets how long native code may work on the write; SetConfiguration
        /// passes 10000.
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "SetConfiguration", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern int _SetConfiguration(int iTyp, string cP_Config_Data, int iTimeoutMilliSeconds);

        [DllImport(DLL_LOCATION, EntryPoint = "ExecAktionBusDevices", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern int _ExecAktionBusDevices(string cJsonDataListString);

        /// <summary>
        /// No CharSet is given here, and the DllImport default is CharSet.Ansi, so the string is
        /// marshaled as in the other imports.
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "WriteCardData_Desfire", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _WriteCardData_Desfire(
            int iBusNr, 
            string cJsonCardAccessData);

        /// <summary>
        /// Uses the same pointer-plus-status pattern as _GetConfiguration, but the status pointer
        /// comes before the JSON argument.
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "ReadCardData_Desfire", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _ReadCardData_Desfire(
            int iBusNr,
            IntPtr ipResult,
            string cJsonCardAccessData);

        /// <summary>
        /// Returns device info for one bus number as JSON and writes the status through ipResult.
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "GetHWInfoBusDevices", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr _GetHWInfoBusDevices( int iBusNr, IntPtr ipResult);
        [DllImport(DLL_LOCATION, EntryPoint = "GetHWInfoController", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr _GetHWInfoController( IntPtr ipResult);
        /// <summary>
        /// GetStateRuntime supplies timeoutMilliSeconds as 5000.
        /// </summary>
        [DllImport(DLL_LOCATION, EntryPoint = "GetStatusRuntime", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr _GetStatusRuntime( int iStatusRuntimeType, int timeoutMilliSeconds, IntPtr ipResult);
        [DllImport(DLL_LOCATION, EntryPoint = "GetStatusStartModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr _GetStatusStartModule( IntPtr ipResult);

        #endregion

        #region Implements interface IHardwareLibrary

        /// <summary>
        /// Sends a batch of bus device actions to native code as one JSON document and returns the
        /// mapped status. The model passed in is modified: its Actions array is replaced by a
        /// sorted copy. A non-success status is logged but still returned, so the caller decides
        /// how to react.
        /// </summary>
        public ReturnCodesHalTypeEnum ExecAktionBusDevices(ActionSetHalModel actionSetHalModel)
        {
            // Both checks run before the try, so they throw to the caller instead of being turned
            // into Error.
            if (actionSetHalModel == null) { throw new ArgumentNullException(nameof(actionSetHalModel)); }
            if (actionSetHalModel.Actions == null) { throw new ArgumentNullException($"{nameof(actionSetHalModel.Actions)}"); }
            
            // An empty Actions array logs '0' and is still serialized and sent.
            _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(ExecAktionBusDevices) + " exec '{0}' actions ...", actionSetHalModel.Actions.Length.ToString());

            ReturnCodesHalTypeEnum m_ReturnCode = ReturnCodesHalTypeEnum.Error;

            // The sort is stable: actions (bus 2, dev 1), (bus 1, dev 5), (bus 1, dev 3) become
            // (1,3), (1,5), (2,1), and two actions with equal bus and device keep their input
            // order.
            try
            {
                // Sortiere die Aktionen nach Bus-Adresse und Geräte-Adresse
                // um sicherzustellen, dass die Aktionen in der richtigen Reihenfolge ausgeführt werden
                actionSetHalModel.Actions = actionSetHalModel.Actions
                    .OrderBy(b => b.BusAddress)
                    .ThenBy(a => a.DeviceAddress)
                    .ToArray();

                // serialisiere das Action-Data-Model in einen JSON
                string v_Json = JsonConvert.SerializeObject(actionSetHalModel, _JsonSettings);
                _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(ExecAktionBusDevices) + " Json-ActionSetHalModel '{0}'", v_Json);

                // This base-class check runs on the serialized text outside the lock, so only the
                // native call itself is serialized.
                DebugCheckJsonSet(v_Json, actionSetHalModel);
                
                lock (_LockExecAktionBusDevices)
                {
                    // The lock is released as soon as the status is mapped, before any logging.
                    int ic_Result = _ExecAktionBusDevices(v_Json);
                    m_ReturnCode = MapResultToReturnCode(ic_Result);
                }

                if (m_ReturnCode != ReturnCodesHalTypeEnum.Success)
                {
                    _logger.LORVENIAError(nameof(HardwareLibrary) + "." + nameof(ExecAktionBusDevices) + " Error ReturnCode '{0}'", null, m_ReturnCode.ToString());
                }
                else
                {
                    _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(ExecAktionBusDevices) + " ReturnCode '{0}'", m_ReturnCode.ToString());
                }
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(ExecAktionBusDevices), e_Exception);
            }

            // Stays Error when serialization, the native call or the mapping throws.
            return m_ReturnCode;
        }

        /// <summary>
        /// Reads one configuration type as JSON from native code and deserializes it into T. An
        /// undefined enum value, such as a cast integer with no named member, throws
        /// InvalidEnumArgumentException before anything is logged. A native failure, empty JSON or
        /// any exception returns default(T), which is null for reference types and 0 for int, so a
        /// value-type T cannot tell a failure from a stored zero.
        /// </summary>
        public T GetConfiguration<T>(HardwareLayerEnums.KonfigurationTypeEnum iConfigurationTyp)
        {
            if (!Enum.IsDefined(typeof(HardwareLayerEnums.KonfigurationTypeEnum), iConfigurationTyp))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException(nameof(iConfigurationTyp));
            }

            _logger.LORVENIADebug("HardwareLibrary.GetKonfiguration '{0}' ...", iConfigurationTyp.ToString());

            const string methodName = nameof(GetConfiguration);

            try
            {
                ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;
                int v_Result = 0;
                string v_Json;
                
                // Held across the allocation, the native call and the string copy, so no
                // SetConfiguration or card write runs while the returned pointer is being read.
                lock (_LockConfiguration)
                {
                    // Allocates four bytes of unmanaged memory for the int status; the finally
                    // below frees it on every path, including the early return.
                    var ip_result = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                    try
                    {
                        IntPtr ip_Json = _GetConfiguration((int)iConfigurationTyp, ip_result);
                        // The status is read before the returned pointer is used; a mapped Error
                        // leaves ip_Json unread.
                        v_Result = Marshal.ReadInt32(ip_result);
                        m_rc = MapResultToReturnCode(v_Result);
                        if (m_rc != ReturnCodesHalTypeEnum.Success)
                        {
                            _logger.LORVENIAError("HardwareLibrary.GetConfiguration Error '{0}' ReturnCode='{1}'", null, iConfigurationTyp.ToString(), m_rc.ToString());
                            // Returning from inside the try/finally and the lock still runs the
                            // finally, which frees ip_result, and then releases the lock.
                            return default(T);
                        }
                        
                        // Copies the native text into a managed string while the lock is held;
                        // everything after the lock works only on this copy. Since the failure
                        // branch returns, v_Json is always assigned once control leaves the lock.
                        v_Json = Marshal.PtrToStringAnsi(ip_Json);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(ip_result);
                    }
                }
                            
                // A success status with a null pointer makes PtrToStringAnsi return null and ends
                // up here, as does whitespace-only text.
                if (string.IsNullOrWhiteSpace(v_Json))
                {
                    _logger.LORVENIAError("HardwareLibrary.GetConfiguration '{0}' json-string null or empty", null, iConfigurationTyp.ToString());
                    return default(T);
                }

                _logger.LORVENIATraceFormat("HardwareLibrary.GetConfiguration '{0}' ReturnCode '{1}' json '{2}'", iConfigurationTyp.ToString(), m_rc.ToString(), v_Json);
                            
                // The JSON literal null still deserializes to null, which is passed to
                // DebugCheckJsonGet and returned unchanged.
                T? objectCfg = JsonConvert.DeserializeObject<T>(v_Json, _JsonSettings);

                DebugCheckJsonGet(objectCfg, v_Json);
                
                _logger.LORVENIADebug("HardwareLibrary.GetConfiguration '{0}' ReturnCode '{1}' completed", iConfigurationTyp.ToString(), m_rc.ToString());
                return objectCfg;
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + methodName + " '{0}'", e_Exception, iConfigurationTyp.ToString());
            }

            // Reached only through the catch.
            return default(T);
        }

        /// <summary>
        /// Follows the same pattern as GetConfiguration for a single bus number. iBusNr goes to
        /// native code without a range check, and every failure path returns null.
        /// </summary>
        public BusInfoHalModel GetHWInfoBusDevices(int iBusNr)
        {
            _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(GetHWInfoBusDevices) + " Bus '{0}' ...", iBusNr.ToString());

            try
            {
                ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;
                string v_Json;
                
                // Uses its own lock, so this call can run while configuration or runtime-status
                // calls are in progress.
                lock (_LockGetHWInfoBusDevices)
                {
                    var ip_result = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                    try
                    {
                        IntPtr ip_Json = _GetHWInfoBusDevices(iBusNr, ip_result);
                        int v_Result = Marshal.ReadInt32(ip_result);
                        m_rc = MapResultToReturnCode(v_Result);
                        if (m_rc != ReturnCodesHalTypeEnum.Success)
                        {
                            _logger.LORVENIAError("HardwareLibrary.GetHWInfoBusDevices Error Bus '{0}' ReturnCode='{1}'", null, iBusNr.ToString(), m_rc.ToString());
                            return null;
                        }
                        
                        v_Json = Marshal.PtrToStringAnsi(ip_Json);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(ip_result);
                    }
                }

                if (string.IsNullOrWhiteSpace(v_Json))
                {
                    _logger.LORVENIAError("HardwareLibrary.GetHWInfoBusDevices Bus '{0}' json-string null or empty", null, iBusNr.ToString());
                    return null;
                }
                
                _logger.LORVENIATraceFormat("HardwareLibrary.GetHWInfoBusDevices Bus '{0}' ReturnCode '{1}' json '{2}'", iBusNr.ToString(), m_rc.ToString(), v_Json);
                
                BusInfoHalModel? busInfoModel = JsonConvert.DeserializeObject<BusInfoHalModel>(v_Json, _JsonSettings);
                
                DebugCheckJsonGet(busInfoModel, v_Json);
                
                _logger.LORVENIATraceFormat("HardwareLibrary.GetHWInfoBusDevices Bus '{0}' ReturnCode '{1}' completed", iBusNr.ToString(), m_rc.ToString());
                return busInfoModel;
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(GetHWInfoBusDevices), e_Exception);
            }

            return null;
        }

        
        /// <summary>
        /// Fetches controller information without arguments, using the same status-then-pointer
        /// sequence; failures are logged and yield null.
        /// </summary>
        public ControllerInfoHalModel GetHWInfoController()
        {
            try
            {
                _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(GetHWInfoController) + " ...");

                ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;
                int v_Result=0;
                string JSON_Data;
                
                lock (_LockGetHWInfoController)
                {
                    var ip_result = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                    try
                    {
                        IntPtr ipJson = _GetHWInfoController(ip_result);
                        v_Result = Marshal.ReadInt32(ip_result);
                        m_rc = MapResultToReturnCode(v_Result);
                        if (m_rc != ReturnCodesHalTypeEnum.Success)
                        {
                            _logger.LORVENIAError(nameof(HardwareLibrary) + "." + nameof(GetHWInfoController) + " Error ReturnCode='{0}'", null, m_rc.ToString());
                            return null;
                        }

                        JSON_Data = Marshal.PtrToStringAnsi(ipJson);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(ip_result);
                    }
                }

                if (string.IsNullOrWhiteSpace(JSON_Data))
                {
                    _logger.LORVENIAError(nameof(HardwareLibrary) + "." + nameof(GetHWInfoController) + " json-string null or empty", null);
                    return null;
                }
                
                _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(GetHWInfoController) + " ReturnCode '{0}' json '{1}'", m_rc.ToString(), JSON_Data);
                
                ControllerInfoHalModel? controllerInfoModel = JsonConvert.DeserializeObject<ControllerInfoHalModel>(JSON_Data, _JsonSettings);
                
                DebugCheckJsonGet(controllerInfoModel, JSON_Data);

                _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(GetHWInfoController) + " ReturnCode '{0}' completed", m_rc.ToString());
                return controllerInfoModel;
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(GetHWInfoController), e_Exception);
            }

            return null;
        }

        /// <summary>
        /// Reads the library version string without a status buffer or a lock. An empty or
        /// whitespace result is thrown inside the try, so it gets the same fatal log as a failed
        /// native call, and the caller then receives string.Empty rather than null.
        /// </summary>
        public string GetHardwareLibraryVersion()
        {
            try
            {
                _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(GetHardwareLibraryVersion) + " ...");

                var ip_Json = _GetLibVersion();
                
                string? hardwareLibraryVersion = Marshal.PtrToStringAnsi(ip_Json);
                if (string.IsNullOrWhiteSpace(hardwareLibraryVersion))
                {
                    throw new Exception(nameof(HardwareLibrary) + "." + nameof(GetHardwareLibraryVersion) + ": " + nameof(_GetLibVersion) + " returned null or empty");
                }
                
                _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(GetHardwareLibraryVersion) + " '{0}'", hardwareLibraryVersion);
                
                return hardwareLibraryVersion;
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(GetHardwareLibraryVersion), e_Exception);
            }

            return string.Empty;
        }
        
        /// <summary>
        /// Queries the runtime status of one information type and deserializes the JSON into T. An
        /// undefined enum value throws before the try; any other failure returns default(T), as in
        /// GetConfiguration.
        /// </summary>
        public T GetStateRuntime<T>(HardwareLayerEnums.InformationTypeEnum statusRuntimeTypeEnum)
        {
            if (!Enum.IsDefined(typeof(HardwareLayerEnums.InformationTypeEnum), statusRuntimeTypeEnum))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException(nameof(statusRuntimeTypeEnum));
            }
            
            const string methodName = nameof(GetStateRuntime);
            try
            {
                ReturnCodesHalTypeEnum re_ReturnCode = ReturnCodesHalTypeEnum.Error;
                // Passed to native code as its time limit; no timeout is enforced on the managed
                // side.
                const int timeoutMsForCPURetries = 5000; //ms
                int v_Result=0;
                string JSON_Data;
                
                _logger.LORVENIADebug("HardwareLibrary.GetStatusRuntime '{0}' Timeout '{1}'ms ...", statusRuntimeTypeEnum.ToString(), timeoutMsForCPURetries.ToString());
                // The whole native call, including its wait of up to the timeout given to native
                // code, happens inside this lock, so concurrent callers queue here regardless of
                // the information type they request.
                lock(_LockGetStatusRuntime)
                {
                    var ip_result = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                    try
                    {
                        IntPtr ip_Json = _GetStatusRuntime((int)statusRuntimeTypeEnum, timeoutMsForCPURetries, ip_result);
                            
                        v_Result = Marshal.ReadInt32(ip_result);

                        re_ReturnCode = MapResultToReturnCode(v_Result);
                        if (re_ReturnCode != ReturnCodesHalTypeEnum.Success)
                        {
                            _logger.LORVENIAError("HardwareLibrary.GetStatusRuntime Error '{0}' ReturnCode='{1}'", null, statusRuntimeTypeEnum.ToString(), re_ReturnCode.ToString());
                            return default(T);
                        }
                            
                        JSON_Data = Marshal.PtrToStringAnsi(ip_Json);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(ip_result);
                    }
                }

                if (string.IsNullOrWhiteSpace(JSON_Data))
                {
                    _logger.LORVENIAError("HardwareLibrary.GetStatusRuntime '{0}' json-string null or empty", null, statusRuntimeTypeEnum.ToString());
                    return default(T);
                }

                _logger.LORVENIATraceFormat("HardwareLibrary.GetStatusRuntime '{0}' ReturnCode '{1}' json '{2}'", statusRuntimeTypeEnum.ToString(), re_ReturnCode.ToString(), JSON_Data);
                    
                T? objectCfg = JsonConvert.DeserializeObject<T>(JSON_Data, _JsonSettings);

                DebugCheckJsonGet(objectCfg, JSON_Data);
                
                _logger.LORVENIADebug("HardwareLibrary.GetStatusRuntime '{0}' ReturnCode '{1}' completed", statusRuntimeTypeEnum.ToString(), re_ReturnCode.ToString());
                return objectCfg;
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + methodName + " '{0}'", e_Exception, statusRuntimeTypeEnum.ToString());
            }

            return default(T);
        }

        /// <summary>
        /// Reads the start state of the modules as a ModuleStateHalModel and returns null on a
        /// native error, empty JSON or an exception.
        /// </summary>
        public ModuleStateHalModel GetStateStartModules()
        {
            const string methodName = nameof(GetStateStartModules);
            try
            {
                ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;
                int v_Result=0;

                _logger.LORVENIADebug("HardwareLibrary.GetStatusStartModule ...");
                
                string JSON_Data;
                lock (_LockGetStatusStartModule)
                {
                    var ip_result = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                    try
                    {
                        IntPtr ipJSON = _GetStatusStartModule(ip_result);
                        v_Result = Marshal.ReadInt32(ip_result);
                        
                        m_rc = MapResultToReturnCode(v_Result);
                        if (m_rc != ReturnCodesHalTypeEnum.Success)
                        {
                            _logger.LORVENIAError("HardwareLibrary.GetStatusStartModule Error ReturnCode='{0}'", null, m_rc.ToString());
                            return null;
                        }
                        
                        JSON_Data = Marshal.PtrToStringAnsi(ipJSON);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(ip_result);
                    }
                }

                if (string.IsNullOrWhiteSpace(JSON_Data))
                {
                    _logger.LORVENIAError("HardwareLibrary.GetStatusStartModule json-string null or empty", null);
                    return null;
                }
                
                _logger.LORVENIATraceFormat("HardwareLibrary.GetStatusStartModule ReturnCode '{0}' json '{1}'", m_rc.ToString(), JSON_Data);
                
                ModuleStateHalModel? startmoduleState = JsonConvert.DeserializeObject<ModuleStateHalModel>(JSON_Data, _JsonSettings);

                DebugCheckJsonGet(startmoduleState, JSON_Data);
                
                _logger.LORVENIADebug("HardwareLibrary.GetStatusStartModule ReturnCode '{0}' completed", m_rc.ToString());
                return startmoduleState;
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + methodName, e_Exception);
            }

            return null;

        }

        /// <summary>
        /// Resets all bus devices with one native call and reduces the mapped status to a bool that
        /// is true only for Success. It takes no lock.
        /// </summary>
        public bool ResetAllBusDevices()
        {
            ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;

            try
            {
                _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(ResetAllBusDevices) + " ...");
                
                int v_Result = _ResetBusDevices();
                
                m_rc = MapResultToReturnCode(v_Result);
                if (m_rc != ReturnCodesHalTypeEnum.Success)
                {
                    _logger.LORVENIAError(nameof(HardwareLibrary) + "." + nameof(ResetAllBusDevices) + " Error ReturnCode='{0}'", null, m_rc.ToString());
                }
                else
                {
                    _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(ResetAllBusDevices) + " ReturnCode '{0}'", m_rc.ToString());
                }
            }
            catch (Exception e_Exception)
            {
                // Set back to Error explicitly because the exception may come after a Success was
                // mapped, for example from the logger.
                m_rc = ReturnCodesHalTypeEnum.Error;
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(ResetAllBusDevices), e_Exception);
            }

            return (m_rc == ReturnCodesHalTypeEnum.Success) ? true : false;
        }

        /// <summary>
        /// Registers the event callback with native code. The delegate is passed straight through
        /// and not stored in this class, so the caller must keep a reference to it while it is
        /// registered, or the garbage collector may collect it while native code still calls it.
        /// There is no catch, so loader or native errors reach the caller.
        /// </summary>
        public void SetCallBackFkt_HandleEreignis(CallbackHandleEreignis CB_HandleEreignis)
        {
            if (CB_HandleEreignis == null)
            {
                throw new System.ArgumentNullException(nameof(CB_HandleEreignis));
            }
            
            _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(SetCallBackFkt_HandleEreignis) + " ...");

            // Regulärer Ereignis-Callback
            _SetCallBackFkt_HandleEreignisJson(CB_HandleEreignis);
            
            _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(SetCallBackFkt_HandleEreignis) + " completed");
        }
        
        /// <summary>
        /// Wraps AddHalLog in a log delegate and registers it. If a delegate is already stored it
        /// throws InvalidOperationException, for example when StartModules runs twice without
        /// StopModules; the catch in StartModules then logs it and returns Error without calling
        /// _StartModule.
        /// </summary>
        private void InitCBAddLog()
        {
            if (_HardwareAddLogCallback != null)
            {
                throw new InvalidOperationException("_HardwareAddLogCallback already initialized");
            }
            
            _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(InitCBAddLog) + " ...");

            // CallBackfunktion für LogMeldungen schon jetzt übergeben, da beim Initialisieren schon Meldungen produziert werden
            _HardwareAddLogCallback = new CallbackAddLogDebug(AddHalLog);
            // The static field is assigned before this call, so the delegate is already rooted
            // when native code stores its pointer.
            _SetCallBackFkt_AddLog(_HardwareAddLogCallback);
            
            _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(InitCBAddLog) + " completed");
        }

        /// <summary>
        /// Unregisters the log callback if one is stored and clears the field even when the native
        /// unregister throws, so a later StartModules can register again. Exceptions are logged and
        /// not rethrown, so StopModules still returns the result of the stop call.
        /// </summary>
        private void DeinitCBAddLog()
        {
            try
            {
                _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(DeinitCBAddLog) + " ...");

                // CallBackfunktion für LogMeldungen wieder selber rausnehmen, damit nach unserer DLL-Nutzung nicht auf eine ungültige Adresse zugegriffen wird
                try
                {
                    if (_HardwareAddLogCallback != null)
                    {
                        _UnSetCallBackFkt_AddLog(_HardwareAddLogCallback);
                        
                        _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(DeinitCBAddLog) + " completed");
                    }
                }
                finally
                {
                    _HardwareAddLogCallback = null;
                }
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(DeinitCBAddLog), e_Exception);
            }

            return;
        }

        /// <summary>
        /// A null delegate throws before native code is reached. There is no catch, so unlike most
        /// methods here, errors from the native call or from loading the library reach the caller.
        /// </summary>
        public void UnSetCallBackFkt_HandleEreignis(CallbackHandleEreignis CB_HandleEreignis)
        {
            if (CB_HandleEreignis == null)
            {
                throw new System.ArgumentNullException(nameof(CB_HandleEreignis));
            }
            
            _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(UnSetCallBackFkt_HandleEreignis) + " ...");

            // Regulärer Ereignis-Callback
            _UnSetCallBackFkt_HandleEreignisJson(CB_HandleEreignis);
            
            _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(UnSetCallBackFkt_HandleEreignis) + " completed");
        }
        
        /// <summary>
        /// Serializes configurationModel and writes it as the given configuration type, giving
        /// native code 10000 ms. The null check applies only to reference or nullable T, so a
        /// non-nullable value type always passes it. The method returns the mapped status, or Error
        /// if serialization, the native call or logging throws.
        /// </summary>
        public ReturnCodesHalTypeEnum SetConfiguration<T>(HardwareLayerEnums.KonfigurationTypeEnum iConfigurationTyp, T configurationModel)
        {
            if (!Enum.IsDefined(typeof(HardwareLayerEnums.KonfigurationTypeEnum), iConfigurationTyp))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException(nameof(iConfigurationTyp));
            }

            if (configurationModel == null)
            {
                throw new ArgumentNullException(nameof(configurationModel));
            }

            _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(SetConfiguration) + " '{0}' ...", iConfigurationTyp.ToString());
            
            ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;
            
            // max. Bearbeitungs-Zeit in dieser HAL-Funktion
            const int max_SetKonfigurationBearbeitungszeit_ms = 10000;

            try
            {
                string cJsonSetConfigurationValue = JsonConvert.SerializeObject(configurationModel, _JsonSettings);
                _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(SetConfiguration) + " '{0}' Json '{1}' timeout {2}ms", iConfigurationTyp.ToString(), cJsonSetConfigurationValue, max_SetKonfigurationBearbeitungszeit_ms.ToString());

                DebugCheckJsonSet(cJsonSetConfigurationValue, configurationModel);

                // This lock is shared with GetConfiguration and WriteCardData_Desfire, so a reader
                // waits for the whole native write, which is given up to 10000 ms.
                lock (_LockConfiguration)
                {
                    int ic_Result = _SetConfiguration((int)iConfigurationTyp, cJsonSetConfigurationValue, max_SetKonfigurationBearbeitungszeit_ms);
                    m_rc = MapResultToReturnCode(ic_Result);
                }

                if (m_rc != ReturnCodesHalTypeEnum.Success)
                {
                    _logger.LORVENIAError(nameof(HardwareLibrary) + "." + nameof(SetConfiguration) + " Error '{0}' ReturnCode '{1}'", null, iConfigurationTyp.ToString(), m_rc.ToString());
                }
                else
                {
                    _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(SetConfiguration) + " '{0}' ReturnCode '{1}'", iConfigurationTyp.ToString(), m_rc.ToString());
                }
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(SetConfiguration) + " '{0}'", e_Exception, iConfigurationTyp.ToString());
            }

            return m_rc;
        }

        /// <summary>
        /// Sets one frontend page property in native code. A null, empty or whitespace property
        /// name throws ArgumentNullException, but the value is rejected only when null, so an empty
        /// string is passed through.
        /// </summary>
        public ReturnCodesHalTypeEnum SetFrontendPageProperty(string cP_Property, string cP_Value)
        {
            if (string.IsNullOrWhiteSpace(cP_Property))
            {
                throw new System.ArgumentNullException(nameof(cP_Property));
            }

            if (cP_Value == null)
            {
                throw new System.ArgumentNullException(nameof(cP_Value));
            }

            ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;
            try
            {
                _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(SetFrontendPageProperty) + " Property '{0}' Value '{1}' ...", cP_Property, cP_Value);

                lock (_LockSetPageProperty)
                {
                    int ic_Result = _SetFrontendPageProperty(cP_Property, cP_Value);
                    m_rc = MapResultToReturnCode(ic_Result);
                }

                if (m_rc != ReturnCodesHalTypeEnum.Success)
                {
                    _logger.LORVENIAError(nameof(HardwareLibrary) + "." + nameof(SetFrontendPageProperty) + " Error Property '{0}' ReturnCode '{1}'", null, cP_Property, m_rc.ToString());
                }
                else
                {
                    _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(SetFrontendPageProperty) + " Property '{0}' ReturnCode '{1}'", cP_Property, m_rc.ToString());
                }
            }
            catch (Exception e_Exception)
            {
                // Set back to Error for the same reason as in ResetAllBusDevices: the exception
                // may come after a Success was mapped.
                m_rc = ReturnCodesHalTypeEnum.Error;
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(SetFrontendPageProperty) + $" Property '{cP_Property}'", e_Exception);
            }

            return m_rc;
        }

        /// <summary>
        /// Starts the native modules with the serialized configuration, first registering the log
        /// callback so that messages produced during start reach AddHalLog. If _StartModule reports
        /// failure, the callback stays registered, and any further StartModules returns Error until
        /// StopModules has cleared it.
        /// </summary>
        public virtual ReturnCodesHalTypeEnum StartModules(ModuleConfigurationHalModel moduleConfigurationModel)
        {
            if (moduleConfigurationModel == null)
            {
                throw new ArgumentNullException(nameof(moduleConfigurationModel));
            }

            _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(StartModules) + " ...");

            ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;

            try
            {
                // Hinweis: Ist die übergrebene Liste der Point leer, wird ein Reset bei der Hardware 
                // durchgeführt (berechtigungen geloescht, Eingänge unkonfiguriert) ...

                string v_JSON = JsonConvert.SerializeObject(moduleConfigurationModel, _JsonSettings);
                _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(StartModules) + " Json '{0}'", v_JSON);

                lock (_LockStartStop)
                {
                    // Runs inside _LockStartStop, so the registration and the start call cannot
                    // interleave with the unregister in StopModules.
                    InitCBAddLog();
                        
                    int ic_Result = _StartModule(v_JSON);
                    m_rc = MapResultToReturnCode(ic_Result);
                }
                
                if (m_rc != ReturnCodesHalTypeEnum.Success)
                {
                    _logger.LORVENIAError(nameof(HardwareLibrary) + "." + nameof(StartModules) + " Error ReturnCode '{0}'", null, m_rc.ToString());
                }
                else
                {
                    _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(StartModules) + " ReturnCode '{0}'", m_rc.ToString());
                }
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(StartModules), e_Exception);
            }

            return m_rc;
        }

        /// <summary>
        /// Stops the native modules, then unregisters the log callback in a finally, so the
        /// callback is cleared even if _StoppModule throws. Only the status of the stop call
        /// decides the result.
        /// </summary>
        public virtual ReturnCodesHalTypeEnum StopModules()
        {
            _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(StopModules) + " ...");

            ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;

            try
            {
                lock (_LockStartStop)
                {
                    try
                    {
                        int ic_Result = _StoppModule();
                        m_rc = MapResultToReturnCode(ic_Result);
                    }
                    finally
                    {
                        // DeinitCBAddLog catches its own exceptions, so an exception from
                        // _StoppModule is the one that reaches the outer catch.
                        DeinitCBAddLog();
                    }
                }

                if (m_rc != ReturnCodesHalTypeEnum.Success)
                {
                    _logger.LORVENIAError(nameof(HardwareLibrary) + "." + nameof(StopModules) + " Error ReturnCode '{0}'", null, m_rc.ToString());
                }
                else
                {
                    _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(StopModules) + " ReturnCode '{0}'", m_rc.ToString());
                }
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(StopModules), e_Exception);
            }

            return m_rc;
        }

        /// <summary>
        /// Reads DESFire card data on one bus by passing the access data JSON, and returns the
        /// native JSON text without parsing it. Null, empty or whitespace access data throws. A
        /// non-success status or an exception returns null. The method takes no lock.
        /// </summary>
        public string ReadCardData_Desfire(
            int iBusNr, 
            int ipResult, 
            string cJsonCardAccessData)
        {
            if (string.IsNullOrWhiteSpace(cJsonCardAccessData))
            {
                throw new ArgumentNullException(nameof(cJsonCardAccessData));
            }

            _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(ReadCardData_Desfire) + " ...");
            
            try
            {
                ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;

                var ip_result = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                try
                {
                    IntPtr ip_JsonCardAccessDataResult = _ReadCardData_Desfire(iBusNr, ip_result, cJsonCardAccessData);
                    int v_Result = Marshal.ReadInt32(ip_result);
                    m_rc = MapResultToReturnCode(v_Result);
                    if (m_rc != ReturnCodesHalTypeEnum.Success)
                    {
                        _logger.LORVENIAError(nameof(HardwareLibrary) + "." + nameof(ReadCardData_Desfire) + " Error ReturnCode='{0}'", null, m_rc.ToString());
                        return default;
                    }
                    
                    // Unlike the other getters, this text is not checked for empty content; a null
                    // pointer with a success status is returned as null.
                    string cJsonCardAccessDataFull = Marshal.PtrToStringAnsi(ip_JsonCardAccessDataResult); 
                    _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(ReadCardData_Desfire) + " ReturnCode '{0}'", m_rc.ToString());
                    return cJsonCardAccessDataFull;
                }
                finally
                {
                    Marshal.FreeHGlobal(ip_result);
                }
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(ReadCardData_Desfire), e_Exception);
            }

            return null;
        }

        /// <summary>
        /// Serializes the card data model and writes it to the reader on iBusNr, returning the
        /// mapped status, or Error if an exception occurs. It shares _LockConfiguration, so it
        /// waits for configuration reads and writes to finish.
        /// </summary>
        public ReturnCodesHalTypeEnum WriteCardData_Desfire(
            int iBusNr, 
            MifareDesfireCardDataHalModel mifareDesfireCardDataModel)
        {
            if (mifareDesfireCardDataModel == null)
            {
                throw new ArgumentNullException(nameof(mifareDesfireCardDataModel));
            }

            // DeviceAddress is read here only for logging; the address sent is whatever the
            // serialized model contains.
            _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(WriteCardData_Desfire) + " an BusNr '{0}' Adresse '{1}' ...", iBusNr.ToString(), mifareDesfireCardDataModel.DeviceAddress.ToString());
            
            try
            {
                ReturnCodesHalTypeEnum m_rc = ReturnCodesHalTypeEnum.Error;

                string cJsonMifareDesfireCardDataHalModel = JsonConvert.SerializeObject(mifareDesfireCardDataModel, _JsonSettings);
                lock (_LockConfiguration)
                {
                    int ic_Result = _WriteCardData_Desfire(iBusNr, cJsonMifareDesfireCardDataHalModel);
                    m_rc = MapResultToReturnCode(ic_Result);
                }
                
                if (m_rc != ReturnCodesHalTypeEnum.Success)
                {
                    // Achtung: Nur log.warning, da bei einem FALSCHEN Leser Easy2 auch schon vorher eine Zutritts-Berechtigung generiert werden "kann"
                    _logger.LORVENIAWarn(nameof(HardwareLibrary) + "." + nameof(WriteCardData_Desfire) + " Error BusNr '{0}' Adresse '{1}' ReturnCode='{2}'", iBusNr.ToString(), mifareDesfireCardDataModel.DeviceAddress.ToString(), m_rc.ToString());
                    return m_rc;
                }

                _logger.LORVENIADebug(nameof(HardwareLibrary) + "." + nameof(WriteCardData_Desfire) + " an BusNr '{0}' Adresse '{1}' gesendet. ReturnCode '{2}'", iBusNr.ToString(), mifareDesfireCardDataModel.DeviceAddress.ToString(), m_rc.ToString());
                return m_rc;
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(WriteCardData_Desfire), e_Exception);
            }

            return ReturnCodesHalTypeEnum.Error;
        }

        #endregion

        #region Eigene interne Methoden

        /// <summary>
        /// Deserializes an event JSON string into an EventHalModel. Unlike the interface methods,
        /// it rethrows after logging, so malformed event text reaches whoever called it.
        /// </summary>
        public EventHalModel AddHardwareEreignis(string ereignisJson)
        {
            try
            {
                _logger.LORVENIATraceFormat(nameof(HardwareLibrary) + "." + nameof(AddHardwareEreignis) + " jsonEreignis '{0}'", ereignisJson);
                return JsonConvert.DeserializeObject<EventHalModel>(ereignisJson, _JsonSettings);
            }
            catch (Exception e_Exception)
            {
                _logger.LORVENIAFatal(nameof(HardwareLibrary) + "." + nameof(AddHardwareEreignis), e_Exception);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }
        #endregion
    }
}
