/*
 * Flushes filesystem buffers during shutdown preparation by running the sync command, on Linux
 * only, and waits at most five seconds for it to finish. A skip on another operating system, a
 * timeout and a non-zero exit code are all logged. Any exception is caught and logged as fatal, so
 * SyncFileSystem never throws to its caller.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.SystemShutdown;
using log4net;
using System;
using System.Diagnostics;
using System.Reflection;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.SystemShutdown
{
    public class SystemShutdownFilesystemSyncHandler : ISystemShutdownFilesystemSyncHandler
    {
        #region fields

        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameService);

        #endregion

        #region public 

        /// <summary>
        /// Does not throw: every failure ends as a log entry, which lets the shutdown sequence go
        /// on to its next step.
        /// </summary>
        public void SyncFileSystem()
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(SystemShutdownFilesystemSyncHandler), nameof(SyncFileSystem));
            try
            {
                InternalSyncFileSystem();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("System shutdown preparation filesystem sync failed.", ex);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(SystemShutdownFilesystemSyncHandler), nameof(SyncFileSystem));
            }
        }

        #endregion

        #region internals

        private void InternalSyncFileSystem()
        {
            if (!OperatingSystem.IsLinux())
            {
                _logger.LORVENIAInfo("System shutdown preparation filesystem sync skipped. Operating system is not Linux.");
                return;
            }

            // Starts the command by its bare name, so it is looked up through the process search
            // path.
            using var process = Process.Start("sync");
            // The wait is 5000 milliseconds. On timeout the method returns without killing the
            // process, and the using only releases the handle.
            if (!process.WaitForExit(5000))
            {
                _logger.LORVENIAWarn("System shutdown preparation filesystem sync timed out.");
                return;
            }

            // The exit code is read only after the process has exited within the wait.
            if (process.ExitCode != 0)
            {
                _logger.LORVENIAWarn("System shutdown preparation filesystem sync failed with exit code {0}.", process.ExitCode.ToString());
                return;
            }

            _logger.LORVENIAInfo("System shutdown preparation filesystem sync completed.");
        }

        #endregion
    }
}
