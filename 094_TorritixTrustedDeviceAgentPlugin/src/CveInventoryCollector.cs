/*
 * Runs two signed external command-line tools as hidden child processes: one collects an inventory
 * into a caller-chosen data file, and the other applies updates filtered by severity and type. For
 * each tool, the code picks the first existing executable from a list of candidate paths and
 * requires it to pass the Torritix signature check before starting it. It then captures the tool's
 * stdout and stderr asynchronously and polls a CancellationToken while waiting, so the process can
 * be killed. Failures are caught and logged rather than rethrown. Collection first locks down the
 * CVE data folder's ACL and afterwards appends system and OS information to the same data file,
 * while remediation reports its outcome to the Windows event log.
 */
using Torritix.TrustedDevice.Agent.Plugin.CveVerification.Interfaces;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Console.Security;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;

namespace Torritix.TrustedDevice.Agent.Plugin.CveVerification
{
    public class CveInventoryCollector : ICveInventoryCollector
    {
        private readonly ILogHelper? _logHelper;
        private readonly ISystemInformation? _systemInformation;
        private readonly IWindowsEventLogger? _windowsEventLogger;
        /// <summary>
        /// Folder under the shared Torritix data folder, nested as TrustedDevice then CVE, which
        /// RunInventoryCollection creates if needed and re-secures on every call.
        /// </summary>
        private readonly string CVEFolder = Path.Combine(Common.Constants.SecureLogConfig.TorritixDataFolder, "TrustedDevice", "CVE");
        /// <summary>
        /// Only the event logger and system information are null-checked; logHelper is stored as
        /// given and is dereferenced without a check in both run methods.
        /// </summary>
        public CveInventoryCollector(ILogHelper logHelper, IWindowsEventLogger windowsEventLogger, ISystemInformation systemInformation)
        {
            _logHelper = logHelper;
            _windowsEventLogger = windowsEventLogger ?? throw new ArgumentNullException(nameof(windowsEventLogger));
            _systemInformation = systemInformation ?? throw new ArgumentNullException(nameof(systemInformation));
        }
        /// <summary>
        /// Order matters: the folder is secured, the tool is located, verified and run, and only
        /// then are system and OS details written to inventoryDataFile. An exception from the tool
        /// stage is logged and the method still falls through to the two collection calls, but a
        /// cancellation seen inside the try returns at once and skips them. The ISystemInformation
        /// used at the end is the parameter, which hides the injected field within this method.
        /// </summary>
        public void RunInventoryCollection(string[] inventoryCollectionPaths, string inventoryDataFile, string inventoryLogFile, ISystemInformation _systemInformation, CancellationToken cancellationToken = default)
        {
            try
            {
                // 1. Ensure folder exists
                if (!Directory.Exists(CVEFolder))
                {
                    Directory.CreateDirectory(CVEFolder);
                }

                // 2. Get current security config
                var dirInfo = new DirectoryInfo(CVEFolder);
                var security = dirInfo.GetAccessControl();

                // 3. Protect access and inherited permissions
                security.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);

                // 4. Add strict access rules
                var systemSid = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                var adminSid = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);

                // ContainerInherit plus ObjectInherit with no propagation flags makes this
                // full-control grant apply to the folder, its subfolders and its files; the
                // Administrators rule below works the same way.
                security.AddAccessRule(new FileSystemAccessRule(
                    systemSid,
                    FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow));

                security.AddAccessRule(new FileSystemAccessRule(
                    adminSid,
                    FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow));

                // 5. Apply updated ACL
                dirInfo.SetAccessControl(security);
                // Takes the first candidate that exists on disk, in array order; for example, with
                // candidates A and B where only B exists, B is used. An empty array or no match
                // gives null.
                string dcimEnePath = inventoryCollectionPaths.Where(path => File.Exists(path)).FirstOrDefault();
                if (string.IsNullOrWhiteSpace(dcimEnePath))
                {
                    // Thrown with a null file name when nothing matched; the catch below only logs
                    // it as a warning, and execution continues to the system and OS collection
                    // steps.
                    throw new FileNotFoundException("The invcol.exe file was not found at any known paths.", dcimEnePath);
                }

                // The executable is started only when the signature check returns true; otherwise
                // a SecurityException is raised and logged as an error.
                if (!CertChecker.IsSignedByTorritix(new WrapNativeMethods(), dcimEnePath, _logHelper.Instance))
                {
                    throw new SecurityException("The specified invcol.exe file is not signed by Torritix");
                }

