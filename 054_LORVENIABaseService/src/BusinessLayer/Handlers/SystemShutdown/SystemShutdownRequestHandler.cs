/*
 * Runs a device reboot or shutdown as one background sequence. A lock-guarded flag lets only one
 * request run at a time, and calls that arrive while it is set are logged and ignored. The
 * sequence waits three seconds, stops the device controller given through Setup, flushes
 * databases, syncs the filesystem, and then calls the repository's reboot or shutdown. Reboot and
 * Shutdown return as soon as the sequence has been started. Errors inside the sequence are only
 * logged, and the flag is cleared at the end so a later request can run.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.SystemShutdown;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using log4net;
using System;
using System.Reflection;
using System.Threading.Tasks;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.SystemShutdown
{
    public class SystemShutdownRequestHandler : ISystemShutdownRequestHandler
    {
        #region fields

        private readonly ISysScriptRepository _SysScriptRepository;
        private readonly ISystemShutdownDatabasesFlushHandler _SystemShutdownDatabasesFlushHandler;
        private readonly ISystemShutdownFilesystemSyncHandler _SystemShutdownFilesystemSyncHandler;
        /// <summary>
        /// Not readonly because it is set by Setup after construction. It stays null until then,
        /// and in that case the stop step is skipped.
        /// </summary>
        private IDeviceControllerLifecycle _DeviceControllerLifecycle;
        /// <summary>
        /// Read and written only under _ShutdownRequestLock. It is set in Execute and cleared in
        /// the finally of ExecuteTaskAsync.
        /// </summary>
        private bool _IsShutdownRequestInProgress;
        private readonly object _ShutdownRequestLock = new();

        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameService);

        #endregion

        #region constructor

        public SystemShutdownRequestHandler(
            ISysScriptRepository sysScriptRepository,
            ISystemShutdownDatabasesFlushHandler systemShutdownDatabasesFlushHandler,
            ISystemShutdownFilesystemSyncHandler systemShutdownFilesystemSyncHandler
            )
        {
            _SysScriptRepository = sysScriptRepository ?? throw new ArgumentNullException(nameof(sysScriptRepository));
            _SystemShutdownDatabasesFlushHandler = systemShutdownDatabasesFlushHandler ?? throw new ArgumentNullException(nameof(systemShutdownDatabasesFlushHandler));
            _SystemShutdownFilesystemSyncHandler = systemShutdownFilesystemSyncHandler ?? throw new ArgumentNullException(nameof(systemShutdownFilesystemSyncHandler));

        }
        #endregion

        #region public 
        public void Setup(IDeviceControllerLifecycle deviceControllerLifecycle)
        {
            _DeviceControllerLifecycle = deviceControllerLifecycle ?? throw new ArgumentNullException(nameof(deviceControllerLifecycle));
        }

        /// <summary>
        /// Führt ein Reboot des Geräts durch.
        /// </summary>
        public void Reboot(string source)
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} Source '{2}' ...", nameof(SystemShutdownRequestHandler), nameof(Reboot), source);
            try
            {
                InternalReboot(source);
            }
            catch (Exception exception)
            {
                _logger.LORVENIAFatal("System shutdown request reboot failed.", exception);
                // Rethrows after logging. Work inside the background task never reaches this
                // point, because ExecuteTaskAsync catches its own exceptions.
                throw;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1} Source '{2}'", nameof(SystemShutdownRequestHandler), nameof(Reboot), source);
            }
        }

        /// <summary>
        ///  Führt ein Shutdown des Geräts durch.
        /// </summary>
        public void Shutdown(string source)
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} Source '{2}' ...", nameof(SystemShutdownRequestHandler), nameof(Shutdown), source);
            try
            {
                InternalShutdown(source);
            }
            catch (Exception exception)
            {
                _logger.LORVENIAFatal("System shutdown request shutdown failed.", exception);
                throw;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1} Source '{2}'", nameof(SystemShutdownRequestHandler), nameof(Shutdown), source);
            }
        }
        #endregion

        #region internals
        private void InternalReboot(string source)
        {
            Execute(nameof(Reboot), source, true);
        }

        private void InternalShutdown(string source)
        {
            Execute(nameof(Shutdown), source, false);
        }

        /// <summary>
        /// Checking and setting the flag inside one lock makes them a single step. Of two
        /// concurrent calls, the first sets the flag and the second sees it set and returns.
        /// </summary>
        private void Execute(string actionName, string source, bool isReboot)
        {
            lock (_ShutdownRequestLock)
            {
                if (_IsShutdownRequestInProgress)
                {
                    _logger.LORVENIAWarn("{0} already in progress. Source '{1}' ignored.", actionName, source);
                    return;
                }

                _IsShutdownRequestInProgress = true;
            }

            // The task is discarded, so the caller does not wait. The code up to the first await,
            // which is the debug log, still runs on the caller's thread.
            _ = ExecuteTaskAsync(actionName, source, isReboot);
        }

        private async Task ExecuteTaskAsync(string actionName, string source, bool isReboot)
        {
            try
            {
                _logger.LORVENIADebug("{0}. wird ausgeführt '{1}' ...", actionName, source);
                // With ConfigureAwait(false), the rest of the sequence continues on a thread-pool
                // thread.
                await Task.Delay(3000).ConfigureAwait(false);

                _logger.LORVENIAInfo("{0} Beende Services Source '{1}' ...", actionName, source);
                try
                {
                    // Exceptions from stopping are caught here, so the flush, the sync and the
                    // final system call still run.
                    _DeviceControllerLifecycle?.Stop(source);
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal($"SystemShutdownRequestHandler.{actionName}", ex);
                }

                // The order is stop services, then flush databases, then sync the filesystem, then
                // reboot or shut down, so the sync comes after the database flush.
                _SystemShutdownDatabasesFlushHandler.FlushDatabases();
                _SystemShutdownFilesystemSyncHandler.SyncFileSystem();

                if (isReboot)
                {
                    _logger.LORVENIAInfo("Reboot Systemneustart ...");
                    _SysScriptRepository.Reboot();
                }
                else
                {
                    _logger.LORVENIAInfo("Shutdown ...");
                    _SysScriptRepository.Shutdown();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the flush or from the repository call end here and are only
                // logged.
                _logger.LORVENIAFatal($"SystemShutdownRequestHandler.{actionName} failed", ex);
            }
            finally
            {
                // Clearing the flag in finally reopens the handler even when a step failed.
                lock (_ShutdownRequestLock)
                {
                    _IsShutdownRequestInProgress = false;
                }
            }
        }
        #endregion
    }
}
