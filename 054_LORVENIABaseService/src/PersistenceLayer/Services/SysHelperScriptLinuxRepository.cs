/*
 * Runs functions of a shell helper script for system settings and network capture. Each public
 * method first checks a version: the system patch level for syslog and weekly reboot, or the
 * script API version for tcpdump. It then builds an argument array of a function name plus its
 * parameters and runs it through the shell service with a timeout value of 5000. Exit code 0
 * counts as success. An unsupported version returns false instead of running the script.
 */
using System;
using System.IO;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using log4net;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    public class SysHelperScriptLinuxRepository : ISysHelperScriptRepository
    {
        /// <summary>Instanz der Logausgabe</summary>
        static private readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// IModelConfiguration,
        /// </summary>
        private readonly IModelConfiguration _Configuration;
        /// <summary>Vollständiger Filename zu shell-Script für Ausführung</summary>
        private readonly string _ScriptExecPath;
        /// <summary>Shell-Script Dateiname ohne Erweiterung</summary>
        static private readonly string _ScriptFileName = "system_helper";
        /// <summary>Verzeichnisname der Shell-Scripts</summary>
        static private readonly string _ScriptFilesDirName = "shellscripts";
        /// <summary>Instanz IShellService</summary>
        static private IShellService _ShellScriptService = null;
        /// <summary>Instanz ISystemImageService</summary>
        private readonly ISystemImageService _SystemImageService;
        /// <summary>Instanz ISystemversionGetHandler</summary>
        private readonly ISystemversionGetHandler _SystemversionGetHandler;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SysHelperScriptLinuxRepository(IModelConfiguration configuration, IShellService shellScriptService, ISystemImageService systemImagenService, ISystemversionGetHandler systemversionGetHandler)
        {
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            // The shell service is held in a static field, so each new instance replaces the
            // service that every instance uses.
            _ShellScriptService = shellScriptService ?? throw new ArgumentNullException(nameof(shellScriptService));
            _SystemImageService = systemImagenService ?? throw new ArgumentNullException(nameof(systemImagenService));
            _SystemversionGetHandler = systemversionGetHandler ?? throw new ArgumentNullException(nameof(systemversionGetHandler));
            // The script path is built from the home directory as
            // <home>/shellscripts/system_helper, with no file extension.
            _ScriptExecPath = Path.Combine(_Configuration.HomeDirPath, _ScriptFilesDirName, _ScriptFileName);
        }

        /// <inheritdoc />
        public bool SetSyslogPermanent(bool enable)
        {
            // The patch level is compared as a string, not a number, so the order holds for
            // zero-padded values of equal length, such as "00020" sorting before "00021".
            if (_SystemImageService.GetSystemPatchLevel().CompareTo("00021") < 0)
            {
                _logger.LORVENIAWarn("SetSyslogPermanent wird von diesem Betriebssystem nicht unterstützt");
                return false;
            }

            // The script receives two arguments: the function name and "enable" or "disable".
            var cmdArgs = new string[] { "set_syslog", enable ? "enable" : "disable" };
            _logger.LORVENIAInfo("SetSyslogPermanent enabled '{0}' ...", enable.ToString());
            int exitCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(cmdArgs, _ScriptExecPath, 5000);

            return exitCode == 0;
        }

        /// <inheritdoc />
        public bool SetWeeklyReboot(DayOfWeek? dayOfWeek, int? hours, int? minutes)
        {
            if (_SystemImageService.GetSystemPatchLevel().CompareTo("00021") < 0)
            {
                _logger.LORVENIAWarn("SetWeeklyReboot wird von diesem Betriebssystem nicht unterstützt");
                return false;
            }

            string[] cmdArgs;

            // A null day disables the weekly reboot whatever hours and minutes hold.
            if (dayOfWeek == null)
            {
                cmdArgs = new string[] { "set_weekly_reboot", "disable" };
                _logger.LORVENIAInfo("SetWeeklyReboot disable ...");
            }
            else
            {
                // Null or negative hours and minutes throw. No upper bound is checked here.
                if ((hours ?? -1) < 0)
                    throw new ArgumentOutOfRangeException(nameof(hours));
                if ((minutes ?? -1) < 0)
                    throw new ArgumentOutOfRangeException(nameof(minutes));


                // The three values are passed as one space-separated argument. DayOfWeek numbers
                // Sunday as 0, so Friday at 3:30 gives "3 30 5".
                var cmdArgument = $"{hours} {minutes} {(int)dayOfWeek}";
                cmdArgs = new string[] { "set_weekly_reboot", cmdArgument };
                _logger.LORVENIAInfo("SetWeeklyReboot enable to {0} ...", cmdArgument);
            }

            int exitCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(cmdArgs, _ScriptExecPath, 5000);

            return exitCode == 0;
        }

        public bool StartTcpDump(string networkInterface, string dumpFilePath)
        {
            if (string.IsNullOrWhiteSpace(networkInterface))
                throw new ArgumentNullException(nameof(networkInterface));
            if (string.IsNullOrWhiteSpace(dumpFilePath))
                throw new ArgumentNullException(nameof(dumpFilePath));

            _logger.LORVENIATraceFormat("{0} Interface '{1}' File '{2}' enter", nameof(StartTcpDump), networkInterface, dumpFilePath);
            try
            {
                string requiredVersion = "1.2";
                var systemscriptApiVersion = this._SystemversionGetHandler.Get().SystemscriptApiVersion;
                // The version is compared as a string against "1.2". For example, "1.1" returns
                // false and "1.3" continues.
                if (systemscriptApiVersion.CompareTo(requiredVersion) < 0)
                {
                    _logger.LORVENIAWarn("StartTcpDump wird nicht unterstützt. SystemscriptApi-Version {0} oder höher notwendig.", requiredVersion);
                    return false;
                }

                var fileSize = 500000000;
                // The capture options go as one quoted argument, where -C sets the file size
                // passed above and -W 1 limits tcpdump's rotation to a single file.
                var cmdArgs = new string[] { "tcpdump_start", networkInterface, dumpFilePath, $"\"-C  {fileSize} -W 1\"" };
                _logger.LORVENIADebug("tcpdump_start to file '{0}' ...", dumpFilePath);
                int exitCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(cmdArgs, _ScriptExecPath, 5000);
                // This exit code is turned into a BusinessLayerException for the caller instead of
                // a false result.
                if (exitCode == (int)ExitCodes.OsVersionNotSupported)
                {
                    throw new BusinessLayerException("Diese Betriebssystemversion unterstützt diese Funktion nicht. Bitte aktualisieren Sie das System");
                }

                var result = exitCode == 0;
                _logger.LORVENIADebug("tcpdump_start '{0}' to file '{1}' {2} ", networkInterface, dumpFilePath, result ? "success" : "failed");
                return result;
            }
            finally
            {
                // The finally block logs the leave trace on every exit, including the early return
                // and exceptions.
                _logger.LORVENIATraceFormat("{0} Interface '{1}' File '{2}' leave", nameof(StartTcpDump), networkInterface, dumpFilePath);
            }
        }

        public bool StopTcpDump(string networkInterface)
        {
            if (string.IsNullOrWhiteSpace(networkInterface))
                throw new ArgumentNullException(nameof(networkInterface));

            _logger.LORVENIATraceFormat("{0} '{1}' enter", nameof(StopTcpDump), networkInterface);
            try
            {
                string requiredVersion = "1.2";
                var systemscriptApiVersion = this._SystemversionGetHandler.Get().SystemscriptApiVersion;
                if (systemscriptApiVersion.CompareTo(requiredVersion) < 0)
                {
                    _logger.LORVENIAWarn("StartTcpDump wird nicht unterstützt. SystemscriptApi-Version {0} oder höher notwendig.", requiredVersion);
                    return false;
                }

                var cmdArgs = new string[] { "tcpdump_stop", networkInterface };
                _logger.LORVENIADebug("tcpdump_stop '{0}' ...", networkInterface);
                int exitCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(cmdArgs, _ScriptExecPath, 5000);
                // A "no process found" exit also counts as success, so stopping a capture that is
                // not running returns true.
                var result = exitCode == 0 || exitCode == (int)ExitCodes.TcpDumpStopNoProcessFound;
                _logger.LORVENIADebug("tcpdump_stop '{0}' {1} ", networkInterface, result ? "success" : "failed");
                return result;
            }
            finally
            {
                _logger.LORVENIATraceFormat("{0} '{1}' leave", nameof(StopTcpDump), networkInterface);
            }
        }
    }
}
