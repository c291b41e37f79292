/*
 * Extension methods for ILogger that fill fixed message templates, so callers pass values instead
 * of writing format strings. One group writes method ENTER and LEAVE markers at Trace level. It
 * takes the class name either from the generic logger's type argument or from a string the caller
 * passes in. The other group writes the same category, title, identifier and models message at
 * Trace, Information, Warning or Error level, each with and without an exception. None of the
 * methods keep state; each one forwards straight to the matching LogX call.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Runtime.CompilerServices;

namespace RENBETIX.Extensions.Logging.Extensions
{
    public static class ILoggerExtensions
    {

        public static void LogTraceEnter<T>(this ILogger<T> logger, string methodName, params object[] parameters)
        {
            var messageTemplate = "{className}.{methodName}({@parameters}):ENTER";
            logger.LogTrace(messageTemplate, typeof(T).Name, methodName, parameters);
        }

        public static void LogTraceLeave<T>(this ILogger<T> logger, string methodName, params object[] parameters)
        {
            var messageTemplate = "{className}.{methodName}({@parameters}):LEAVE";
            logger.LogTrace(messageTemplate, typeof(T).Name, methodName, parameters);
        }

        /// <summary>
        /// This does the same as the generic pair, but for a plain ILogger, which carries no type
        /// to take a name from.
        /// </summary>
        public static void LogMethodEnter(this ILogger logger, string className, string methodName, params object[] parameters)
        {
            var messageTemplate = "{className}.{methodName}({@parameters}):ENTER";
            logger.LogTrace(messageTemplate, className, methodName, parameters);
        }

        public static void LogMethodLeave(this ILogger logger, string className, string methodName, params object[] parameters)
        {
            var messageTemplate = "{className}.{methodName}({@parameters}):LEAVE";
            logger.LogTrace(messageTemplate, className, methodName, parameters);
        }

        /// <summary>
        /// The arguments fill the placeholders by position: category, title, identifier, then the
        /// models array as one value. The exception travels in its own parameter, so it never takes
        /// a template slot.
        /// </summary>
        public static void LogRENBETIXTrace(this ILogger logger, Exception ex, string category, string title, object identifier, params object[] models)
        {
            logger.LogTrace(ex, "{category} - {title} - identifier: {@identifier}, models: {@models}", category, title, identifier, models);
        }

        public static void LogRENBETIXTrace(this ILogger logger, string category, string title, object identifier, params object[] models)
        {
            logger.LogTrace("{category} - {title} - identifier: {@identifier}, models: {@models}", category, title, identifier, models);
        }

        public static void LogRENBETIXInformation(this ILogger logger, Exception ex, string category, string title, object identifier, params object[] models)
        {
            logger.LogInformation(ex, "{category} - {title} - identifier: {@identifier}, models: {@models}", category, title, identifier, models);
        }

        public static void LogRENBETIXInformation(this ILogger logger, string category, string title, object identifier, params object[] models)
        {
            logger.LogInformation("{category} - {title} - identifier: {@identifier}, models: {@models}", category, title, identifier, models);
        }

        public static void LogRENBETIXWarning(this ILogger logger, Exception ex, string category, string title, object identifier, params object[] models)
        {
            logger.LogWarning(ex, "{category} - {title} - identifier: {@identifier}, models: {@models}", category, title, identifier, models);
        }

        public static void LogRENBETIXWarning(this ILogger logger, string category, string title, object identifier, params object[] models)
        {
            logger.LogWarning("{category} - {title} - identifier: {@identifier}, models: {@models}", category, title, identifier, models);
        }

        /// <summary>
        /// The params array is built at every call, even when the logger's level filter then drops
        /// the message.
        /// </summary>
        public static void LogRENBETIXError(this ILogger logger, Exception ex, string category, string title, object identifier, params object[] models)
        {
            logger.LogError(ex, "{category} - {title} - identifier: {@identifier}, models: {@models}", category, title, identifier, models);
        }

        public static void LogRENBETIXError(this ILogger logger, string category, string title, object identifier, params object[] models)
        {
            logger.LogError("{category} - {title} - identifier: {@identifier}, models: {@models}", category, title, identifier, models);
        }
    }
}
