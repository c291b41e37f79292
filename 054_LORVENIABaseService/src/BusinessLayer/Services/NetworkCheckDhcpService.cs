/*
 * Watches the main network interface after start-up and, if DHCP is on but no IP address has
 * arrived after 30 seconds while the link is up, switches the interface to a fallback address and
 * restarts networking. A background loop calls Execute every 5 seconds. Execute ends the loop by
 * cancelling the service's own token once DHCP is found off, an address is present, or the
 * fallback has been tried. Only a link that is not up, or a thrown error, keeps it polling. The
 * task and token source are static and so shared by all instances, while the start time belongs to
 * each instance.
 */
#nullable enable
using log4net;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using System;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <inheritdoc cref="INetworkCheckDhcpService"/>
    public class NetworkCheckDhcpService 
        : INetworkCheckDhcpService
    {
        private readonly INetworkService _NetworkService;
        /// <summary>
        /// Grace period measured from Start before Execute does anything.
        /// </summary>
        private readonly TimeSpan _WaitForIpAddressTimeSpan = new TimeSpan(0, 0, 30); // 30 Sekunden

        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        /// <summary>
        /// Set by Start and compared against the current time by Execute.
        /// </summary>
        private DateTimeOffset _StartTime;

        #region Fields

        /// <summary>
        /// Because this field is static, Start on any instance throws while another instance's task
        /// is still held here.
        /// </summary>
        private static Task? _WorkerTask = null;
        private static CancellationTokenSource? _CancellationTokenSource = null;

        #endregion

        #region ctor

        /// <summary>
        /// default ctor
        /// </summary>
        /// <param name="networkService"></param>
        public NetworkCheckDhcpService(INetworkService networkService)
        {
            _NetworkService = networkService ?? throw new ArgumentNullException(nameof(networkService));
        }

        #endregion

        #region private methods

        /// <summary>
        /// Prüft, ob der Worker aktuell läuft
        /// </summary>
        private bool IsRunning()
        {
            return _WorkerTask != null
                   && !_WorkerTask.IsCompleted
                   && !_WorkerTask.IsCanceled
                   && !_WorkerTask.IsFaulted;
        }

        #endregion

        #region implements

        /// <inheritdoc/>
        public void Start()
        {
            if (_WorkerTask != null)
            {
                throw new InvalidOperationException($"{nameof(NetworkCheckDhcpService)}.{nameof(Start)} Task is already running");
            }

            _logger.LORVENIADebug($"{nameof(NetworkCheckDhcpService)}.{nameof(Start)} ...");

            // Reset on every Start, so each start gets a full 30-second grace period.
            _StartTime = DateTimeOffset.Now;

            _CancellationTokenSource = new CancellationTokenSource();
            // Execute cancels this same source itself, which is how the loop ends once the check
            // has reached its result.
            _WorkerTask = Task.Run(() => WorkerMethod(_CancellationTokenSource.Token), _CancellationTokenSource.Token);
            WaitForTaskWorkerStartedOrThrow();
        }

        /// <inheritdoc/>
        public void Stop()
        {
            _logger.LORVENIAInfo($"{nameof(NetworkCheckDhcpService)}.{nameof(Stop)} Task ...");
            try
            {
                try
                {
                    // Stop may run without a Start or after the source was disposed; neither case
                    // stops it.
                    _CancellationTokenSource?.Cancel();
                }
                catch (ObjectDisposedException) 
                { 
                    // bereits disposed ist ok
                }

                if (_WorkerTask != null)
                {
                    try
                    {
                        // Warte, wenn Task läuft oder noch gestartet wird
                        if (!_WorkerTask.IsCompleted &&
                            _WorkerTask.Status != TaskStatus.Created &&
                            _WorkerTask.Status != TaskStatus.WaitingToRun)
                        {
                            _logger.LORVENIAInfo($"{nameof(NetworkCheckDhcpService)}.{nameof(Stop)} wait for canceled ...");
                            // Waits only for a task that has actually been scheduled; a task that
                            // is already complete or has not been scheduled yet is not awaited.
                            _WorkerTask!.Wait(TimeSpan.FromSeconds(30));
                        }
                    }
                    catch (AggregateException aex) 
                    {
                        // Cancellation exceptions are swallowed. Handle rethrows any other inner
                        // exception in a new AggregateException; that exception skips the sibling
                        // catch below and leaves Stop after the finally block.
                        aex.Handle(e => e is OperationCanceledException);
                    }
                    catch (Exception ex)
                    {
                        _logger.LORVENIAError($"{nameof(NetworkCheckDhcpService)}.{nameof(Stop)} Task", ex);
                    }
                }
            }
            finally
            {
                // Dispose errors are ignored, and both fields are cleared so Start can be called
                // again.
                try { _CancellationTokenSource?.Dispose(); } catch { }
                try { _WorkerTask?.Dispose(); } catch { }

                _CancellationTokenSource = null;
                _WorkerTask = null;

                _logger.LORVENIAInfo($"{nameof(NetworkCheckDhcpService)}.{nameof(Stop)} Task stopped.");
            }
        }

        /// <summary>
        /// WorkerMethode der Task
        /// </summary>
        /// <param name="objToken">CancellationTokenSource</param>
        private void WorkerMethod(object objToken)
        {
            // The token reaches this method boxed as object and is unboxed here.
            CancellationToken ct = (CancellationToken)objToken;
            _logger.LORVENIADebug($"{nameof(NetworkCheckDhcpService)}.{nameof(WorkerMethod)} start ...");

            while (!ct.IsCancellationRequested)
            {
                _logger.LORVENIATraceFormat($"{nameof(NetworkCheckDhcpService)}.{nameof(WorkerMethod)} ... ");
                try
                {
                    Execute();
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal($"{nameof(NetworkCheckDhcpService)}.{nameof(WorkerMethod)}", ex);
                }

                try
                {
                    // Returns true at once when the token is cancelled. Example: after Execute
                    // cancels its own token, the loop ends without the 5-second pause.
                    if (ct.WaitHandle.WaitOne(5 * 1000))
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal($"{nameof(NetworkCheckDhcpService)}.{nameof(WorkerMethod)}", ex);
                }
            }

            _logger.LORVENIAInfo($"{nameof(NetworkCheckDhcpService)}.{nameof(WorkerMethod)} stopped");
        }

        /// <summary>
        /// Prüft nach Ablauf der Wartezeit, ob die Hauptschnittstelle per DHCP eine IP-Adresse erhalten hat, und setzt ggf. die Fallback-IP-Adresse
        /// </summary>
        private void Execute()
        {
            try
            {
                // Wenn 30 Sekunden aus sind, und noch immer keine IP...
                if ((DateTimeOffset.Now - _StartTime).TotalSeconds > _WaitForIpAddressTimeSpan.TotalSeconds)
                {
                    var interfaceInfo = _NetworkService.GetByName(NetworkService.MainInterfaceName);
                    if (interfaceInfo == null)
                    {
                        // Caught below and logged; the token is not cancelled, so the check
                        // repeats every 5 seconds.
                        throw new BusinessLayerException($"{nameof(NetworkCheckDhcpService)}.{nameof(WorkerMethod)}.{nameof(Execute)} '{NetworkService.MainInterfaceName}' not found");
                    }

                    // Wenn Dhcp nicht aktiv
                    if (!interfaceInfo.IsDhcp)
                    {
                        _logger.LORVENIADebug($"{nameof(NetworkCheckDhcpService)}.{nameof(WorkerMethod)}.{nameof(Execute)}. Dhcp is disabled");
                        // With DHCP off no fallback applies, so the loop is ended after this pass.
                        _CancellationTokenSource!.Cancel();
                        return;
                    }

                    // Wenn IP vorhanden ist (egal ob statisch oder DHCP)
                    // => Kein Fallback nötig
                    if (!string.IsNullOrWhiteSpace(interfaceInfo.FirstIpAddress))
                    {
                        _logger.LORVENIADebug($"{nameof(NetworkCheckDhcpService)}.{nameof(WorkerMethod)}.{nameof(Execute)}. IP '{interfaceInfo.FirstIpAddress}' found");
                        _CancellationTokenSource!.Cancel();
                        return;
                    }

                    // No address and the link is not up: return without cancelling, so the check
                    // runs again in 5 seconds until the link comes up.
                    if (interfaceInfo.OperationalStatus != OperationalStatus.Up)
                    {
                        _logger.LORVENIAInfo($"NetworkCheckDhcp. {nameof(NetworkInterface)} '{interfaceInfo.InterfaceName}' OperationalState '{interfaceInfo.OperationalStatus}'");
                        return;
                    }

                    try
                    {
                        // The network is restarted only when switching to the fallback settings
                        // reports true.
                        if (_NetworkService.SetLanSettingsToFallbackIpAddress())
                        {
                            _NetworkService.Restart(null);
                        }
                    }
                    finally
                    {
                        // Cancels even if switching or restarting throws, so the fallback is tried
                        // at most once per Start.
                        _CancellationTokenSource!.Cancel();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(NetworkCheckDhcpService)}.{nameof(WorkerMethod)}.{nameof(Execute)}", ex);
            }
        }

        /// <summary>
        /// wartet auf den Start der laufende Task bzw. Fehler bei der Ausführung
        /// </summary>
        private void WaitForTaskWorkerStartedOrThrow()
        {
            _logger.LORVENIATraceFormat($"{nameof(NetworkCheckDhcpService)}.{nameof(Start)} Warte auf Task-Start ...'");
            // Polls up to 10 times, 500 ms apart, for about 5 seconds in total.
            for (int ix = 0; ix < 10; ix++)
            {
                if (IsRunning())
                {
                    break;
                }

                if (_WorkerTask!.IsFaulted)
                {
                    // The task's AggregateException becomes the inner exception of the error
                    // thrown from Start.
                    throw new InvalidOperationException($"{nameof(NetworkCheckDhcpService)} konnte nicht gestartet werden.", _WorkerTask.Exception);
                }

                Thread.Sleep(500);
            }

            // Reached when the task neither runs nor faults within the polls, for example when it
            // has already completed.
            if (!IsRunning())
            {
                throw new TimeoutException($"{nameof(NetworkCheckDhcpService)} hat den Worker nicht gestartet.");
            }

            _logger.LORVENIAInfo($"{nameof(NetworkCheckDhcpService)}.{nameof(Start)} Task started.");
        }
        #endregion
    }
}
