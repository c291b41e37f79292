/*
 * Adds log4net ILog extension methods that check the level before formatting, fill {0}-style
 * placeholders with String.Format only when arguments are given, and catch every logging failure
 * instead of passing it to the caller. Failures in the Debug, Info, Warn, Trace and Verbose forms
 * are reported as Fatal on a fallback service logger, while Error and Fatal failures are written
 * to the console. Trace and Verbose use log4net levels that ILog has no direct method for, so they
 * go through the underlying ILogger. The short names and the caller-object overloads only forward
 * to the LORVENIA forms.
 */
using log4net;
using log4net.Core;
using System;
using LORVENIA.Base.Service.Globals;
using System.Reflection;
using log4net.Util;

namespace LORVENIA.Base.Service.Extensions;

public static class ILogExtension
{
    /// <summary>
    /// Default logger used for reporting failures of logger implementations.
    /// </summary>
    private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    /// <summary>
    /// Example: message "Port {0} offline" with par ["3"] logs "Port 3 offline"; with no par the
    /// message is logged verbatim, so braces in it are never parsed.
    /// </summary>
    public static void LORVENIADebug(this log4net.ILog log, string message, params string[] par)
    {
        if (message == null) return;
        try
        {
            // Checking the level first avoids the String.Format work when Debug is filtered out.
            if (log.IsDebugEnabled)
            {
                var msg = message;
                if (par != null && par.Length > 0)
                {
                    // A placeholder index beyond par, e.g. {1} with one argument, throws
                    // FormatException, which the catch turns into a Fatal entry on _logger.
                    msg = String.Format(message, par);
                }
                log.Debug(msg);
            }
        }
        catch (Exception ex)
        {
            // Only this Debug fallback includes the original message text; the other levels record
            // just the method and logger name.
            _logger.Fatal($"LORVENIADebug LoggerName='{log.Logger?.Name}' Message='{message}'", ex);
        }
    }

    public static void LORVENIAInfo(this log4net.ILog log, string message, params string[] par)
    {
        if (message == null) return;
        try
        {
            if (log.IsInfoEnabled)
            {
                var msg = message;
                if (par != null && par.Length > 0)
                {
                    msg = String.Format(message, par);
                }
                log.Info(msg);
            }
        }
        catch (Exception ex)
        {
            _logger.Fatal($"LORVENIAInfo LoggerName='{log.Logger?.Name}'", ex);
        }
    }
    public static void LORVENIAWarn(this log4net.ILog log, string message, params string[] par)
    {
        if (message == null) return;
        try
        {
            if (log.IsWarnEnabled)
            {
                var msg = message;
                if (par != null && par.Length > 0)
                {
                    msg = String.Format(message, par);

                }
                log.Warn(msg);

            }
        }
        catch (Exception ex)
        {
            _logger.Fatal($"LORVENIAWarn LoggerName='{log.Logger?.Name}'", ex);
        }
    }


    /// <summary>
    /// exception is handed to log4net with the message and may be null. Because it comes before
    /// par, format arguments need the exception slot filled, e.g. LORVENIAError(msg, null, "x").
    /// </summary>
    public static void LORVENIAError(this log4net.ILog log, string message, Exception? exception = null, params string[] par)
    {
        if (message == null) return;
        try
        {
            if (log.IsErrorEnabled)
            {
                var msg = message;
                if (par != null && par.Length > 0)
                {
                    msg = String.Format(message, par);
                }
                log.Error(msg, exception);
            }
        }
        catch (Exception ex)
        {
            // Unlike the lower levels, a failure here is written to Console with the full
            // exception rather than logged to _logger.
            Console.WriteLine($"LORVENIAError LoggerName='{log.Logger?.Name}': {ex}");
        }
    }

