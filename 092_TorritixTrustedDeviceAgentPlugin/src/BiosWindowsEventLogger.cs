/*
 * Turns a BIOS result into a Windows event and a matching log-helper entry, with one public method
 * per outcome: success, error, unsupported platform and out-of-date BIOS version. The first three
 * follow the same path. Each builds a message from the return code and its meaning, writes the
 * server response JSON to a blob file when there is one, then raises an event. That event uses the
 * telemetry ID variant when server data exists and quotes the blob file path. The out-of-date
 * method only raises an event with version figures and writes no file or log entry.
 */
using System;
using System.Linq;
using Torritix.TrustedDevice.Agent.Plugin.BIOS.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.PathIntegrityControl;
using Torritix.TrustedDevice.Common.ProducerConsumer;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS
{
    public class BiosWindowsEventLogger : IBiosWindowsEventLogger
    {
        private readonly IWindowsEventLogger _windowsEventLogger;
        private readonly ILogHelper _logHelper;
        private readonly WriteJsonBlobResult _writeJsonBlobResult;
        private readonly IPathIntegrityImplementationObject _pathIntegrityImplementationObject;
        /// <summary>
        /// Passed as a string to the blob writer so that each written JSON file is tied to this
        /// plugin.
        /// </summary>
        private Guid PluginGuid;

        public BiosWindowsEventLogger(IWindowsEventLogger windowsEventLogger, ILogHelper logHelper, Guid pluginGuid)
        {
            _windowsEventLogger = windowsEventLogger ?? throw new ArgumentNullException(nameof(windowsEventLogger));
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));

            // Both readonly fields are still unset when these checks run, so each logger builds
            // its own path-integrity object and then a JSON blob writer that uses it.
            if (_pathIntegrityImplementationObject == null)
            {
                _pathIntegrityImplementationObject = new PathIntegrityImplementationObject();
            }

            if (_writeJsonBlobResult == null)
            {
                _writeJsonBlobResult = new WriteJsonBlobResult(logHelper, _pathIntegrityImplementationObject);
            }

            PluginGuid = pluginGuid;
        }
        
        private string GetLogMessageStart(IResult result)
        {
            // For return code 2 this starts as "BIOS Verification: 2 (meaning)", with the meaning
            // text taken from ReturnValue.
            var message = $"{"BIOS Verification"}: {result.ReturnCode} ({ReturnValue.DescriptiveMeaning(result.ReturnCode)})";
            // When server data exists, a blank line and its indented JSON follow the first line.
            if (result.ServerResponseData != null)
            {
                message += Environment.NewLine + Environment.NewLine + result.ServerResponseData.ToIndentedString();
            }
            return message;
        }

        private void WriteResultToFile(IResult result)
        {
            // With no server response, nothing is written, and the event text then uses whatever
            // path the blob writer already reports.
            if (result.ServerResponseData != null)
            {
                _writeJsonBlobResult.WriteJsonResult(
                    Resources.BiosVerification,
                    result.ServerResponseData.ToIndentedString(),
                    PluginGuid.ToString());
            }
        }

        public void LogError(IResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var errorMessage = GetLogMessageStart(result);
            var capturedImageHash = "";
            if (result.CapturedImageSha256Hash != null)
            {
                // Hex pairs joined by hyphens; the value stays empty when no hash was captured.
                capturedImageHash = BitConverter.ToString(result.CapturedImageSha256Hash.ToArray());
            }
            WriteResultToFile(result);
            // The file is written before the event so that its path can be quoted in the event
            // text after a "-----" line.
            _windowsEventLogger.WriteEventLog(EventLogSource.TorritixTrustedDevice, result.ServerResponseData != null ? EventId.CalderaUpdateError_Telemetry : EventId.CalderaUpdateError, _logHelper, null, "BIOS Verification", result.ReturnCode, ReturnValue.DescriptiveMeaning(result.ReturnCode), _writeJsonBlobResult.JsonResultFilePath != string.Empty ? "-----\n" + _writeJsonBlobResult.JsonResultFilePath : string.Empty, capturedImageHash, _logHelper);

            // The full message, including any server JSON, goes to the log helper only after the
            // event has been raised.
            errorMessage += Environment.NewLine + Environment.NewLine + "See log file for more information.";
            _logHelper.LogError(errorMessage);
        }

        public void LogSuccess(IResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var message = GetLogMessageStart(result);
            // Unlike LogError, the log entry here is written before the file and the event, and
            // the event carries no image hash.
            _logHelper.LogInfo(message);

            WriteResultToFile(result);
            _windowsEventLogger.WriteEventLog(EventLogSource.TorritixTrustedDevice, result.ServerResponseData != null ?  EventId.CalderaUpdateSuccess_Telemetry : EventId.CalderaUpdateSuccess, _logHelper, null, "BIOS Verification", result.ReturnCode, ReturnValue.DescriptiveMeaning(result.ReturnCode), _writeJsonBlobResult.JsonResultFilePath != string.Empty ? "-----\n" + _writeJsonBlobResult.JsonResultFilePath : string.Empty, _logHelper);
        }

        public void LogUnsupported(IResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var message = GetLogMessageStart(result);
            WriteResultToFile(result);

            _windowsEventLogger.WriteEventLog(EventLogSource.TorritixTrustedDevice, result.ServerResponseData != null ? EventId.CalderaUpdateWarning_Telemetry : EventId.CalderaUpdateWarning, _logHelper, null, "BIOS Verification", result.ReturnCode, ReturnValue.DescriptiveMeaning(result.ReturnCode), _writeJsonBlobResult.JsonResultFilePath != string.Empty ? "-----\n" + _writeJsonBlobResult.JsonResultFilePath : string.Empty, _logHelper);

            message += Environment.NewLine + Environment.NewLine + "See the Torritix Trusted Device Installation and Administrator Guide for more information and a list of supported platforms.";
            // Logged at warning level with a pointer to the administrator guide instead of the log
            // file.
            _logHelper.LogWarning(message);
        }

        public void LogOutOfDateBiosVersion(IResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            // Passes null where the other methods pass the log helper, and supplies the number of
            // versions behind, the current version and the recommended version as event data.
            _windowsEventLogger.WriteEventLog(EventLogSource.TorritixTrustedDevice, EventId.OutOfDateBiosVersion, null, null, result.NumberOfVersionsBehind, result.BiosVersion, result.BiosLatestVersion.RecommendedVersion);
        }
    }
}
