/*
 * Decides once when the out-of-box phase has ended and keeps that moment as a UTC timestamp saved
 * through IPersistObject, so a later start reads it back instead of waiting again. Check does the
 * work: it runs in the constructor, on a one-minute timer and on resume from sleep, and it stamps
 * the end, then releases the two wait handles and raises the two events, each at most once. The
 * quiet period is measured from the stamp, not from each start.
 */
namespace DaldeLix.UX.WPF
{
    using System;
    using System.Globalization;
    using System.ServiceProcess;
    using System.Threading;
    using DaldeLix.Common;
    using Microsoft.Win32;

    /// <summary>
    /// Tells when the machine's out-of-box experience is over (Windows setup no longer in progress) and, with a
    /// quiet period, when that period after it has passed. The end of OOBE is kept once (with the machine hash of
    /// IPersistObject) under the product's user key; until then the state is checked every minute and on power
    /// events. The shared key (HKLM) may set "OOBEComplete" = 1 to end OOBE at once.
    /// </summary>
    internal sealed class OobeDetection : IOobeDetection
    {
        private const string EndOfOobeValueName = "EndOfOobeTimestamp";
        private static readonly TimeSpan CheckInterval = TimeSpan.FromMinutes(1);
        private readonly ILog log;
        /// <summary>
        /// Null counts as zero, so the quiet period then ends at the same check as OOBE.
        /// </summary>
        private readonly TimeSpan? quietPeriod;
        private readonly IPersistObject persistObject;
        private readonly RegistryKey userKey;
        private readonly RegistryKey sharedKey;
        private readonly ManualResetEventSlim oobeDone = new ManualResetEventSlim(false);
        private readonly ManualResetEventSlim quietDone = new ManualResetEventSlim(false);
        private readonly Timer timer;

        public OobeDetection(ILog log, TimeSpan? quietPeriod, IPersistObject persistObject, RegistryKey userKey, RegistryKey sharedKey)
        {
            this.log = log;
            this.quietPeriod = quietPeriod;
            this.persistObject = persistObject;
            this.userKey = userKey;
            this.sharedKey = sharedKey;
            // A missing value, or one whose hash does not match, loads as null, fails the parse,
            // and leaves the end to be detected again.
            var saved = persistObject?.Load(userKey, EndOfOobeValueName);
            if (DateTime.TryParse(saved, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var end))
            {
                EndOfOobeTimestamp = end;
            }

            // Runs before any handler can subscribe, so events raised here reach no handler, and
            // only the wait handles and IsOobeComplete show the result.
            Check();
            timer = new Timer(_ => Check(), null, CheckInterval, CheckInterval);
        }

        public event EventHandler OobeCompleted;

        public event EventHandler QuietPeriodCompleted;

        public DateTime? EndOfOobeTimestamp { get; private set; }

        public bool IsOobeComplete() => EndOfOobeTimestamp.HasValue;

        /// <summary>
        /// An end at 10:00 UTC with a 30-minute quiet period completes at 10:30.
        /// </summary>
        public bool IsQuietPeriodComplete() => EndOfOobeTimestamp.HasValue && DateTime.UtcNow >= EndOfOobeTimestamp.Value + (quietPeriod ?? TimeSpan.Zero);

        public void WaitForOobeComplete(CancellationToken cancellationToken) => oobeDone.Wait(cancellationToken);

        public void WaitForQuietPeriodComplete(CancellationToken cancellationToken) => quietDone.Wait(cancellationToken);

        public void PowerStatusChanged(PowerBroadcastStatus status)
        {
            if (status == PowerBroadcastStatus.ResumeSuspend || status == PowerBroadcastStatus.ResumeAutomatic)
            {
                Check();
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            oobeDone.Dispose();
            quietDone.Dispose();
        }

        private void Check()
        {
            // Serializes the constructor, timer callbacks and power events; the event handlers run
            // inside this lock.
            lock (oobeDone)
            {
                if (!EndOfOobeTimestamp.HasValue && !SetupInProgress())
                {
                    EndOfOobeTimestamp = DateTime.UtcNow;
                    persistObject?.Save(userKey, EndOfOobeValueName, EndOfOobeTimestamp.Value.ToString("o", CultureInfo.InvariantCulture));
                    log?.Info("out-of-box experience complete");
                }

                if (EndOfOobeTimestamp.HasValue && !oobeDone.IsSet)
                {
                    oobeDone.Set();
                    OobeCompleted?.Invoke(this, EventArgs.Empty);
                }

                // The end of the period is seen only at the next check, so the event may come up
                // to a minute after the period ends.
                if (IsQuietPeriodComplete() && !quietDone.IsSet)
                {
                    quietDone.Set();
                    log?.Info("quiet period after the out-of-box experience complete");
                    QuietPeriodCompleted?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private bool SetupInProgress()
        {
            if ((sharedKey?.GetValue("OOBEComplete") as int?) == 1)
            {
                return false;
            }

            // A missing key or missing values make both tests false, which counts as setup being
            // over.
            using (var setup = Registry.LocalMachine.OpenSubKey(@"SYSTEM\Setup"))
            {
                return (setup?.GetValue("OOBEInProgress") as int?) == 1 || (setup?.GetValue("SystemSetupInProgress") as int?) == 1;
            }
        }
    }
}