                _logHelper.LogInfo("CVE InvCol.exe is signed by Torritix");
                // Both file paths are wrapped in double quotes so that paths containing spaces
                // reach the tool as single arguments.
                string argument = $"-outc=\"{inventoryDataFile}\" -logc=\"{inventoryLogFile}\" -enc=UTF-8";

                var psi = new ProcessStartInfo
                {
                    FileName = dcimEnePath,
                    Arguments = argument,

                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,

                    WorkingDirectory = Path.GetDirectoryName(dcimEnePath)
                };
                // Last cancellation check before the process exists; returning here ends the whole
                // method, so no system or OS data is collected either.
                if (cancellationToken.IsCancellationRequested)
                {
                    _logHelper.LogInfo("Cancellation requested, exiting A");
                    return;
                }
                using (var process = new Process { StartInfo = psi })
                {
                    var stdoutBuilder = new StringBuilder();
                    var stderrBuilder = new StringBuilder();

                    // Handlers run on thread-pool threads as lines arrive; a null Data marks the
                    // end of the stream and is skipped.
                    process.OutputDataReceived += (sender, e) => { if (e.Data != null) stdoutBuilder.AppendLine(e.Data); };
                    process.ErrorDataReceived += (sender, e) => { if (e.Data != null) stderrBuilder.AppendLine(e.Data); };

                    // BeginOutputReadLine and BeginErrorReadLine must follow Start, and draining
                    // both streams asynchronously keeps the child from blocking on a full pipe
                    // buffer.
                    process.Start();
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    // Polls in 5-second slices, so cancellation is noticed within about 5 seconds;
                    // for a 12-second run the loop body runs twice, at 5 and 10 seconds, before
                    // the wait succeeds.
                    while (!process.WaitForExit(5000))
                    {
                        _logHelper.LogInfo($"Monitor capture of the CVE ICData.xml, {cancellationToken.IsCancellationRequested}");
                        if (cancellationToken.IsCancellationRequested)
                        {
                            _logHelper.LogInfo("Cancellation requested, killing invcol.exe process");
                            // Kill ends the child and return leaves the method, which also skips
                            // the system and OS collection after the catch blocks.
                            process.Kill();
                            return;
                        }
                    }
                    // A second bounded wait gives the asynchronous readers time to deliver the
                    // remaining lines; a timeout only produces a warning.
                    if (!process.WaitForExit(5000))
                        _logHelper.LogWarning("Process output flush timed out; captured output may be incomplete.");

                    string stdout = stdoutBuilder.ToString();
                    string stderr = stderrBuilder.ToString();
                    _logHelper.LogInfo("Captured the CVE ICData.xml");
                    if (!string.IsNullOrEmpty(stderr))
                    {
                        // Tool error output goes to the console, not to the log helper.
                        System.Console.WriteLine("invcol.exe error: " + stderr);
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                _logHelper.LogWarning("File not found: " + ex.Message);
            }
            catch (SecurityException ex)
            {
                _logHelper.LogError("Security exception: " + ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                _logHelper.LogError("Access Denied: " + ex.Message);
            }
            catch (Exception ex)
            {
                _logHelper.LogError("CVE InvCol.exe error: " + ex.Message);
            }
            // Reached after success or after any caught exception; cancellation here or between
            // the two calls stops further writes to inventoryDataFile.
            if (cancellationToken.IsCancellationRequested)
            {
                _logHelper.LogInfo("Cancellation requested, exiting B");
                return;
            }
            _systemInformation.CollectSysInventory(inventoryDataFile);
            if (cancellationToken.IsCancellationRequested)
            {
                _logHelper.LogInfo("Cancellation requested, exiting C");
                return;
            }
            _systemInformation.CollectOSInfo(inventoryDataFile);
        }

        /// <summary>
        /// Unlike collection, this method changes no folder ACL and polls cancellation every
        /// second. Failures, including non-empty stderr, are caught and logged, and the Windows
        /// event is written only when the tool finished with empty stderr.
        /// </summary>
        public void RunInventoryRemediation(string[] dcuCliPaths, string severities, string types, CancellationToken cancellationToken = default)
        {
            try
            {

                // Uses the same first-existing-path rule as collection; a null result becomes a
                // FileNotFoundException that is logged as a warning.
                string dcuCLIPath = dcuCliPaths.Where(path => File.Exists(path)).FirstOrDefault();
                if (string.IsNullOrWhiteSpace(dcuCLIPath))
                {
                    throw new FileNotFoundException("The dcu-cli.exe file was not found at any known paths.", dcuCLIPath);
                }

                if (!CertChecker.IsSignedByTorritix(new WrapNativeMethods(), dcuCLIPath, _logHelper.Instance))
                {
                    throw new SecurityException("The specified dcu-cli.exe file is not signed by Torritix");
                }
                _logHelper.LogInfo("DCU Cli is signed by Torritix");

                // Both filter values are reduced to letters, digits, commas, hyphens and
                // underscores before going into the command line, so spaces and quotes cannot
                // split either value into extra arguments.
                string argument = $"/applyUpdates -updateSeverity={SanitizeArgumentValue(severities)} -updateType={SanitizeArgumentValue(types)}";

                var psi = new ProcessStartInfo
                {
                    FileName = dcuCLIPath,
                    Arguments = argument,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WorkingDirectory = Path.GetDirectoryName(dcuCLIPath)
                };

                _logHelper.LogInfo("DCU CLI invoked at " + DateTime.Now);
                using (var process = new Process { StartInfo = psi })
                {
                    var stdoutBuilder = new StringBuilder();
                    var stderrBuilder = new StringBuilder();

                    process.OutputDataReceived += (sender, e) => { if (e.Data != null) stdoutBuilder.AppendLine(e.Data); };
                    process.ErrorDataReceived += (sender, e) => { if (e.Data != null) stderrBuilder.AppendLine(e.Data); };

                    process.Start();
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    // One-second polling; on cancellation, dcu-cli.exe is killed and the method
                    // returns without logging an exit code or writing an event.
                    while (!process.WaitForExit(1000))
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            _logHelper.LogInfo("Cancellation requested, killing dcu-cli.exe process");
                            process.Kill();
                            return;
                        }
                    }
                    if (!process.WaitForExit(5000))
                        _logHelper.LogWarning("Process output flush timed out; captured output may be incomplete.");

                    string stdout = stdoutBuilder.ToString();
                    string stderr = stderrBuilder.ToString();
                    // ExitCode is read only after the wait loop has seen the process exit.
                    _logHelper.LogInfo("DCU CLI returned with exit code " + process.ExitCode);
                    _logHelper.LogInfo("DCU Standard output " + stdout);
                    // Built before the stderr check from four values: service tag, local time on a
                    // 12-hour clock with AM/PM, exit code and the full standard output, all
                    // formatted with the invariant culture.
                    string eventMessage = string.Format(CultureInfo.InvariantCulture, Resources.CveRemediationEventLogMessage,
                                       _systemInformation.ServiceTag,
                                       DateTime.Now.ToString("MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture),
                                       process.ExitCode,
                                       stdout);
                    _logHelper.LogInfo("DCU CLI completed");
                    // Any stderr text counts as failure whatever the exit code: the
                    // ArgumentException thrown here is caught below and only logged, and the event
                    // log write is skipped.
                    if (!string.IsNullOrEmpty(stderr))
                    {
                        throw new ArgumentException("Failed to Process the DCU CLI");
                    }
                    _windowsEventLogger.WriteEventLog(EventLogSource.CveVerificationPluginV1, EventId.CveRemediationCompleted, _logHelper, null, eventMessage);
                }
            }
            catch (FileNotFoundException ex)
            {
                _logHelper.LogWarning("File not found: " + ex.Message);
            }
            catch (SecurityException ex)
            {
                _logHelper.LogError("Security exception: " + ex.Message);
            }
            catch (ArgumentException ex)
            {
                _logHelper.LogError("Argument exception: " + ex.Message);
            }
            catch (Exception ex)
            {
                _logHelper.LogError("DCU CLI error: " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps only letters, digits, commas, hyphens and underscores, in their original order;
        /// for example "Critical; Recommended" becomes "CriticalRecommended", while
        /// "security,critical" is unchanged. Null or empty input gives an empty string.
        /// </summary>
        private static string SanitizeArgumentValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return new string(value.Where(c => char.IsLetterOrDigit(c) || c == ',' || c == '-' || c == '_').ToArray());
        }
    }
}
