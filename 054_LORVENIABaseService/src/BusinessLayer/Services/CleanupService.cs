/*
 * Keeps a list of cleanup services and one background loop that calls each service's Execute and
 * then waits a minute or until stopped. Start and Stop work as a pair through the shared token
 * source and task. Register and Unregister may run while the loop is active, because each round
 * loops over a snapshot taken under the lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Runs Execute of every registered cleanup service once a minute; each decides itself whether
    /// its interval has passed.
    /// </summary>
    public class CleanupService : ICleanupService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Guarded by locking the list itself; the worker only loops over a copy.
        /// </summary>
        private readonly List<ICleanupDeviceService> _Services = new();
        private CancellationTokenSource? _Cts;
        private Task? _Task;

        public void Start()
        {
            // A finished or never-started task does not count as running, so Start may be called
            // again after Stop or after the loop has ended.
            if (IsRunning())
            {
                throw new InvalidOperationException("CleanupService already running");
            }

            _Cts = new CancellationTokenSource();
            var token = _Cts.Token;
            // The token is copied into a local, so the worker keeps it even after Stop clears the
            // field.
            _Task = Task.Run(() => Worker(token), token);
        }

        public void Stop()
        {
            _Cts?.Cancel();
            try
            {
                // Waits at most 30 seconds; if a service is still inside Execute after that, the
                // fields are cleared anyway.
                _Task?.Wait(TimeSpan.FromSeconds(30));
            }
            catch (AggregateException)
            {
                // cancelled
            }

            _Cts?.Dispose();
            _Cts = null;
            _Task = null;
        }

        public bool IsRunning() => _Task != null && !_Task.IsCompleted;

        public void Register(ICleanupDeviceService cleanupDeviceService)
        {
            if (cleanupDeviceService == null) throw new ArgumentNullException(nameof(cleanupDeviceService));

            lock (_Services)
            {
                // Registering the same instance twice keeps a single entry, so it still runs once
                // per round.
                if (!_Services.Contains(cleanupDeviceService))
                {
                    _Services.Add(cleanupDeviceService);
                }
            }
        }

        public void Unregister(ICleanupDeviceService cleanupDeviceService)
        {
            lock (_Services) _Services.Remove(cleanupDeviceService);
        }

        public void UnregisterAll()
        {
            lock (_Services) _Services.Clear();
        }

        private void Worker(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                ICleanupDeviceService[] services;
                // Working on a copy lets a service register or unregister others during Execute
                // without changing the list that is being looped over.
                lock (_Services) services = _Services.ToArray();

                foreach (var service in services)
                {
                    try
                    {
                        // A failing service is logged and the round continues with the next one;
                        // the loop itself keeps running.
                        service.Execute();
                    }
                    catch (Exception ex)
                    {
                        _logger.LORVENIAFatal("CleanupService '{0}'", ex, service.GetType().Name);
                    }
                }

                // The first round runs as soon as the loop starts; WaitOne returns true when the
                // token is cancelled, ending the loop at once rather than after the full minute.
                if (token.WaitHandle.WaitOne(TimeSpan.FromMinutes(1)))
                {
                    break;
                }
            }
        }
    }
}
