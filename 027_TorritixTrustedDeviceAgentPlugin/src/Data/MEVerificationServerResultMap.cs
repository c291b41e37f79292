using Torritix.TrustedDevice.Common.Enums;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification.Data
{
    /// <summary>
    /// Logging data definition used to map server enum response
    /// </summary>
    public class LoggingData
    {
        /// <summary>
        /// Gets or sets the server result string
        /// </summary>
        public string ServerResult { get; set; }

        /// <summary>
        /// Gets or sets the telemetry event Id for use in the event logger
        /// </summary>
        public EventId Id { get; set; }
    }

    /// <summary>
    /// Map the server results to strings
    /// </summary>
    public static class MEVerificationServerResultMap
    {
        // map PluginResult -> strings that can be used in log messages
        private static readonly Dictionary<VerificationResult, LoggingData> serverResultMap = new Dictionary<VerificationResult, LoggingData>
        {
            { VerificationResult.DriverError, new LoggingData {ServerResult = Resources.MEVDriverError, Id = EventId.FailRemote} },
            { VerificationResult.InvalidParameter, new LoggingData {ServerResult = Resources.MEVInvalidParameter, Id = EventId.ErrRemote} },
            { VerificationResult.NetworkError, new LoggingData {ServerResult = Resources.NetworkError, Id = EventId.FailRemote} },
            { VerificationResult.UnsupportedPlatform, new LoggingData {ServerResult = Resources.UnsupportedPlatform, Id = EventId.FailRemote} },
            { VerificationResult.ServerInternalError, new LoggingData {ServerResult = Resources.MEVServerInternalError, Id = EventId.FailRemote} },
            { VerificationResult.AuthenticationFailure, new LoggingData {ServerResult = Resources.MEVerificationFailure, Id = EventId.FailRemote} },
            { VerificationResult.Success, new LoggingData { ServerResult = Resources.MEVerificationSuccess, Id = EventId.GoodRemote} },
            { VerificationResult.TamperingDetected, new LoggingData { ServerResult = Resources.MEVTamperingDetected, Id = EventId.FailRemote} },
            { VerificationResult.Unknown, new LoggingData { ServerResult = Resources.MEVUnknownError, Id = EventId.FailRemote} },
        };

        /// <summary>
        /// Get server result string mapping for VerificationResult
        /// </summary>
        /// <param name="pluginResult">The plugin result</param>
        /// <returns>The server result string if the plugin result has a valid mapping otherwise a generic default result</returns>
        public static string GetServerResultStr(VerificationResult pluginResult)
        {
            // Results missing from the map fall back to the unknown-error text instead of throwing
            // KeyNotFoundException.
            if (!serverResultMap.ContainsKey(pluginResult))
            {
                return Resources.MEVUnknownError;
            }
            // Only Success maps to GoodRemote; every other listed outcome logs as a failure or
            // error.
            return serverResultMap[pluginResult].ServerResult;
        }

        /// <summary>
        /// Get the event Id for the corresponding Verification result
        /// </summary>
        /// <param name="pluginResult">The plugin result</param>
        /// <returns>The EventId if the plugin result has a valid mapping otherwise the generic default event Id</returns>
        public static EventId GetEventId(VerificationResult pluginResult)
        {
            // Unmapped results default to FailRemote, the same category as most mapped failures,
            // so a new enum value is never logged as good.
            if (!serverResultMap.ContainsKey(pluginResult))
            {
                return EventId.FailRemote;
            }
            // InvalidParameter is the only outcome reported as ErrRemote rather than FailRemote.
            return serverResultMap[pluginResult].Id;
        }
    }
}
