/*
 * Supplies shared plumbing for classes that wrap native hardware libraries. It holds two static
 * loggers, one for the service and one for messages the native code sends back, plus per-instance
 * JSON settings that drop null values. Derived classes use it to turn a native integer result into
 * ReturnCodesHalTypeEnum, to route native log callbacks to the hardware logger by severity code,
 * and, when trace logging is on, to check that JSON survives a round trip through a model. Each
 * helper catches its own exceptions and logs them instead of rethrowing.
 */
using System.Reflection;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.HardwareAdapter.Helpers;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using log4net;
using log4net.Core;
using Newtonsoft.Json;


namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Libraries;

public abstract class HardwareLibraryBase
{
    /// <summary>
    /// Both loggers are static, so every derived instance writes to the same two logger names from
    /// GlobalConst, resolved against the entry assembly.
    /// </summary>
    protected static readonly ILog _logger = LogManager
        .GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    
    protected static readonly ILog _loggerHal = LogManager
        .GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameHardwareDebug);
    
    /// <summary>
    /// Built in the constructor with NullValueHandling.Ignore: null properties are omitted when
    /// serializing, and null JSON values are skipped when deserializing.
    /// </summary>
    protected readonly JsonSerializerSettings _JsonSettings;
    
    
    public HardwareLibraryBase()
    {
        _JsonSettings = new JsonSerializerSettings
        {
            // Null-Werte in JSON ignorieren
            NullValueHandling = NullValueHandling.Ignore
         };
    }
    
    /// <summary>
    /// Returns the enum member whose value equals the native result, or Unknown for any integer
    /// that no member defines. A defined value is traced and returned. An undefined value, or an
    /// exception during the check, logs a warning, and an exception is also logged as fatal; in
    /// both cases the method returns Unknown.
    /// </summary>
    protected ReturnCodesHalTypeEnum MapResultToReturnCode(int result)
    {
        try
        {
            // IsDefined guards the cast, because casting any int to an enum succeeds even when no
            // member has that value.
            if (Enum.IsDefined(typeof(ReturnCodesHalTypeEnum), result))
            {
                ReturnCodesHalTypeEnum returnCode = (ReturnCodesHalTypeEnum)result;
                _logger.LORVENIATraceFormat("HardwareLibrary.MapResultToReturnCode Result '{0}' -> returnCode '{1}'", 
                    result.ToString(), returnCode.ToString());
                return returnCode;
            }
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("HardwareLibrary.MapResultToReturnCode", e);
        }
        
        // Unbekannte Fehlermeldungen werden mit Error Ausdruck "Unknown" zurückgeben
        _logger.LORVENIAWarn("HardwareLibrary.MapResultToReturnCode Unknown ErrorCode '{0}'", result.ToString());
        return ReturnCodesHalTypeEnum.Unknown;
    }
    
    /// <summary>
    /// Logs a message to the hardware library log.
    /// Used when the hardware library uses a callback function to log messages.
    /// </summary>
    protected void AddHalLog(uint iLogTyp, string message)
    {
        if (_loggerHal is null)
            return;
        // A null message is dropped. Any exception from filtering or logging is caught below, so
        // nothing propagates back into the native caller of the callback.
        if (message is null)
            return;
        try
        {
            string log = message.Filter(true);
            // Maps the native type code to a level, from 0x01 (fatal) to 0x05 (debug). The code
            // 0x07 and every other code, such as 0x06 or 0, fall to trace; for example, 3 logs a
            // warning and 9 logs a trace entry.
            switch(iLogTyp)
            {
                case 0x01:
                    _loggerHal.LORVENIAFatal(log);
                    break;
                
                case 0x02:
                    _loggerHal.LORVENIAError(log);
                    break;
                
                case 0x03:
                    _loggerHal.LORVENIAWarn(log);
                    break;
                
                case 0x04:
                    _loggerHal.LORVENIAInfo(log);
                    break;
                    
                case 0x05:
                    _loggerHal.LORVENIADebug(log);
                    break;
                
                case 0x07: 
                default:
                    _loggerHal.LORVENIATrace(log);
                    break;
            }
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("HardwareLibrary.AddHalLog", e);
        }
    }
    
    /// <summary>
    /// Only when trace is enabled, serializes the model with the shared settings and compares the
    /// result with the JSON it was read from, using exact ordinal string equality. A match is
    /// traced and a difference is logged as a warning, so a different key order, whitespace or an
    /// omitted null field counts as a mismatch. A null model makes GetType throw, which is logged
    /// as fatal.
    /// </summary>
    protected void DebugCheckJsonGet<T>(T model, string json) 
    {
        try
        {
            if (_logger.Logger.IsEnabledFor(Level.Trace))
            {
                string compareJsonModel = JsonConvert.SerializeObject(model, _JsonSettings);
                if (compareJsonModel.Equals(json))
                {
                    _logger.LORVENIATraceFormat("HardwareLibrary.DebugCheckJsonGet Type '{0}': Equals compareJsonModel '{1}'", 
                        model.GetType().Name, compareJsonModel);
                }
                else
                {
                    _logger.LORVENIAWarn("HardwareLibrary.DebugCheckJsonGet Type '{0}': json '{1}' NOT Equals compareJsonModel '{2}'", 
                        model.GetType().Name, json, compareJsonModel);
                }
            }
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("HardwareLibrary.DebugCheckJsonGet", e);
        }
    }
    
        
    /// <summary>
    /// Round-trips the outgoing JSON through T and back with the shared settings, then compares the
    /// result with the input. Keys that T drops or renames, or null values the settings omit, show
    /// up as a warning. The model argument only supplies the type name for the log.
    /// </summary>
    protected void DebugCheckJsonSet<T>(string json, T model) 
    {
        try
        {
            if (_logger.Logger.IsEnabledFor(Level.Trace))
            {
                // A deserialize failure, such as a missing JsonRequired key, throws here and is
                // logged as fatal rather than reported as a mismatch.
                var obj = JsonConvert.DeserializeObject<T>(json, _JsonSettings);
                string compareJson = JsonConvert.SerializeObject(obj, _JsonSettings);
                if (compareJson.Equals(json))
                {
                    _logger.LORVENIATraceFormat("HardwareLibrary.DebugCheckJsonSet Type '{0}': Equals compareJson '{1}'", 
                        model.GetType().Name, compareJson);
                }
                else
                {
                    _logger.LORVENIAWarn("HardwareLibrary.DebugCheckJsonSet Type '{0}': json '{1}' NOT Equals compareJson '{2}'", 
                        model.GetType().Name, json, compareJson);
                }
            }
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("HardwareLibrary.DebugCheckJsonSet", e);
        }
    }
}
