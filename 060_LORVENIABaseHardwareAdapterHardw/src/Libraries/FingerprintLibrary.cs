using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Libraries
{
    /// <summary>
    /// Wraps the native fingerprint driver. The connection flag, both callback delegates and every
    /// lock are static, so all instances share one driver state. Each public call takes its own
    /// lock around the native call, so only calls guarded by the same lock are serialized against
    /// each other.
    /// </summary>
    public class FingerprintLibrary : HardwareLibraryBase, IFingerprintLibrary
    {
        #region Constants

        /// <summary>
        /// Default minimum match score. Values lower than threshold are considered as mismatch. Range (minimum limit 1, maximum limit system depended)
        /// </summary>
        private const int _MatchScoreMinimumDefault = 40;

        #endregion

        #region Private Member

        /// <summary>
        /// Minimum match score. Values lower than threshold are considered as mismatch. Range (minimum limit 1, maximum limit system depended)
        /// </summary>
        private int _MatchScoreMinimum = _MatchScoreMinimumDefault;

        /// <summary>
        /// Indicator of a successfully started sensor connection
        /// </summary>
        private static bool _IsSuccessfulConnection = false;

        /// <summary>
        /// Callback _FingerReadedCallback
        /// </summary>
        private static CallbackFingerprintFingerReaded _FingerReadedCallback;

        /// <summary>
        /// Callback _FingerprintAddLogCallback
        /// </summary>
        private static CallbackFingerprintAddLog _FingerprintAddLogCallback;

        #endregion

        #region Private Member SyncObjects

        /// <summary>
        /// Lock Member for Start and Stop calls
        /// </summary>
        private static readonly object _LockStartStop = new object();

        /// <summary>
        /// Lock Member for Match calls
        /// </summary>
        private static readonly object _LockMatch = new object();

        /// <summary>
        /// Lock Member for Caching of Fingerprints
        /// </summary>
        private static readonly object _LockCache = new object();

        /// <summary>
        /// Lock Member for SetSensorEnable calls
        /// </summary>
        private static readonly object _LockScannerPause = new object();

        /// <summary>
        /// Lock Member for SetFingerReaded / UnsetFingerReaded calls
        /// </summary>
        private static readonly object _LockSetUnsetFingerReadCallback = new object();

        /// <summary>
        /// Lock Member for Configuration calls
        /// </summary>
        private static readonly object _LockSetConfiguration = new object();

        /// <summary>
        /// Lock Member for getting the lib version
        /// </summary>
        private static readonly object _LockGetVersion = new object();

        #endregion

        #region DllImports

        #region Constant Values

        /// <summary>
        /// Name of the library
        /// </summary>
        private const string DLL_LOCATION = "libfp.so";

        /// <summary>
        /// call convention
        /// </summary>
        private const System.Runtime.InteropServices.CallingConvention callingConv = System.Runtime.InteropServices.CallingConvention.Cdecl;

        #endregion

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_SetCallBackFkt_FingerReaded
        //
        // INPUT:
        // int _FingerReaded(Fingerprint* FP) - Callback function for Listener on FingerReaded
        //
        // RET:
        // nothing
        /// </summary>
        /// <param name="CB_FingerprintReaded"></param>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_SetCallBackFkt_FingerReaded")]
        static extern void SetFingerReadedCallbackInternal([MarshalAs(UnmanagedType.FunctionPtr)] CallbackFingerprintFingerReaded CB_FingerprintReaded);

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_UnsetCallBackFkt_FingerReaded
        //
        // INPUT:
        // Fingerprint* FP - Parameter as received by callback function int _FingerReaded(Fingerprint* FP)
        //
        // RET:
        // nothing
        /// </summary>
        /// <param name="CB_FingerprintReaded"></param>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_UnsetCallBackFkt_FingerReaded")]
        static extern void UnsetFingerReadedCallbackInternal([MarshalAs(UnmanagedType.FunctionPtr)] CallbackFingerprintFingerReaded CB_FingerprintReaded);

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_SetCallBackFkt_AddLog
        //
        // INPUT:
        // int _AddLog(char * cP_Log ) - Callback function to print log messages
        //
        // RET:
        // nothing
        /// </summary>
        /// <param name="CB_FingerprintAddLog"></param>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_SetCallBackFkt_AddLog")]
        static extern void SetCallbackAddLog([MarshalAs(UnmanagedType.FunctionPtr)] CallbackFingerprintAddLog CB_FingerprintAddLog);

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_UnSetCallBackFkt_AddLog
        //
        // INPUT:
        // Fingerprint* FP - Parameter as received by callback function int _AddLog(char * cP_Log )
        /// </summary>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_UnSetCallBackFkt_AddLog")]
        static extern void UnsetCallbackAddLog([MarshalAs(UnmanagedType.FunctionPtr)] CallbackFingerprintAddLog CB_FingerprintAddLog);

        ///<summary>
        ///FUNCTION: fp_Start
        ///
        ///INPUT:
        ///char * cP_Device - Device name Windows: COM1..COMn - Linux: ttyS0 .. ttySn - Android: dev/ttyS0 .. dev/ttyS3) or NULL to start automatic detection
        ///
        ///RET:
        ///parameter error or ready to operate or running=already started
        /// </summary>
        /// <param name="cP_Device"></param>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_Start")]
        static extern int StartInternal(string cP_Device);

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_Stop
        //
        // Stops communication to sensor and frees all resources
        //
        // INPUT:
        // none
        //
        // RET:
        // nothing
        /// </summary>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_Stop")]
        static extern int StopInternal();

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_match
        //
        // match 2 fingerprints specified by their template JSONs #define DIFFERENCE_MIN 30 #define 1TON_MAXFACTOR_DIFFEERCE 1.5 #define PIXEL_MAX_DEVIATION 10 - better use fp_cacheMatch1ToN for 1:N matches
        //
        // INPUT:
        // char * json1 - Template JSON as read from sensor
        // char * json2 - Match reference
        //
        // RET:
        // difference or -1 if no match or -2 if error
        /// </summary>
        /// <param name="cP_json1"></param>
        /// <param name="cP_json2"></param>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_match")]
        static extern int MatchInternal(string cP_json1, string cP_json2);

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_setSensorEnable
        //
        // INPUT:
        // bool - true to enable sensor, false to disable- Parameter as received by callback function int _FingerReaded(Fingerprint* FP)
        //
        // RET:
        // void
        /// </summary>
        /// <param name="bValue"></param>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_setSensorEnable")]
        static extern void SetSensorEnableInternal(bool bValue);

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_addFingerprintToCache 
        ///
        // INPUT: 
        //    char* identifier - finger identifier for this template
        //    char* fingerprintJSON - fingerprint template to add to cache
        ///
        // RET:
        // difference or -2 if error; best matches will come first
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="fingerprintJSON"></param>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_addFingerprintToCache")]
        static extern int AddFingerprintToCacheInternal(string identifier, string fingerprintJSON);

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_clearFingerprintCache
        //
        // clear fingerprint cache
        ///
        // RET:
        // nothing
        /// </summary>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_clearFingerprintCache")]
        static extern void ClearFingerprintCacheInternal();

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_cacheMatch1ToN 
        ///
        // INPUT: 
        //    char* fingerprintJSON - fingerprint template to match
        //
        // RET:
        //  a pointer to a json string representing a list of matching fingerprints (dictionaries)
        // 	in form like: 
        // 		[
        //			{"diff": 236.0, "factor": 0.006355932203389831, "match": "...","uid": 20172616074205797},
        //			{"diff": 403.0, "factor": 0.3933054393305439,   "match": "...","uid": 20172616074205798}
        //		]
        /// </summary>
        /// <param name="fingerprintJSON"></param>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_cacheMatch1ToN")]
        static extern IntPtr CacheMatch1ToNInternal(string fingerprintJSON, int iMatchScore);

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_match
        //
        // match 2 fingerprints specified by their template JSONs #define DIFFERENCE_MIN 30 #define 1TON_MAXFACTOR_DIFFEERCE 1.5 #define PIXEL_MAX_DEVIATION 10 better use fp_cacheMatch1ToN for 1:N matches
        //
        // INPUT:
        // char * json1 - Template JSON as read from sensor
        // char * json2 - Match reference
        //
        // RET:
        // difference or -1 if no match or -2 if error
        /// </summary>
        /// <param name="cP_json1"></param>
        /// <param name="cP_json2"></param>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_match")]
        static extern int Match(string cP_json1, int cP_json2);

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_setSysParameter
        //
        // see sysparmcodes.h for definition of code. 0 for all parameters. value is parameter dependent.
        //
        // INPUT:
        // int code - code for the parameter to set (0 for all, list below)
        // int value - parameter value (only if code != 0)
        //
        // RET:
        // 1=code 0 not possible - 2=writing error - 3=no sensorsettings available 
        /// </summary>
        /// <param name="code"></param>
        /// <param name="value"></param>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_setSysParameter")]
        static extern int SetSysParameterInternal(uint code, uint value);

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_setDefaultSysParameters
        //
        // set all parameters on default ;tilt is 30
        //
        // no input
        //
        /// </summary>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_setDefaultSysParameters")]
        static extern int ResetSysParametersToRENBETIXDefaultInternal();

        /// <summary>
        ///////////////////////////////
        // FUNCTION: fp_GetLibVersion
        //
        // returns the version string of FingerprintAPI.dll to the c_sharp_app
        //
        // INPUT:
        // none
        //
        // RET:
        // string of FingerprintAPI version, (eg B00)
        /// </summary>
        [DllImport(DLL_LOCATION, CallingConvention = callingConv, CharSet = CharSet.Ansi, EntryPoint = "fp_GetLibVersion")]
        static extern IntPtr GetLibVersionInternal();

        #endregion

        #region Public Methods

        public ReturnCodesHalTypeEnum Start(string pathToSerial = "")
        {
            _logger.LORVENIATraceFormat("Enter FingerprintLibrary.Start pathToSerial '{0}'", pathToSerial);
            // Only null is rejected before the try. An empty string, the default, is passed to the
            // driver as is.
            if (pathToSerial == null) throw new ArgumentNullException(nameof(pathToSerial));
            var returnCodeOverall = ReturnCodesHalTypeEnum.Error;
            try
            {
                lock (_LockStartStop)
                {
                    _logger.LORVENIATraceFormat($"FingerprintLibrary.Start lock entered ...");
                    // The log callback is registered before StartInternal, so the driver can
                    // already report messages while it starts.
                    InitCBAddLog();
                    var resultRaw = StartInternal(pathToSerial); //resultRaw = 0 => ready to operate; ==-1 if we are running
                    returnCodeOverall = MapResultToReturnCode(resultRaw);
                    if (returnCodeOverall != ReturnCodesHalTypeEnum.Success) DeinitCBAddLog();
                }
                if (returnCodeOverall != ReturnCodesHalTypeEnum.Success)
                {
                    _IsSuccessfulConnection = false;
                    _logger.LORVENIAError("FingerprintLibrary.Start Error ReturnCode '{0}'", null, returnCodeOverall.ToString());
                }
                else _IsSuccessfulConnection = true;
                return returnCodeOverall;
            }
            catch (System.DllNotFoundException dllex)
            {
                _IsSuccessfulConnection = false;
                returnCodeOverall = ReturnCodesHalTypeEnum.ErrorLoadFingerprintLibrary;
                _logger.LORVENIAError("FingerprintLibrary.Start Library 'libfp.so' not found", dllex);
                return returnCodeOverall;
            }
            catch (System.BadImageFormatException badex)
            {
                _IsSuccessfulConnection = false;
                returnCodeOverall = ReturnCodesHalTypeEnum.ErrorLoadFingerprintLibrary;
                _logger.LORVENIAError("FingerprintLibrary.Start Library 'libfp.so' has invalid format", badex);
                return returnCodeOverall;
            }
            catch (System.EntryPointNotFoundException entryex)
            {
                _IsSuccessfulConnection = false;
                returnCodeOverall = ReturnCodesHalTypeEnum.ErrorLoadFingerprintLibrary;
                _logger.LORVENIAError("FingerprintLibrary.Start Library 'libfp.so' has missing entry point", entryex);
                return returnCodeOverall;
            }
            catch (System.Exception generalEx)
            {
                // For any other exception the result stays Error and the connection flag keeps its
                // previous value.
                _logger.LORVENIAFatal("FingerprintLibrary.Start", generalEx);
                return returnCodeOverall;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FingerprintLibrary.Start pathToSerial '{0}' ReturnCode '{1}'", pathToSerial, returnCodeOverall);
            }
        }

        public ReturnCodesHalTypeEnum Stop()
        {
            _logger.LORVENIATraceFormat($"Enter FingerprintLibrary.Stop ...");
            var returnCodeOverall = ReturnCodesHalTypeEnum.Error;
            try
            {
                lock (_LockStartStop)
                {
                    _logger.LORVENIATraceFormat($"FingerprintLibrary.Stop lock entered ...");
                    try
                    {
                        // The raw result goes through the same mapping as Start.
                        var resetRaw = StopInternal();
                        returnCodeOverall = MapResultToReturnCode(resetRaw);
                    }
                    finally
                    {
                        // This runs in finally so the connection flag and the log callback are
                        // cleared even when StopInternal throws. Because the log callback field
                        // ends up null, the next Start can register it again.
                        _IsSuccessfulConnection = false;
                        DeinitCBAddLog();
                    }
                }

                if (returnCodeOverall != ReturnCodesHalTypeEnum.Success)
                {
                    _logger.LORVENIAError("FingerprintLibrary.Stop Error ReturnCode '{0}'", null, returnCodeOverall.ToString());
                }
                else _logger.LORVENIADebug("FingerprintLibrary.Stop ReturnCode '{0}'", returnCodeOverall.ToString());
            }
            catch (System.Exception generalEx)
            {
                _logger.LORVENIAFatal("FingerprintLibrary.Stop", generalEx);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FingerprintLibrary.Stop ReturnCode '{0}'", returnCodeOverall);
            }
            // Error is returned when StopInternal threw. The callback and the connection flag have
            // been cleared in either case.
            return returnCodeOverall;
        }

        public ReturnCodesFingerprintEnum Match(string json1, string json2)
        {
            _logger.LORVENIATraceFormat("Enter FingerprintLibrary.Match _MatchScoreMinimum '{0}'", _MatchScoreMinimum);
            // NoMatch is the starting value, so an exception inside the try also ends as NoMatch
            // rather than as an error code.
            var returnCodeMatch = ReturnCodesFingerprintEnum.NoMatch;
            try
            {
                // A null, empty or whitespace template gives NoMatch without calling the driver.
                if (string.IsNullOrWhiteSpace(json1)) returnCodeMatch = ReturnCodesFingerprintEnum.NoMatch;
                else if (string.IsNullOrWhiteSpace(json2)) returnCodeMatch = ReturnCodesFingerprintEnum.NoMatch;
                else
                {
                    lock (_LockMatch)
                    {
                        _logger.LORVENIATraceFormat($"FingerprintLibrary.Match lock entered ...");
                        // The driver returns -1 for no match and -2 for an error.
                        // SetFingerprintMatchScore only ever stores values above zero, so both
                        // codes always fall below the threshold and give NoMatch. Example: with
                        // the default of 40, a raw 39 gives NoMatch and a raw 40 gives Match.
                        if (MatchInternal(json1, json2) >= _MatchScoreMinimum)
                            returnCodeMatch = ReturnCodesFingerprintEnum.Match;
                    }
                }
            }
            catch (System.Exception generalEx)
            {
                _logger.LORVENIAFatal("FingerprintLibrary.Match", generalEx);

            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FingerprintLibrary.Match _MatchScoreMinimum '{0}' ReturnCode '{1}'", _MatchScoreMinimum, returnCodeMatch);
            }
            return returnCodeMatch;
        }

        public void SetFingerReadedCallback([MarshalAs(UnmanagedType.FunctionPtr)] CallbackFingerprintFingerReaded CB_FingerprintDetected)
        {
            _logger.LORVENIATraceFormat("Enter FingerprintLibrary.SetFingerReadedCallback");
            if (CB_FingerprintDetected == null) throw new System.ArgumentNullException(nameof(CB_FingerprintDetected));
            try
            {
                lock (_LockSetUnsetFingerReadCallback)
                {
                    _logger.LORVENIATraceFormat($"FingerprintLibrary.SetFingerReadedCallback lock entered ...");
                    // The delegate is stored in a static field before it goes to the driver, so it
                    // stays reachable for as long as the driver may call it. Registering again
                    // replaces the stored delegate.
                    _FingerReadedCallback = CB_FingerprintDetected;
                    SetFingerReadedCallbackInternal(_FingerReadedCallback);
                }
            }
            catch (System.Exception generalEx)
            {
                _logger.LORVENIAFatal("FingerprintLibrary.SetFingerReadedCallback", generalEx);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FingerprintLibrary.SetFingerReadedCallback");
            }
        }

        public void UnsetFingerReadedCallback()
        {
            _logger.LORVENIATraceFormat("Enter FingerprintLibrary.UnsetFingerReadedCallback");
            // The null check runs outside the lock, so with nothing registered the method returns
            // without touching the driver.
            if (_FingerReadedCallback == null)
            {
                return;
            }
            try
            {
                try
                {
                    lock (_LockSetUnsetFingerReadCallback)
                    {
                        _logger.LORVENIATraceFormat($"FingerprintLibrary.UnsetFingerReadedCallback lock entered ...");
                        UnsetFingerReadedCallbackInternal(_FingerReadedCallback);
                    }
                }
                finally
                {
                    // The stored delegate is dropped even if the native unset call throws. A
                    // second call then returns early at the null check instead of retrying.
                    _FingerReadedCallback = null;
                }
            }
            catch (System.Exception generalEx)
            {
                _logger.LORVENIAFatal("FingerprintLibrary.UnsetFingerReadedCallback", generalEx);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FingerprintLibrary.UnsetFingerReadedCallback");
            }
        }

        public void SetSensorEnable(bool enabled)
        {
            _logger.LORVENIATraceFormat("Enter FingerprintLibrary.SetSensorEnable enabled '{0}'", enabled);
            try
            {
                lock (_LockScannerPause)
                {
                    _logger.LORVENIATraceFormat($"FingerprintLibrary.SetSensorEnable lock entered ...");
                    // The lock serializes enable and disable calls only. It is not shared with
                    // Start, Stop or matching.
                    SetSensorEnableInternal(enabled);
                }
            }
            catch (System.Exception generalEx)
            {
                _logger.LORVENIAFatal("FingerprintLibrary.SetSensorEnable", generalEx);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FingerprintLibrary.SetSensorEnable enabled '{0}'", enabled);
            }
        }

        #region Cache Match

        public string CacheMatch1ToN(string fingerprintJSON)
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} _MatchScoreMinimum '{2}' fingerprintJSON '{3}'", nameof(FingerprintLibrary), nameof(CacheMatch1ToN), _MatchScoreMinimum, fingerprintJSON);
            // This throws before the try, so invalid input reaches the caller as an exception
            // instead of an empty result.
            if (string.IsNullOrWhiteSpace(fingerprintJSON)) throw new ArgumentNullException(nameof(fingerprintJSON));
            string fingerTemplateId = null;
            try
            {
                try
                {
                    lock (_LockMatch)
                    {
                        _logger.LORVENIATraceFormat($"FingerprintLibrary.CacheMatch1ToN lock entered ...");
                        // The current minimum score is passed to the driver, so 1:N results depend
                        // on the last configured threshold.
                        var result = CacheMatch1ToNInternal(fingerprintJSON, _MatchScoreMinimum);
                        fingerTemplateId = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(result);
                        // PtrToStringAnsi returns null for a zero pointer. It is turned into an
                        // empty string, so callers get an empty string, never null, for "no
                        // result".
                        if (fingerTemplateId == null) fingerTemplateId = string.Empty;
                        return fingerTemplateId;
                    }
                }
                catch (System.Exception generalEx)
                {
                    _logger.LORVENIAError("FingerprintLibrary CacheMatch1ToN", generalEx);
                }
                // This is reached only when the native call or the string conversion threw. The
                // caller then gets the same empty string as for "no match".
                fingerTemplateId = string.Empty;
                return fingerTemplateId;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1} Result-FingerTemplateId '{2}' _MatchScoreMinimum '{3}' fingerprintJSON '{4}'", nameof(FingerprintLibrary), nameof(CacheMatch1ToN), fingerTemplateId, _MatchScoreMinimum, fingerprintJSON);
            }
        }

        public void ClearFingerprintCache()
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(FingerprintLibrary), nameof(ClearFingerprintCache));
            try
            {
                lock (_LockCache)
                {
                    // Clearing waits for any add running under _LockCache; its failures are only
                    // logged.
                    ClearFingerprintCacheInternal();
                }
            }
            catch (System.Exception generalEx)
            {
                _logger.LORVENIAError("FingerprintLibrary.ClearFingerprintCache", generalEx);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(FingerprintLibrary), nameof(ClearFingerprintCache));
            }
        }

        public ReturnCodesHalTypeEnum AddFingerprintToCache(string personToken, string fingerprintJSON)
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} personToken '{2}' fingerprintJSON '{3}'", nameof(FingerprintLibrary), nameof(AddFingerprintToCache), personToken, fingerprintJSON);
            // Both arguments are checked before the try, so a null, empty or whitespace argument
            // throws to the caller instead of returning Error.
            if (string.IsNullOrWhiteSpace(personToken)) throw new ArgumentNullException(nameof(personToken));
            if (string.IsNullOrWhiteSpace(fingerprintJSON)) throw new ArgumentNullException(nameof(fingerprintJSON));
            var returnCode = ReturnCodesHalTypeEnum.Error;
            try
            {
                lock (_LockCache)
                {
                    // Adding shares _LockCache with ClearFingerprintCache, so an add and a clear
                    // never run inside the driver at the same time.
                    var resultRaw = AddFingerprintToCacheInternal(personToken, fingerprintJSON);
                    returnCode = MapResultToReturnCode(resultRaw);
                }
            }
            catch (System.Exception generalEx)
            {
                _logger.LORVENIAError("FingerprintLibrary.AddFingerprintToCache PersonToken '{0}'", generalEx, personToken);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1} personToken '{2}' ReturnCode '{3}' fingerprintJSON '{4}'", nameof(FingerprintLibrary), nameof(AddFingerprintToCache), personToken, returnCode, fingerprintJSON);
            }
            return returnCode;
        }

        #endregion

        #region Private Member Functions

        /// <summary>
        /// Set the sysparameters to the fingerprint device
        /// </summary>
        /// <param name="parameterJSONList">JSON list of systemparameters to be set to the device</param>
        /// <returns>Returns the success of the setter</returns>
        private ReturnCodesHalTypeEnum SetSysParameters(string parameterJSONList)
        {
            _logger.LORVENIATraceFormat("Enter FingerprintLibrary.SetSysParameters parameterJSONList '{0}'", parameterJSONList);
            if (string.IsNullOrWhiteSpace(parameterJSONList)) throw new ArgumentNullException(nameof(parameterJSONList));
            var returnCodeOverall = ReturnCodesHalTypeEnum.Success;
            try
            {
                // The JSON must be an array of Key/Value objects, e.g.
                // [{"Key":"0x1F","Value":"2"}]. Codes and values are kept as strings here and
                // parsed one by one inside the loop.
                var sysParameters = JsonConvert.DeserializeObject<List<KeyValuePair<string, string>>>(parameterJSONList);
                // A JSON literal null deserializes to null. It is reported as Error without
                // applying any parameter.
                if (sysParameters == null)
                {
                    _logger.LORVENIAError("FingerprintLibrary.FpSetSysParameter JSON-Deserialize returned null", null);
                    return ReturnCodesHalTypeEnum.Error;
                }

                _logger.LORVENIADebug("FingerprintLibrary.FpSetSysParameter Fingerprint-Parameter '{0}' settings ...", sysParameters.Count.ToString());
                foreach (var setting in sysParameters)
                {
                    ReturnCodesHalTypeEnum returnCode = ReturnCodesHalTypeEnum.Error;
                    // UInt32TryParse throws on an unparsable key or value. Nothing in this method
                    // catches that, so the loop stops there and parameters applied earlier in the
                    // list stay on the device.
                    var code = UInt32TryParse(setting.Key);
                    var value = UInt32TryParse(setting.Value);
                    _logger.LORVENIATraceFormat("FingerprintLibrary.FpSetSysParameter Fingerprint-Parameter Code '{0}' Value '{1}' ...", code, value);
                    // The lock is taken per parameter, not for the whole list. A reset or another
                    // parameter list can therefore interleave between two entries.
                    lock (_LockSetConfiguration)
                    {
                        _logger.LORVENIATraceFormat("FingerprintLibrary.SetSysParameters lock entered ...");
                        var result = SetSysParameterInternal(code, value);
                        returnCode = MapResultToReturnCode(result);
                    }

                    if (returnCode == ReturnCodesHalTypeEnum.Success)
                    {
                        _logger.LORVENIATraceFormat("FingerprintLibrary.FpSetSysParameter Fingerprint-Parameter Key '{0}' Value '{1}' successful", code, value);
                    }
                    else
                    {
                        // One failed parameter marks the whole result as Error, but the loop goes
                        // on with the remaining entries.
                        returnCodeOverall = ReturnCodesHalTypeEnum.Error;
                        _logger.LORVENIAError("FingerprintLibrary.FpSetSysParameter Fingerprint-Parameter Key '{0}' Value '{1}' failed. ReturnCode '{2}'", null, code.ToString(), value.ToString(), returnCode.ToString());
                    }
                }
                _logger.LORVENIADebug("FingerprintLibrary.FpSetSysParameter Fingerprint-Parameter '{0}' settings completed", sysParameters.Count.ToString());
                return returnCodeOverall;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FingerprintLibrary.SetSysParameters parameterJSONList '{0}' returnCodeOverall '{1}'", parameterJSONList, returnCodeOverall);
            }
        }

        private uint UInt32TryParse(string value)
        {
            _logger.LORVENIATraceFormat("Enter FingerprintLibrary.UInt32TryParse value '{0}' ...", value);
            // Whitespace counts as missing here as well and throws ArgumentNullException, not
            // InvalidCastException.
            if (string.IsNullOrWhiteSpace(value)) throw new System.ArgumentNullException(nameof(value));
            uint resultValue = 0;
            try
            {
                var canParse = false;
                // A "0x" or "0X" prefix selects hexadecimal parsing with invariant culture, e.g.
                // "0x1F" gives 31. Any other text is parsed as decimal with the current culture.
                if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                    // A bare "0x" leaves an empty string after the prefix, which fails to parse
                    // and throws below.
                    canParse = uint.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out resultValue);
                }
                else
                {
                    canParse = uint.TryParse(value, out resultValue);
                }
                // Negative numbers, values above uint.MaxValue and non-numeric text all end here
                // as InvalidCastException.
                if (!canParse) throw new System.InvalidCastException("FingerprintLibrary.UInt32TryParse Error convert '" + value + "' to uint");
                return resultValue;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FingerprintLibrary.UInt32TryParse value '{0}' resultValue '{1}'...", value, resultValue);
            }
        }

        /// <summary>
        /// Resets the Configuration to the initital RENBETIX setting
        /// </summary>
        public ReturnCodesHalTypeEnum ResetConfigurationToRENBETIXDefault()
        {
            _logger.LORVENIATraceFormat("Enter FingerprintLibrary.ResetConfigurationToRENBETIXDefault");
            try
            {
                var returnCode = ReturnCodesHalTypeEnum.Error;
                try
                {
                    // This uses the same lock as each SetSysParameterInternal call, so a reset
                    // never runs inside the driver at the same time as a single parameter write.
                    lock (_LockSetConfiguration)
                    {
                        _logger.LORVENIATraceFormat("FingerprintLibrary.ResetConfigurationToRENBETIXDefault lock entered ...");
                        // The match score goes back to its default together with the sensor
                        // parameters.
                        ResetFingerprintMatchScore();
                        var result = ResetSysParametersToRENBETIXDefaultInternal();
                        returnCode = MapResultToReturnCode(result);
                    }
                }
                catch (System.Exception generalEx)
                {
                    _logger.LORVENIAError("FingerprintLibrary.ResetConfigurationToRENBETIXDefault", generalEx);
                }
                // Error stays the result when the native reset threw; the exception is only
                // logged.
                return returnCode;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FingerprintLibrary.ResetConfigurationToRENBETIXDefault");
            }
        }

        /// <summary>
        /// Checks whether the fingerprintsensor is currently connected / detected or not
        /// </summary>
        /// <returns>Returns the state of the connection to the fingerprintsensor </returns>
        public bool IsFingerprintSensorConnected()
        {
            // This reports the outcome of the last Start or Stop. It does not query the sensor, so
            // a device that is unplugged later still reads as connected.
            return _IsSuccessfulConnection;
        }

        /// <summary>
        /// Gets the current version of the native fingerprint library
        /// </summary>
        /// <returns>Returns the version of the fingerprintLibrary</returns>
        public string GetLibraryVersion()
        {
            _logger.LORVENIATraceFormat("Enter FingerprintLibrary.GetLibraryVersion");
            var libVersion = string.Empty;
            try
            {
                try
                {
                    lock (_LockGetVersion)
                    {
                        _logger.LORVENIATraceFormat("FingerprintLibrary.GetFingerprintLibraryVersion lock entered ...");
                        var result = GetLibVersionInternal();
                        libVersion = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(result);
                        // An empty or whitespace version counts as a failure and is logged as
                        // fatal. The method still returns what was read, so callers may get an
                        // empty or whitespace string, never null.
                        if (string.IsNullOrWhiteSpace(libVersion)) throw new System.Exception("FingerprintLibrary.GetFingerprintLibraryVersion: GetLibVersion returned null or empty");
                        return libVersion;
                    }
                }
                catch (System.Exception generalEx)
                {
                    _logger.LORVENIAFatal("FingerprintLibrary.GetLibraryVersion", generalEx);
                }
                return libVersion;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FingerprintLibrary.GetLibraryVersion libVersion '{0}'", libVersion);
            }
        }

        public ReturnCodesHalTypeEnum SetConfiguration<T>(T configurationModel)
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", GetType().Name, nameof(SetConfiguration));
            if (configurationModel == null)
            {
                throw new System.ArgumentNullException(nameof(configurationModel));
            }

            try
            {
                try
                {
                    HardwareKonfigurationModel konfiguration;
                    // Either a HardwareKonfigurationModel itself or a ModuleConfigurationHalModel
                    // carrying one in FingerprintConfiguration is accepted. Any other type throws,
                    // which the catch below turns into Error.
                    if (configurationModel is HardwareKonfigurationModel hardwareKonfigurationModel)
                    {
                        konfiguration = hardwareKonfigurationModel;
                    }
                    else if (configurationModel is Interfaces.Models.ModuleConfigurationHalModel configurationHalModel)
                    {
                        konfiguration = configurationHalModel.FingerprintConfiguration;
                    }
                    else throw new InvalidCastException("configurationModel is not of type HardwareKonfigurationModel");

                    // Defaults are applied before the device parameters, so the parameter list
                    // only has to contain values that differ from the defaults.
                    ResetConfigurationToRENBETIXDefault();
                    SetFingerprintMatchScore(konfiguration.FingerprintMatchScoreMinimum);
                    // With no device parameters only the defaults are applied, and the result is
                    // Success regardless of what the reset returned.
                    if (string.IsNullOrWhiteSpace(konfiguration.FingerprintSensorDeviceParameters))
                    {
                        _logger.LORVENIADebug("FingerprintLibrary.SetConfiguration FingerprintSensorDeviceParameters null or empty");
                        return ReturnCodesHalTypeEnum.Success;
                    }
                    else
                    {
                        // A malformed parameter list throws out of SetSysParameters. The catch
                        // below logs it and returns Error.
                        var returnCodeConfig = SetSysParameters(konfiguration.FingerprintSensorDeviceParameters);
                        _logger.LORVENIADebug("FingerprintLibrary.SetConfiguration FingerprintSensorDeviceParameters settings returnCode '{0}'", returnCodeConfig.ToString());
                        return returnCodeConfig;
                    }
                }
                catch (System.Exception generalEx)
                {
                    _logger.LORVENIAFatal("FingerprintLibrary.SetConfiguration", generalEx);
                }
                return ReturnCodesHalTypeEnum.Error;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", GetType().Name, nameof(SetConfiguration));
            }
        }

        private void InitCBAddLog()
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", GetType().Name, nameof(InitCBAddLog));
            // Start calls this on every attempt, so a second Start without a Stop in between
            // throws here. Start's general catch turns that into Error and leaves the connection
            // flag as it was.
            if (_FingerprintAddLogCallback != null)
            {
                throw new InvalidOperationException($"{nameof(_FingerprintAddLogCallback)} already initialized");
            }
            try
            {
                // The delegate is kept in a static field because the driver holds only a raw
                // function pointer. If the delegate were not referenced from managed code, the
                // garbage collector could collect it while the driver can still call it. It is
                // stored only once the driver took it, so a missing library leaves it unset.
                var callback = new CallbackFingerprintAddLog(AddHalLog);
                SetCallbackAddLog(callback);
                _FingerprintAddLogCallback = callback;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", GetType().Name, nameof(InitCBAddLog));
            }
        }

        private void DeinitCBAddLog()
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", GetType().Name, nameof(DeinitCBAddLog));
            try
            {
                if (_FingerprintAddLogCallback == null)
                {
                    _logger.LORVENIADebug("Fingerprintlibrary.DeinitCBAddLog _FingerprintAddLogCallback not initialized");
                    return;
                }
                else
                {
                    try
                    {
                        UnsetCallbackAddLog(_FingerprintAddLogCallback);
                    }
                    catch (System.Exception generalEx)
                    {
                        _logger.LORVENIAFatal("FingerprintLibrary.DeinitCBAddLog", generalEx);
                    }
                }
            }
            finally
            {
                // The field is cleared even when unregistering throws. Later calls then treat the
                // callback as not initialized and do not try to unregister it a second time.
                _FingerprintAddLogCallback = null;
                _logger.LORVENIATraceFormat("Leave {0}.{1}", GetType().Name, nameof(DeinitCBAddLog));
            }
        }

        /// <summary>
        /// Sets and validates the FingerprintMatchScore (used for MatchScore for 1 to N matching).
        /// </summary>
        /// <param name="matchScoreMinimum">Minimum FP match score for a successful match</param>
        private void SetFingerprintMatchScore(int matchScoreMinimum)
        {
            // Zero and negative values are rejected and replaced by the default of 40, so the
            // stored threshold is always at least 1.
            if (matchScoreMinimum > 0)
            {
                _MatchScoreMinimum = matchScoreMinimum;
                _logger.LORVENIADebug("FingerprintLibrary.SetFingerprintMatchScore MatchScoreMinimum set to '{0}'", _MatchScoreMinimum.ToString());
                return;
            }
            _logger.LORVENIAWarn("FingerprintLibrary.SetFingerprintMatchScore MatchScoreMinimum invalid value '{0}'. set to default value '{1}'", matchScoreMinimum.ToString(), _MatchScoreMinimum.ToString());
            ResetFingerprintMatchScore();
        }

        /// <summary>
        /// Resets the FingerprintMatchScore (used for MatchScore for 1 to N matching) to default value.
        /// </summary>
        private void ResetFingerprintMatchScore()
        {
            _MatchScoreMinimum = _MatchScoreMinimumDefault;
            _logger.LORVENIADebug("FingerprintLibrary.ResetFingerprintMatchScore MatchScoreMinimum set to '{0}'", _MatchScoreMinimum.ToString());
        }

        #endregion

        #endregion
    }
}
