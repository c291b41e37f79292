/*
 * Starts a process with redirected output, waits up to a timeout and returns its exit code, with
 * -1 after a timeout and 2 when a script file is missing. Scripts go through the two
 * ExecuteRENBETIXScriptFunctionWithResult overloads, which run /bin/sh with the script path ahead
 * of the caller's arguments. ExecuteShellCmd starts the command directly. Both end in Run, which
 * collects stdout for the caller and logs each stderr line as a warning.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Runs the device's shell scripts (renbetix_sys_script, system_helper) and commands and returns
    /// their exit code; a timeout kills the process and gives -1.
    /// </summary>
    public class ShellService : IShellService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        public int ExecuteRENBETIXScriptFunctionWithResult(string[] args, string scriptFileName, int waitTimeoutMilliseconds = 10000)
        {
            return ExecuteRENBETIXScriptFunctionWithResult(args, scriptFileName, out _, waitTimeoutMilliseconds);
        }

        public int ExecuteRENBETIXScriptFunctionWithResult(string[] args, string scriptFileName, out string? execStandardoutput, int waitTimeoutMilliseconds = 10000)
        {
            if (string.IsNullOrWhiteSpace(scriptFileName)) throw new ArgumentNullException(nameof(scriptFileName));
            if (!File.Exists(scriptFileName))
            {
                _logger.LORVENIAError("ShellService script '{0}' not found", null, scriptFileName);
                execStandardoutput = null;
                return 2;
            }

            // The array has one slot more than args for the script path: args ["start","1"] with
            // script "/x.sh" gives ["/x.sh","start","1"]; null args give just the path.
            var allArgs = new string[(args?.Length ?? 0) + 1];
            allArgs[0] = scriptFileName;
            args?.CopyTo(allArgs, 1);
            return Run("/bin/sh", allArgs, waitTimeoutMilliseconds, out execStandardoutput);
        }

        [Obsolete("Use IProcessExecuteHandler")]
        public int ExecuteShellCmd(string cmd, string[] args, int waitTimeoutMilliseconds = 30000)
        {
            if (string.IsNullOrWhiteSpace(cmd)) throw new ArgumentNullException(nameof(cmd));

            return Run(cmd, args ?? Array.Empty<string>(), waitTimeoutMilliseconds, out _);
        }

        private static int Run(string fileName, string[] args, int waitTimeoutMilliseconds, out string? standardOutput)
        {
            var startInfo = new ProcessStartInfo(fileName)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var arg in args)
            {
                // ArgumentList passes each entry as one argument, so spaces inside an entry need
                // no quoting.
                startInfo.ArgumentList.Add(arg);
            }

            _logger.LORVENIADebug("ShellService '{0}' '{1}' ...", fileName, string.Join(" ", args));
            using var process = Process.Start(startInfo)!;
            var output = new StringBuilder();
            // The data handlers run on other threads, hence the lock on the builder, which is also
            // taken when the text is read below.
            process.OutputDataReceived += (_, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (_, e) => { if (e.Data != null) _logger.LORVENIAWarn("ShellService stderr: {0}", e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            if (!process.WaitForExit(waitTimeoutMilliseconds))
            {
                // Kill(true) ends the whole process tree, including children the script started,
                // not only the shell.
                process.Kill(true);
                _logger.LORVENIAError("ShellService '{0}' timed out after {1} ms", null, fileName, waitTimeoutMilliseconds.ToString());
                standardOutput = null;
                return -1;
            }

            // After the timed wait succeeds, this untimed wait lets the asynchronous readers
            // deliver their last lines, so no trailing output is lost before the builder is read.
            process.WaitForExit();
            lock (output) standardOutput = output.ToString();
            _logger.LORVENIADebug("ShellService '{0}' exit code {1}", fileName, process.ExitCode.ToString());
            return process.ExitCode;
        }
    }
}
