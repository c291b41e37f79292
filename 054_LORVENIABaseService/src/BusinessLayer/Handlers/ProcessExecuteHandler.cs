/*
 * Starts a process without a shell, collects its standard output and error line by line into one
 * result, and returns either the exit code or a timed-out flag.
 */
using System;
using System.Diagnostics;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <summary>
    /// Runs a program (e.g. createdump, chmod) and collects its output lines; on timeout the process
    /// is killed and TimedOut is set.
    /// </summary>
    public class ProcessExecuteHandler : IProcessExecuteHandler
    {
        public ProcessExecuteResultModel Execute(string cmd, string[] args, int waitForExitTimeoutMs)
        {
            if (string.IsNullOrWhiteSpace(cmd)) throw new ArgumentNullException(nameof(cmd));

            var result = new ProcessExecuteResultModel();
            var startInfo = new ProcessStartInfo(cmd)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // ArgumentList quotes each entry on its own, so an argument containing spaces needs no
            // escaping; a null array means no arguments.
            foreach (var arg in args ?? Array.Empty<string>())
            {
                startInfo.ArgumentList.Add(arg);
            }

            using var process = Process.Start(startInfo)!;
            // The handlers run on other threads, so adding to the lists locks the result; the null
            // Data that marks a stream's end is skipped.
            process.OutputDataReceived += (_, e) => { if (e.Data != null) lock (result) result.Outputs.Add(e.Data); };
            process.ErrorDataReceived += (_, e) => { if (e.Data != null) lock (result) result.Errors.Add(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            if (!process.WaitForExit(waitForExitTimeoutMs))
            {
                // Kill(true) also ends child processes; ExitCode stays unset on this path.
                process.Kill(true);
                result.TimedOut = true;
                return result;
            }

            // The parameterless WaitForExit also waits until the redirected streams are drained,
            // so the output lists are complete before the result is returned.
            process.WaitForExit();
            result.ExitCode = process.ExitCode;
            return result;
        }
    }
}
