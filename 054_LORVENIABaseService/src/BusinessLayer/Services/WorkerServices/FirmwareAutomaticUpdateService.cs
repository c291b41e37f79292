/*
 * Runs a background loop that tries once a day, at a device-specific random moment inside a
 * configured time window, to find a newer firmware on the configured feed, download it with
 * retries, install it and reboot the device. Start launches ExecuteAsync on a thread-pool task
 * with a fresh cancellation source, and Stop cancels that task and waits for it. Each pass reloads
 * the settings and recomputes the next execution time when the date or the settings change. An
 * in-memory flag and the persisted last-execution state keep a day's attempt from being repeated,
 * even after a restart. Passes are one minute apart.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;

using RENBETIX.Core.BusinessLayer;
using RENBETIX.Extensions.LORVENIA.Abstracts.Enums;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;
using log4net;
using log4net.Core;
using System.Reflection;
using LORVENIA.Base.Service.Resources;

namespace LORVENIA.Base.Service.BusinessLayer.Services.WorkerServices
{
    /// <summary>
    /// Worker service for <see cref="IFirmwareService"/>
    /// </summary>
    public class FirmwareAutomaticUpdateService : IFirmwareAutomaticUpdateService
    {
        #region private members
        /// <summary>
        /// Shared by all instances; the logger is looked up by the entry assembly and the service
        /// logger name.
        /// </summary>
        private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Non-null while a loop has been started and not yet stopped; Start refuses to run again
        /// until Stop clears it.
        /// </summary>
        private Task                                                _Task;
        private CancellationTokenSource                             _TaskCTS;
        private readonly IFirmwareUpdateSettingGetHandler           _FirmwareUpdateSettingGetHandler;
        private readonly IFirmwareUpdateStateGetHandler             _FirmwareUpdateStateGetHandler;
        private readonly IFirmwareUpdateStateUpdateHandler          _FirmwareUpdateStateUpdateHandler;

        private readonly IDeviceIdentityService                     _DeviceIdentityService;
        private readonly IFirmwareService                           _FirmwareService;
        private readonly IRebootService                             _RebootService;

        /// <summary>
        /// Device identity token read once when the loop starts; it goes into the random seed so
        /// each device picks its own time within the window.
        /// </summary>
        private string _UnqiueDeviceIdentityToken;
        /// <summary>
        /// The four setting fields below are a cached copy of the persisted settings;
        /// CheckAndCalculateNextExecutionTime compares fresh values against them to decide whether
        /// the next execution time must be recomputed.
        /// </summary>
        private bool                                                _IsEnabledAutomaticUpdate;
        private TimeSpan                                            _StartTime;
        private TimeSpan                                            _EndTime;
        private FirmwareFeedEnum                                    _FirmwareFeed;
        /// <summary>
        /// Moment from which today's attempt may run; DateTimeOffset.MaxValue when automatic
        /// updates are disabled, so the time check never passes.
        /// </summary>
        private DateTimeOffset                                      _NextExecutionTime;

        /// <summary>
        /// Set after any attempt, successful or not, and cleared when the local date changes, so a
        /// failed attempt is not repeated the same day.
        /// </summary>
        private bool                                                _HasExecutedToday;

        /// <summary>
        /// Static, so it is shared by every instance of this class in the process; while set, a
        /// loop pass skips all work and only waits for the next minute.
        /// </summary>
        private static bool                                         _IsInProgress;

        /// <summary>
        /// Three download attempts in total, with a five-minute pause between attempts and none
        /// after the last one.
        /// </summary>
        private readonly int                                        _DownloadRetryCount = 3;
        private readonly TimeSpan                                   _DownloadRetryDelay = TimeSpan.FromMinutes(5);

        #endregion private members

        #region ctor
        /// <summary>
        /// Every dependency is required; a null argument throws ArgumentNullException before any
        /// field is used.
        /// </summary>
        public FirmwareAutomaticUpdateService(IFirmwareUpdateSettingGetHandler  firmwareUpdateSettingGetHandler,
                                              IFirmwareUpdateStateGetHandler    firmwareUpdateStateGetHandler,
                                              IFirmwareUpdateStateUpdateHandler firmwareUpdateStateUpdateHandler,

                                              IDeviceIdentityService            deviceIdentityService,
                                              IFirmwareService                  firmwareService,
                                              IRebootService                    rebootService)
        {
            _FirmwareUpdateSettingGetHandler   = firmwareUpdateSettingGetHandler   ?? throw new ArgumentNullException(nameof(firmwareUpdateSettingGetHandler));
            _FirmwareUpdateStateGetHandler     = firmwareUpdateStateGetHandler     ?? throw new ArgumentNullException(nameof(firmwareUpdateStateGetHandler));
            _FirmwareUpdateStateUpdateHandler  = firmwareUpdateStateUpdateHandler  ?? throw new ArgumentNullException(nameof(firmwareUpdateStateUpdateHandler));

            _DeviceIdentityService           = deviceIdentityService               ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            _FirmwareService                 = firmwareService                     ?? throw new ArgumentNullException(nameof(firmwareService));
            _RebootService                   = rebootService                       ?? throw new ArgumentNullException(nameof(rebootService));
        }
        #endregion ctor

        #region methods
        /// <summary>
        /// Start the firmware automatic update task.
        /// </summary>
        public void Start()
        {
            this.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(FirmwareAutomaticUpdateService), nameof(Start));
            try
            {
                // A second Start without an intervening Stop throws, because only one loop task is
                // tracked.
                if (_Task != null)
                {
                    throw new InvalidOperationException("FirmwareAutomaticUpdateService Task is already running");
                }
                this.LORVENIADebug(_Logger, "FirmwareAutomaticUpdateService.Start ...");
                // A new source is created on each Start because Stop disposes the previous one.
                _TaskCTS = new CancellationTokenSource();
                // local copy of cancellation token for the task
                var cToken = _TaskCTS.Token;
                // Passing the token to Task.Run as well means the task never begins if
                // cancellation comes before it is scheduled.
                _Task = Task.Run(() => ExecuteAsync(cToken), cToken);
            }
            finally
            {
                this.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(FirmwareAutomaticUpdateService), nameof(Start));
            }
        }

        /// <summary>
        /// Stop the firmware automatic update task.
        /// </summary>
        public void Stop()
        {
            this.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(FirmwareAutomaticUpdateService), nameof(Stop));
            try
            {
                try
                {
                    // Cancel on an already disposed source throws ObjectDisposedException, which
                    // is swallowed so Stop can still go on to clean up.
                    _TaskCTS?.Cancel();
                }
                catch (ObjectDisposedException)
                { 
                }

                if (_Task != null)
                {
                    try
                    {
                        // Waiting only makes sense for a task that has actually started and not
                        // finished; a task still Created or WaitingToRun is not waited on.
                        if (!_Task.IsCompleted  &&
                            _Task.Status != TaskStatus.Created  &&
                            _Task.Status != TaskStatus.WaitingToRun)
                        {
                            this.LORVENIAInfo(_Logger, $"{nameof(FirmwareAutomaticUpdateService)}.{nameof(Stop)} Task wait for canceled");
                            // Waits at most 30 seconds; if the loop is still busy (for example
                            // polling an install), Stop continues without it and disposes anyway.
                            _Task.Wait(TimeSpan.FromSeconds(30));
                        }
                    }
                    catch (AggregateException ae)
                    {
                        // A loop ended by cancellation faults Wait with an AggregateException
                        // holding an OperationCanceledException, which counts as a normal stop;
                        // any other inner exception is rethrown by Handle.
                        ae.Handle((e) => e is OperationCanceledException);
                        // Returning here still runs the outer finally, so the fields are reset and
                        // Start can be called again.
                        return;
                    }
                    catch (Exception ex)
                    {
                        this.LORVENIAFatal(_Logger, $"{nameof(FirmwareAutomaticUpdateService)}.{nameof(Stop)} Task", ex);
                        return;
                    }
                }
            }
            finally
            {
                try
                {
                    _TaskCTS?.Dispose();
                }
                catch { }
                try
                {
                    // Disposing a task that has not completed throws; the empty catch absorbs that
                    // so the references are still cleared.
                    _Task?.Dispose();
                }
                catch { }
                // Clearing both fields is what lets a later Start pass its running check.
                _TaskCTS = null;
                _Task = null;

                this.LORVENIAInfo(_Logger, $"{nameof(FirmwareAutomaticUpdateService)}.{nameof(Stop)} Task stopped.");
                this.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(FirmwareAutomaticUpdateService), nameof(Stop));
            }
        }

        private async Task ExecuteAsync(CancellationToken cancellationToken)
        {
            this.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteAsync));
            try
            {
                // Read once per loop run; the token feeds the seed in GetRandomExecutionTime.
                var deviceIdentity       = _DeviceIdentityService.GetDeviceIdentity();
                _UnqiueDeviceIdentityToken = deviceIdentity.IdentityToken;

                // Deliberately a past date so the first pass always sees a date change and loads
                // the settings and next execution time.
                DateTimeOffset today = new DateTime(2000, 01, 01).Date;

                this.LORVENIAInfo(_Logger, "{0} started", nameof(FirmwareAutomaticUpdateService));
                while (!cancellationToken.IsCancellationRequested)
                {
                    try
                    {
                        // Every continue below still passes through the finally blocks, so each
                        // skipped pass also waits one minute and, past this check, rechecks the
                        // settings.
                        if (_IsInProgress)
                        {
                            this.LORVENIATraceFormat(_Logger, "{0}.{1} already InProgress", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteAsync));
                            continue;
                        }

                        _IsInProgress = true;
                        try
                        {
                            DateTimeOffset now = DateTimeOffset.Now;
                            // Runs on the first pass and at each local midnight: resets the
                            // in-memory flag and draws a new random time for the new day.
                            if (now.Date != today)
                            {
                                today = now.Date;
                                _HasExecutedToday = false;
                                InitAndCalculateNextExecutionTime(today);
                            }

                            if (_HasExecutedToday)
                            {
                                this.LORVENIATraceFormat(_Logger, "{0}.{1} inmemory: already executed today. _NextExecutionTime '{2}'", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteAsync), _NextExecutionTime.ToString());
                                continue;
                            }

                            // The time computed at startup can already be past; for example,
                            // started at 15:00 with a 02:00 to 04:00 window, the attempt runs on
                            // the first pass.
                            if (now < _NextExecutionTime)
                            {
                                this.LORVENIADebug(_Logger, "{0}.{1} next _NextExecutionTime '{2}'", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteAsync), _NextExecutionTime.ToString());
                                continue;
                            }

                            // check if execution for today has already been done. can ocur when system restarts
                            if (GetHasExecutedTodayFromDatabase(now))
                            {
                                // Only reached once the random time has passed, so the database is
                                // queried at most once per minute during that stretch and not all
                                // day.
                                this.LORVENIADebug(_Logger, "{0}. Automatische Updateprüfung wurde heute bereits durchgeführt. _NextExecutionTime '{1}'", nameof(FirmwareAutomaticUpdateService), _NextExecutionTime.ToString());
                                continue;
                            }

                            // True only when a new firmware was found and downloaded; a failed
                            // check or download returns false and the loop waits for the next day.
                            if (await ExecuteCheckAndDownloadFirmwareUpdateAsync(now, cancellationToken).ConfigureAwait(false))
                            {
                                // Execute firmware update
                                await ExecuteFirmwareUpdateAsync().ConfigureAwait(false);
                                // After ExecuteFirmwareUpdateAsync succeeds the device is
                                // rebooting; if it throws, the general catch below logs the error
                                // and the loop keeps running.
                                continue;
                            }
                        }
                        finally
                        {
                            // Cleared before the settings recheck so the flag is never left set,
                            // even when the recheck or the attempt throws.
                            _IsInProgress = false;
                            // to run before every break
                            CheckAndCalculateNextExecutionTime(today);
                        }
                    }
                    catch (OperationCanceledException ex)
                    {
                        // Cancellation from inside the pass, such as a download retry delay, ends
                        // the loop; the delay in the finally below then throws as well, which ends
                        // the task in the canceled state.
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is logged and the loop keeps going, so one bad pass
                        // does not stop the daily schedule.
                        this.LORVENIAError(_Logger, "FirmwareAutomaticUpdateService.ExecuteAsync", ex);
                        continue;
                    }
                    finally
                    {
                        // Runs after every pass, including ones left by continue; cancelling the
                        // token makes this delay throw and ends the loop.
                        await Task.Delay(TimeSpan.FromMinutes(1), cancellationToken).ConfigureAwait(false);
                    }
                }
            }
            finally
            {
                this.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteAsync));
            }
        }

        /// <summary>
        /// Called on each new day: always overwrites the cached settings and draws the day's
        /// execution time, whereas CheckAndCalculateNextExecutionTime recomputes only on a change.
        /// </summary>
        private void InitAndCalculateNextExecutionTime(DateTimeOffset today)
        {
            this.LORVENIATraceFormat(_Logger, "Enter {0}.{1} Today '{2}' ...", nameof(FirmwareAutomaticUpdateService), nameof(InitAndCalculateNextExecutionTime), today);
            try
            {
                var     firmwareSettingsResult = GetFirmwareUpdateSettings();

                _IsEnabledAutomaticUpdate       = firmwareSettingsResult.isEnabled;
                _StartTime                      = firmwareSettingsResult.startTime;
                _EndTime                        = firmwareSettingsResult.endTime;
                _FirmwareFeed                   = firmwareSettingsResult.feed;
                try
                {
                    // Failure here is logged only, leaving _NextExecutionTime as it was before.
                    CalculateAndUpdateNextExecutionTime(today);

                    this.LORVENIADebug(_Logger, "{0}.{1} IsEnabled '{2}' NextExecution '{3}' StartTime '{4}' EndTime {5}", nameof(FirmwareAutomaticUpdateService), nameof(InitAndCalculateNextExecutionTime), _IsEnabledAutomaticUpdate.ToString(), _NextExecutionTime.ToString(), _StartTime.ToString(), _EndTime.ToString());
                }
                catch (Exception ex)
                {
                    this.LORVENIAFatal(_Logger, $"{nameof(FirmwareAutomaticUpdateService)}.{nameof(InitAndCalculateNextExecutionTime)}", ex);
                }

            }
            finally
            {
                this.LORVENIATraceFormat(_Logger, "Leave {0}.{1} Today '{2}'", nameof(FirmwareAutomaticUpdateService), nameof(InitAndCalculateNextExecutionTime), today);
            }
        }

        /// <summary>
        /// Runs after each pass that got past the in-progress check, so a settings change takes
        /// effect within about a minute; with unchanged settings the day's random time is kept.
        /// </summary>
        private void CheckAndCalculateNextExecutionTime(DateTimeOffset today)
        {
            this.LORVENIATraceFormat(_Logger, "Enter {0}.{1} Today '{2}' ...", nameof(FirmwareAutomaticUpdateService), nameof(CheckAndCalculateNextExecutionTime), today);
            try
            {
                var     otherSettings = GetFirmwareUpdateSettings();

                bool        isEnabledAutomaticUpdate = otherSettings.isEnabled;
                TimeSpan    startTime                = otherSettings.startTime;
                TimeSpan    endTime                  = otherSettings.endTime;
                FirmwareFeedEnum firmwareFeed        = otherSettings.feed;

                // The feed does not affect the computed time, but a change still triggers a
                // recalculation, which gives the same time for the same day and window.
                if (_IsEnabledAutomaticUpdate != isEnabledAutomaticUpdate ||
                    _StartTime != startTime ||
                    _EndTime != endTime ||
                    _FirmwareFeed != firmwareFeed)
                {
                    _IsEnabledAutomaticUpdate = isEnabledAutomaticUpdate;
                    _StartTime                = startTime;
                    _EndTime                  = endTime;
                    _FirmwareFeed             = firmwareFeed;
                    // Uses the same today as the loop, so a changed window yields a new time on
                    // the current day, which may already be past and then runs at once.
                    CalculateAndUpdateNextExecutionTime(today);
                    this.LORVENIADebug(_Logger, "{0}.{1} nextExecutionTime updated", nameof(FirmwareAutomaticUpdateService), nameof(CheckAndCalculateNextExecutionTime));
                }
                this.LORVENIADebug(_Logger, "{0}.{1} IsEnabled '{2}' NextExecution '{3}' StartTime '{4}' EndTime {5}", nameof(FirmwareAutomaticUpdateService), nameof(CheckAndCalculateNextExecutionTime), _IsEnabledAutomaticUpdate.ToString(), _NextExecutionTime.ToString(), _StartTime.ToString(), _EndTime.ToString());
            }
            catch (Exception ex)
            {
                this.LORVENIAFatal(_Logger, $"{nameof(FirmwareAutomaticUpdateService)}.{nameof(CheckAndCalculateNextExecutionTime)}", ex);
            }
            finally
            {
                this.LORVENIATraceFormat(_Logger, "Leave {0}.{1} Today '{2}'", nameof(FirmwareAutomaticUpdateService), nameof(CheckAndCalculateNextExecutionTime), today);
            }
        }

        private void CalculateAndUpdateNextExecutionTime(DateTimeOffset today)
        {
            // Disabled, as with fallback settings, means no attempt today; a later settings change
            // is picked up by the check after each pass.
            if (_IsEnabledAutomaticUpdate)
            {
                // get next run time.
                _NextExecutionTime = GetRandomExecutionTime(today);
            }
            else
            {
                // no need to check so ofter
                _NextExecutionTime = DateTimeOffset.MaxValue;
            }
            this.LORVENIAInfo(_Logger, "{0} NextExecutionTime '{1}'", nameof(FirmwareAutomaticUpdateService), _NextExecutionTime.ToString());
        }

        /// <summary>
        /// Every failure path, whether a missing model, an unparsable time or an exception, returns
        /// the fallback settings, which disable automatic updates.
        /// </summary>
        private (bool isEnabled, TimeSpan startTime, TimeSpan endTime, FirmwareFeedEnum feed) GetFirmwareUpdateSettings()
        {
            try
            {
                var firmwareUpdateSettingModel = _FirmwareUpdateSettingGetHandler.Get();

                if(firmwareUpdateSettingModel is null)
                {
                    this.LORVENIAWarn(_Logger, "{0}.{1} firmwareUpdateSettingModel null. no automatic updates", nameof(FirmwareAutomaticUpdateService), nameof(GetFirmwareUpdateSettings));
                    return GetFallbackSettings();
                }

                // Start and end are strings parsed with TimeSpan.TryParse, so "22:00" becomes 22
                // hours; one invalid value disables updates for the whole call.
                if (!TimeSpan.TryParse(firmwareUpdateSettingModel.StartTimeAutoUpdate, out var startTime))
                {
                    this.LORVENIAWarn(_Logger, "{0}.{1} firmwareUpdateSettingModel.StartTimeAutoUpdate invalid. no automatic updates", nameof(FirmwareAutomaticUpdateService), nameof(GetFirmwareUpdateSettings));
                    return GetFallbackSettings();
                }

                if (!TimeSpan.TryParse(firmwareUpdateSettingModel.EndTimeAutoUpdate, out var endTime))
                {
                    this.LORVENIAWarn(_Logger, "{0}.{1} firmwareUpdateSettingModel.EndTimeAutoUpdate invalid no automatic updates", nameof(FirmwareAutomaticUpdateService), nameof(GetFirmwareUpdateSettings));
                    return GetFallbackSettings();
                }

                this.LORVENIATraceFormat(_Logger, "{0}.{1} auto firmware update IsEnabled '{2}' Start '{3}' End {4} Feed {5}", nameof(FirmwareAutomaticUpdateService), nameof(GetFirmwareUpdateSettings), 
                    firmwareUpdateSettingModel.IsEnabledAutoUpdate.ToString(), 
                    firmwareUpdateSettingModel.StartTimeAutoUpdate, 
                    firmwareUpdateSettingModel.EndTimeAutoUpdate,
                    firmwareUpdateSettingModel.FeedNameAutoUpdate.ToString());

                return (firmwareUpdateSettingModel.IsEnabledAutoUpdate, startTime, endTime, firmwareUpdateSettingModel.FeedNameAutoUpdate);
            }
            catch (Exception  ex)
            {
                // Logged and then falls through to the fallback below.
                this.LORVENIAFatal(_Logger, $"{nameof(FirmwareAutomaticUpdateService)}.{nameof(GetFirmwareUpdateSettings)}", ex);
            }

            return GetFallbackSettings();
        }

        /// <summary>
        /// Disabled, with a zero window and the Stable feed.
        /// </summary>
        private (bool isEnabled, TimeSpan startTime, TimeSpan endTime, FirmwareFeedEnum feed) GetFallbackSettings() => (false, TimeSpan.Zero, TimeSpan.Zero, FirmwareFeedEnum.Stable);

        /// <summary>
        /// Return a randomized execution time between the configured StartTime and EndTime.
        /// The random seed includes today's date so the device-specific time changes every day.
        /// </summary>
        private DateTimeOffset GetRandomExecutionTime(DateTimeOffset today)
        {
            // today is a local midnight, so adding the start offset gives that day's window start;
            // for example, start 22:00 gives 22:00 today.
            DateTimeOffset startTime = today + _StartTime;
            // Example: start 22:00 and end 02:00 give minus 20 hours, which the correction below
            // turns into 4 hours.
            TimeSpan timeWindow      = _EndTime - _StartTime;
            // A window that ends before it starts runs over midnight.
            if (timeWindow < TimeSpan.Zero)
            {
                timeWindow += TimeSpan.FromDays(1);
            }

            // The same date, token and window always give the same seed, so recomputing during one
            // day in this process lands on the same second.
            string seedValue = $"{today:yyyyMMdd}_{_UnqiueDeviceIdentityToken}_{_StartTime}_{_EndTime}";
            // The seed string's hash seeds Random, and Random.Next(0, n) returns a second from 0
            // to n-1; with a 4-hour window, n is 14400. A zero window (start equal to end) gives
            // Next(0, 0), which returns 0, so the time is the start itself.
            int seed         = seedValue.GetHashCode();

            // pick a random second within the window using the date-seeded PRNG
            int randomizedSeconds = new Random(seed).Next(0, (int)timeWindow.TotalSeconds);

            // Example: 22:00 plus 10800 seconds is 01:00 on the next day, which the check below
            // moves back to 01:00 today.
            DateTimeOffset executionTime = startTime + TimeSpan.FromSeconds(randomizedSeconds);
            // A time past midnight maps to the early part of the window on the same day.
            if (executionTime >= today.AddDays(1))
            {
                // The result therefore always falls within today's local date.
                executionTime = executionTime.AddDays(-1);
            }
            return executionTime;
        }

        /// <summary>
        /// Check if firmware automatic check has already been executed ine the database for this day.
        /// </summary>        
        private bool GetHasExecutedTodayFromDatabase(DateTimeOffset now)
        {
            // Only the date of the last execution counts; a stored attempt that failed still marks
            // the day as done.
            var lastFirmwareAutoUpdateExecution = _FirmwareUpdateStateGetHandler.Get();

            if (lastFirmwareAutoUpdateExecution == null ||
                lastFirmwareAutoUpdateExecution.LastExecute == null)
            {
                this.LORVENIATraceFormat(_Logger, "{0}.{1} lastExecute not found in database", nameof(FirmwareAutomaticUpdateService), nameof(GetHasExecutedTodayFromDatabase));
                return false;
            }

            // A missing state or missing LastExecute means no attempt is recorded, so the attempt
            // proceeds.
            if (lastFirmwareAutoUpdateExecution.LastExecute.Date == now.Date)
            {
                this.LORVENIATraceFormat(_Logger, "{0}.{1} already executed today. lastExecute in database '{2}' Now '{3}'", nameof(FirmwareAutomaticUpdateService), nameof(GetHasExecutedTodayFromDatabase), lastFirmwareAutoUpdateExecution.LastExecute, now.Date.ToString());
                return true;
            }
            this.LORVENIATraceFormat(_Logger, "{0}.{1} not executed today. lastExecute in database '{2}' Now '{3}'", nameof(FirmwareAutomaticUpdateService), nameof(GetHasExecutedTodayFromDatabase), lastFirmwareAutoUpdateExecution.LastExecute, now.Date.ToString());
            return false;
        }

        /// <summary>
        /// Check and download new firmware.
        /// </summary>
        /// <param name="now"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        private async Task<bool> ExecuteCheckAndDownloadFirmwareUpdateAsync(DateTimeOffset now, CancellationToken cancellationToken)
        {
            // Returns true only when a newer version was found and downloaded; every other outcome
            // returns false.
            this.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteCheckAndDownloadFirmwareUpdateAsync), now);
            try
            {
                // succeeded becomes true both for "no newer version" and for a completed download;
                // a failed check or download leaves it false, and it goes into the persisted
                // state.
                bool succeeded = false;
                bool newFirmwareDownloaded = false;
                try
                {
                    // --- step 1: check for updates server
                    var firmwareCheckUpdateModel = _FirmwareService.CheckForUpdate(_FirmwareFeed);
                    // A check that throws also leaves this method; the finally below still records
                    // the attempt before the exception reaches the loop.
                    if (!firmwareCheckUpdateModel.IsSucceeded)
                    {
                        this.LORVENIAError(_Logger, "{0} Prüfen auf neue Firmwareversion auf dem Server fehlgeschlagen", null, nameof(FirmwareAutomaticUpdateService));
                        return newFirmwareDownloaded;
                    }

                    if (!firmwareCheckUpdateModel.NewVersionFound)
                    {
                        // no new version
                        succeeded = true;
                        this.LORVENIAInfo(_Logger, "{0}. Keine neuere Firmwareversion auf dem Server vorhanden", nameof(FirmwareAutomaticUpdateService));
                        return newFirmwareDownloaded;
                    }

                    // --- step 2: download newer version
                    this.LORVENIAInfo(_Logger, "{0}. Firmwareversion '{1}' auf dem Server gefunden. Download wird gestartet.", nameof(FirmwareAutomaticUpdateService), firmwareCheckUpdateModel.VersionServer);
                    // simple retry
                    if (await DownloadFirmwareWithRetryAsync(cancellationToken).ConfigureAwait(false))
                    {
                        // succeeded
                        succeeded = true;
                        // This is the only path that returns true and leads the loop into the
                        // install and reboot.
                        newFirmwareDownloaded = true;
                        this.LORVENIAInfo (_Logger, "{0}. Firmwareversion '{1}' wurde heruntergeladen.", nameof(FirmwareAutomaticUpdateService), firmwareCheckUpdateModel.VersionServer);
                    }
                    else
                    {
                        this.LORVENIAError(_Logger, "{0}. Fehler beim herunterladen von Firmwareversion '{1}'.", null, nameof(FirmwareAutomaticUpdateService), firmwareCheckUpdateModel.VersionServer);
                    }

                    return newFirmwareDownloaded;
                }
                finally
                {
                    // Runs on every exit, including returns and exceptions, so each attempt marks
                    // the day as done in memory and writes the execution time and result to the
                    // database.
                    _HasExecutedToday = true;
                    var firmwareUpdateStateModel = new FirmwareUpdateStateModel()
                    {
                        LastExecute = now,
                        Success     = succeeded,
                    };
                    // This persisted record is what GetHasExecutedTodayFromDatabase reads after a
                    // restart to skip a second attempt on the same day.
                    _FirmwareUpdateStateUpdateHandler.Update(firmwareUpdateStateModel);
                    this.LORVENIADebug(_Logger, "{0}.{1} ExecuteTime '{2}' Succeeded '{3}' new firmware exists '{4}'", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteCheckAndDownloadFirmwareUpdateAsync), now.ToString(), succeeded.ToString(), newFirmwareDownloaded.ToString());            
                }
            }
            finally
            {
                this.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteCheckAndDownloadFirmwareUpdateAsync), now);
            }
        }

        private async Task<bool> DownloadFirmwareWithRetryAsync(CancellationToken cancellationToken)
        {
            int retry = 1;
            while (retry <= _DownloadRetryCount)
            {
                try
                {
                    // kann bis zu 5 min dauern
                    this.LORVENIADebug(_Logger, "{0}.{1} attempt '{2}' of '{3}'", nameof(FirmwareAutomaticUpdateService), nameof(DownloadFirmwareWithRetryAsync), retry.ToString(), _DownloadRetryCount.ToString());
                    // Success is reaching the next line without an exception; any exception counts
                    // as a failed attempt. Example: failures on attempts 1 and 2 and success on
                    // attempt 3 return true after two five-minute pauses.
                    await _FirmwareService.DownloadLatestFirmwareAsync(_FirmwareFeed).ConfigureAwait(false);
                    this.LORVENIADebug(_Logger, "{0}.{1} attempt '{2}' of '{3}' succeeded", nameof(FirmwareAutomaticUpdateService), nameof(DownloadFirmwareWithRetryAsync), retry.ToString(), _DownloadRetryCount.ToString());
                    return true;
                }
                catch (Exception ex)
                {
                    this.LORVENIAError(_Logger, "{0}.{1} attempt '{2}' of '{3}' failed. RetryDelay '{4}'", ex, nameof(FirmwareAutomaticUpdateService), nameof(DownloadFirmwareWithRetryAsync), retry.ToString(), _DownloadRetryCount.ToString(), _DownloadRetryDelay.ToString());
                    // No pause after the last attempt; cancellation during a pause throws out of
                    // this method and up to the loop.
                    if (retry < _DownloadRetryCount)
                    {
                        await Task.Delay(_DownloadRetryDelay, cancellationToken).ConfigureAwait(false);
                    }
                }
                retry++;
            }
            // Reached only when all attempts threw.
            return false;
        }

        /// <summary>
        /// Starts processing the downloaded files, polls the result every five seconds until it
        /// reports completion, and reboots only when it succeeded.
        /// </summary>
        private async Task ExecuteFirmwareUpdateAsync()
        {
            this.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteFirmwareUpdateAsync));
            try
            {
                // The processing runs on in the firmware service; GetRunUploadResult is polled for
                // its result.
                _FirmwareService.ProcessUploadFiles();
                FirmwareUpdateResultModel? firmwareUpdateResult = null;
                do
                {
                    // The wait comes before the first poll, so the first result is read five
                    // seconds after processing starts.
                    await Task.Delay(TimeSpan.FromSeconds(5)).ConfigureAwait(false);
                    firmwareUpdateResult = _FirmwareService.GetRunUploadResult();
                    this.LORVENIATraceFormat(_Logger, "{0}.{1} wait for completing process firmwareupdate files. IsCompleted '{2}', IsSucceeded '{3}' Message '{4}'", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteFirmwareUpdateAsync), firmwareUpdateResult?.IsCompleted, firmwareUpdateResult?.IsSucceeded, firmwareUpdateResult?.Message);
                }
                while (firmwareUpdateResult is null || !firmwareUpdateResult.IsCompleted);
                // The loop only ends with a non-null, completed result; it has no time limit and
                // takes no cancellation token, so Stop cannot end it.
                this.LORVENIADebug(_Logger, "{0}.{1} process firmwareupdate files completed. IsSucceeded '{2}' Message '{3}'", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteFirmwareUpdateAsync), firmwareUpdateResult.IsSucceeded.ToString(), firmwareUpdateResult.Message);
                // A failed install is turned into an exception so the catch below runs Cleanup and
                // the loop logs the error.
                if (!firmwareUpdateResult.IsSucceeded)
                {
                    throw new BusinessLayerException(ModelTextBaseService.FirmwareAutomaticUpdateService_ExecuteFirmwareUpdateAsync_Error + ": '" + firmwareUpdateResult?.Message + "'");
                }
                this.LORVENIAInfo(_Logger, "{0} neue Firmwareversion bereit zur Installation. Geräteneustart wird ausgeführt ...", nameof(FirmwareAutomaticUpdateService));
                // Reached only after a successful install.
                _RebootService.Reboot(nameof(FirmwareAutomaticUpdateService));
            }
            catch
            {
                // Runs for any failure, including an exception from Reboot, before the exception
                // is rethrown to the loop; since the day is already marked as done, no new attempt
                // runs until the next day.
                _FirmwareService.Cleanup();

                throw;
            }
            finally
            {
                this.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(FirmwareAutomaticUpdateService), nameof(ExecuteFirmwareUpdateAsync));
            }
        }
        #endregion methods
    }
}