    public static void LORVENIAFatal(this log4net.ILog log, string message, Exception? exception = null, params string[] par)
    {
        if (message == null) return;
        try
        {
            if (log.IsFatalEnabled)
            {
                var msg = message;
                if (par != null && par.Length > 0)
                {
                    msg = String.Format(message, par);
                }
                log.Fatal(msg, exception);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine($"LORVENIAFatal LoggerName='{log.Logger?.Name}': {ex}");
        }
    }
    /// <summary>
    /// Logs at log4net's Level.Trace, which ranks below Debug, through ILogger.Log. Passing this
    /// class as the declaring type marks the stack boundary, so log4net reports the code that
    /// called the extension as the location.
    /// </summary>
    public static void LORVENIATrace(this ILog log, string message, Exception exception)
    {
        if (message == null) return;
        try
        {
            if (log.Logger.IsEnabledFor(Level.Trace))
            {
                log.Logger.Log(MethodBase.GetCurrentMethod()!.DeclaringType, Level.Trace, message, exception);
            }
        }
        catch (Exception ex)
        {
            _logger.Fatal($"Trace LoggerName='{log.Logger?.Name}'", ex);
        }
    }

    /// <summary>
    /// The short names only forward to the LORVENIA variants so both spellings behave the same.
    /// </summary>
    public static void Trace(this ILog log, string message, Exception exception) => log.LORVENIATrace(message, exception);

    /// <summary>
    /// Passes no exception; the null! only silences the nullable warning for the non-nullable
    /// parameter.
    /// </summary>
    public static void Trace(this ILog log, string message) => log.LORVENIATrace(message, null!);

    /// <summary>
    /// LORVENIATrace-Erweiterung: Methode zur Protokollierung von Meldungsinformationen mit Trace-Level, ignoriert das Globalthreshold des Loggers
    /// </summary>
    /// <param name="log">Logger auf dem die Methode ausgeführt wird</param>
    /// <param name="message">zu logene Nachricht</param>
    public static void LORVENIATrace(this ILog log, string message) => log.LORVENIATrace(message, null!);

    /// <summary>
    /// Unlike the ILog forms above, args are objects, so values are formatted with the current
    /// culture. For example, ("{0:F1} s", 2.5) gives "2,5 s" under a German culture.
    /// </summary>
    public static void LORVENIATraceFormat(this ILog log, string message, params object[] args)
    {
        if (message == null) return;
        try
        {
            if (log.Logger.IsEnabledFor(Level.Trace))
            {
                var msg = message;
                if (args != null && args.Length > 0)
                {
                    msg = String.Format(message, args);
                }
                // The already formatted text is passed on as a plain message, so it is not
                // formatted a second time; the level is checked again inside LORVENIATrace.
                log.LORVENIATrace(msg, null!);
            }
        }
        catch (Exception ex)
        {
            _logger.Fatal($"LORVENIATraceFormat LoggerName='{log.Logger?.Name}'", ex);
        }
    }

    /// <summary>
    /// Same pattern as LORVENIATrace, but at log4net's Level.Verbose, which ranks below Trace.
    /// </summary>
    public static void LORVENIAVerbose(this ILog log, string message, Exception exception)
    {
        try
        {
            if (log.Logger.IsEnabledFor(Level.Verbose))
            {
                log.Logger.Log(MethodBase.GetCurrentMethod()!.DeclaringType, Level.Verbose, message, exception);
            }
        }
        catch (Exception ex)
        {
            _logger.Fatal($"Verbose LoggerName='{log.Logger?.Name}'", ex);
        }
    }

    public static void Verbose(this ILog log, string message, Exception exception) => log.LORVENIAVerbose(message, exception);

    public static void Verbose(this ILog log, string message) => log.LORVENIAVerbose(message, null!);

    public static void LORVENIAVerbose(this ILog log, string message) => log.LORVENIAVerbose(message, null!);

    public static void LORVENIAVerboseFormat(this ILog log, string message, params object[] args)
    {
        if (message == null) return;
        try
        {
            if (log.Logger.IsEnabledFor(Level.Verbose))
            {
                var msg = message;
                if (args != null && args.Length > 0)
                {
                    msg = String.Format(message, args);
                }
                log.LORVENIAVerbose(msg, null!);
            }
        }
        catch (Exception ex)
        {
            _logger.Fatal($"LORVENIAVerboseFormat LoggerName='{log.Logger?.Name}'", ex);
        }
    }

    // Forms called on the calling object with the logger as first argument
    // (this.LORVENIADebug(_Logger, ...)); they forward to the ILog forms above.
    public static void LORVENIATraceFormat(this object caller, ILog log, string message, params object[] args) => log.LORVENIATraceFormat(message, args);

    public static void LORVENIADebug(this object caller, ILog log, string message, params string[] par) => log.LORVENIADebug(message, par);

    public static void LORVENIAInfo(this object caller, ILog log, string message, params string[] par) => log.LORVENIAInfo(message, par);

    public static void LORVENIAWarn(this object caller, ILog log, string message, params string[] par) => log.LORVENIAWarn(message, par);

    public static void LORVENIAError(this object caller, ILog log, string message, Exception? exception = null, params string[] par) => log.LORVENIAError(message, exception, par);

    public static void LORVENIAFatal(this object caller, ILog log, string message, Exception? exception = null, params string[] par) => log.LORVENIAFatal(message, exception, par);
}
