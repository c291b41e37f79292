/*
 * Runs a background loop that, about once a minute, checks the task of each registered worker
 * service and logs the exceptions of any task that has faulted. Register adds services, with at
 * most one per concrete type. Start launches the loop with Task.Run and then blocks until the task
 * is seen running, throwing if it faulted or never started. Stop cancels the token, waits up to 30
 * seconds, then disposes and clears the task and token source. The worker thread walks the same
 * list that Register and UnregisterAll change from the caller's side.
 */
#nullable enable

using log4net;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <inheritdoc cref="IMonitoringBussinessService"/>
    public class MonitoringBussinessService
        : IMonitoringBussinessService
    {
        /// <summary>
        /// Services inspected on each pass of the loop, kept in registration order; Register
        /// rejects a second instance of an already listed runtime type.
        /// </summary>
        private List<IIdmBusinessBaseService> _RegisteredWorkerBusinessServices = null;
        /// <summary>
        /// Non-null from Start until Stop; Start uses it to refuse a second start, and Stop uses it
        /// to return early when nothing was started.
        /// </summary>
        private Task _MonitoringTask = null;
        /// <summary>
        /// A new source is created on each Start because Stop disposes the previous one and sets
        /// this field back to null.
        /// </summary>
        private CancellationTokenSource? _MonitoringCTS = null;

        #region ctors

        /// <summary>
        /// Default ctor
        /// </summary>
        public MonitoringBussinessService()
        {
            _RegisteredWorkerBusinessServices = new List<IIdmBusinessBaseService>();
        }

        #endregion

        #region IMonitoringBussinessService

        public void Start()
        {
            if (_MonitoringTask != null)
            {
                throw new InvalidOperationException($"{nameof(MonitoringBussinessService)}.{nameof(Start)} Task is already running");
            }

            _logger.LORVENIADebug($"{nameof(MonitoringBussinessService)}.{nameof(Start)} ...");

            _MonitoringCTS = new CancellationTokenSource();
            // The token given to Task.Run only keeps the delegate from running if cancellation
            // comes before it starts; after that the loop polls the same token itself.
            _MonitoringTask = Task.Run(() => WorkerMethod(_MonitoringCTS.Token), _MonitoringCTS.Token);

            // Blocks the caller for at most about 5 seconds (10 polls, 500 ms apart).
            WaitForTaskWorkerStartedOrThrow();
        }

        /// <inheritdoc/>
        public void Stop()
        {
            // Calling Stop without an earlier Start does nothing.
            if (_MonitoringTask == null)
            {
                return;
            }

            _logger.LORVENIAInfo($"{nameof(MonitoringBussinessService)}.{nameof(Stop)} Task ...");

            try
            {
                try
                {
                    // Only a task in the Running state is cancelled and awaited; a task in any
                    // other state is logged as an error and then disposed in the finally block.
                    if (_MonitoringTask.Status != TaskStatus.Running)
                    {
                        _logger.LORVENIAError($"{nameof(MonitoringBussinessService)}.{nameof(Stop)} Task läuft nicht. Kann nicht beenden. Status {_MonitoringTask.Status}", (Exception?)null);
                    }
                    else
                    {
                        _MonitoringCTS.Cancel();
                        // The result of Wait is ignored, so Stop goes on after 30 seconds even if
                        // the loop is still inside a pass.
                        _MonitoringTask.Wait(30 * 1000);
                    }
                }
                finally
                {
                    // This runs even when Cancel or Wait throws, so that Start can be called again
                    // afterwards.
                    _MonitoringCTS.Dispose();
                    _MonitoringCTS = null;

                    _MonitoringTask.Dispose();
                    _MonitoringTask = null;
                    _logger.LORVENIAInfo($"{nameof(MonitoringBussinessService)}.{nameof(Stop)} Task stopped.");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from Stop are logged and not rethrown to the caller.
                _logger.LORVENIAFatal($"{nameof(MonitoringBussinessService)}.{nameof(Stop)} Task", ex);
            }
        }

        /// <inheritdoc/>
        public void Register(IIdmBusinessBaseService businessWorkerService)
        {
            if (businessWorkerService == null)
            {
                throw new ArgumentNullException(nameof(businessWorkerService));
            }

            // The constructor already creates the list, so this only recreates it if the field has
            // been set back to null.
            if (_RegisteredWorkerBusinessServices == null)
            {
                _RegisteredWorkerBusinessServices = new List<IIdmBusinessBaseService>();
            }

            // Duplicates are found by exact runtime type, not by reference: registering a second,
            // different instance of a class that is already listed throws.
            if (_RegisteredWorkerBusinessServices.Exists(s => s.GetType() == businessWorkerService.GetType()))
            {
                throw new InvalidOperationException($"{nameof(MonitoringBussinessService)} '{businessWorkerService.GetType()}' already registered.");
            }
            _RegisteredWorkerBusinessServices.Add(businessWorkerService);
            _logger.LORVENIADebug($"{nameof(MonitoringBussinessService)}.{nameof(Register)} '{businessWorkerService.GetType()}' succeeded");
        }

        /// <inheritdoc/>
        public void UnregisterAll()
        {
            // This does not stop the loop; its next pass simply finds zero services.
            _RegisteredWorkerBusinessServices.Clear();
            _logger.LORVENIADebug($"{nameof(MonitoringBussinessService)}.{nameof(UnregisterAll)}");
        }

        #endregion

        #region private

        /// <summary>
        /// <see cref="_logger"/>
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// WorkerMethode der Task
        /// </summary>
        /// <param name="objToken">CancellationTokenSource</param>
        private void WorkerMethod(object objToken)
        {
            // The token reaches this method boxed as object and is unboxed here.
            CancellationToken ct = (CancellationToken)objToken;

            _logger.LORVENIADebug($"{nameof(MonitoringBussinessService)}.{nameof(WorkerMethod)} start ...");

            while (!ct.IsCancellationRequested)
            {
                _logger.LORVENIATraceFormat($"{nameof(MonitoringBussinessService)}.{nameof(WorkerMethod)} with {_RegisteredWorkerBusinessServices.Count} registered services");

                try
                {
                    // If the list is changed while this foreach runs, the enumerator throws; the
                    // catch below logs it and the loop goes on to the wait.
                    foreach (var businessWorkerService in _RegisteredWorkerBusinessServices)
                    {
                        Execute(businessWorkerService);

                        // Checked after each service so that Stop does not have to wait for a
                        // whole pass over the list.
                        if (ct.IsCancellationRequested)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal($"{nameof(MonitoringBussinessService)}.{nameof(WorkerMethod)}", ex);
                }

                try
                {
                    // WaitOne returns true as soon as the token is cancelled, so Stop wakes the
                    // loop at once instead of after up to 60 seconds.
                    if (ct.WaitHandle.WaitOne(60 * 1000))
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal($"{nameof(MonitoringBussinessService)}.{nameof(WorkerMethod)}", ex);
                }
            }

            _logger.LORVENIAInfo($"{nameof(MonitoringBussinessService)}.{nameof(WorkerMethod)} stopped");
        }

        /// <summary>
        /// die Ausführung zyklisch starten und prüfen
        /// </summary>
        /// <param name="workerBusinessService"></param>
        private void Execute(IIdmBusinessBaseService workerBusinessService)
        {
            // This throw comes before the try, so it reaches the catch in WorkerMethod and ends
            // the rest of that pass.
            if (workerBusinessService == null)
            {
                throw new ArgumentNullException(nameof(workerBusinessService));
            }

            try
            {
                // A service whose GetWorker returns null is only warned about and is then skipped.
                Task? taskWorker = workerBusinessService.GetWorker();
                if (taskWorker == null)
                {
                    _logger.LORVENIAWarn($"{nameof(MonitoringBussinessService)}.{nameof(WorkerMethod)} {nameof(IIdmBusinessBaseService)} '{workerBusinessService.GetType().Name}' {nameof(IIdmBusinessBaseService.GetWorker)} is null");
                    return;
                }

                // A running, completed or cancelled worker task is only traced; only a faulted one
                // is reported.
                if (!taskWorker.IsFaulted)
                {
                    _logger.LORVENIATraceFormat($"{nameof(MonitoringBussinessService)}.{nameof(WorkerMethod)} {nameof(IIdmBusinessBaseService)} '{workerBusinessService.GetType().Name}' IsFaulted '{taskWorker.IsFaulted}' IsRunning '{workerBusinessService.IsRunning()}' LastRun '{workerBusinessService.LastRun}'");
                    return;
                }

                AggregateException? exc = taskWorker.Exception;
                if (exc == null)
                {
                    _logger.LORVENIAWarn($"{nameof(MonitoringBussinessService)}.{nameof(WorkerMethod)} {nameof(IIdmBusinessBaseService)} '{workerBusinessService.GetType().Name}' IsFaulted '{taskWorker.IsFaulted}' AggregateException is null");
                    return;
                }

                // The count covers only the top-level inner exceptions, while Flatten unwraps
                // nested aggregates. Example: one inner AggregateException holding two errors
                // reports 1 but logs 2. A task that stays faulted is reported again on every pass.
                _logger.LORVENIAWarn($"{nameof(MonitoringBussinessService)}.{nameof(WorkerMethod)} {nameof(IIdmBusinessBaseService)} '{workerBusinessService.GetType().Name}' has {exc.InnerExceptions?.Count} exceptions ...");
                foreach (var ex in exc.Flatten().InnerExceptions)
                {
                    _logger.LORVENIAFatal($"{nameof(MonitoringBussinessService)}.{nameof(IIdmBusinessBaseService)} '{workerBusinessService.GetType().Name}'", ex);
                }
            }
            catch (Exception ex)
            {
                // Errors are caught per service, so one failing service does not keep the others
                // from being checked.
                _logger.LORVENIAFatal($"{nameof(MonitoringBussinessService)}.{nameof(WorkerMethod)}.{nameof(Execute)} '{workerBusinessService.GetType()}'", ex);
            }
        }

        /// <summary>
        /// prüft, ob die laufende Task noch läuft
        /// </summary>
        /// <returns></returns>
        private bool IsRunning()
        {
            // IsCompleted is true in every final state, so this holds for any task not yet
            // finished, including one still waiting to run.
            return _MonitoringTask != null
                   && !_MonitoringTask.IsCompleted
                   && !_MonitoringTask.IsCanceled
                   && !_MonitoringTask.IsFaulted;
        }

        /// <summary>
        /// wartet auf den Start der laufende Task bzw. Fehler bei der Ausführung
        /// </summary>
        private void WaitForTaskWorkerStartedOrThrow()
        {
            _logger.LORVENIATraceFormat($"{nameof(MonitoringBussinessService)}.{nameof(Start)} Warte auf Task-Start ...'");
            // Polls up to 10 times, 500 ms apart.
            for (int ix = 0; ix < 10; ix++)
            {
                if (IsRunning())
                {
                    break;
                }

                if (_MonitoringTask!.IsFaulted)
                {
                    // The task's AggregateException becomes the inner exception, so the caller of
                    // Start sees the cause.
                    throw new InvalidOperationException($"{nameof(MonitoringBussinessService)} konnte nicht gestartet werden.", _MonitoringTask.Exception);
                }

                Thread.Sleep(500);
            }

            // Reached after about 5 seconds if the task is neither running nor faulted, for
            // example when it has already run to completion.
            if (!IsRunning())
            {
                throw new TimeoutException($"{nameof(MonitoringBussinessService)} hat den Worker nicht gestartet.");
            }

            _logger.LORVENIAInfo($"{nameof(MonitoringBussinessService)}.{nameof(Start)} Task started.");
        }

        #endregion
    }
}
