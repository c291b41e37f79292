/*
 * Counts down to a restart or shutdown, with a Restart/Shutdown button and a Delay button governed
 * by RebootSettings. A once-per-second timer shows the remaining seconds and calls Restart at
 * zero. Delay stops that timer, hides the form and starts a second timer that brings the form back
 * after NumSecondsBetweenDelays and restarts the countdown from the full NumSecondsBeforeShutdown.
 * NumDelays holds the remaining delays, with -1 meaning unlimited and no status text; a
 * NumSecondsBeforeShutdown of 0 means no countdown, so only a button click acts.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DaldeLix.Common;
using System.Resources;

namespace DaldeLix.UXLib.Dialogs.WinForms
{

    public class RebootDialog: PromptDialog
    {
        #region Members
        private readonly RebootSettings rebootSettings;
        private readonly bool bDoShutdown;

        private readonly System.Windows.Forms.Timer timerCountdown;
        private readonly System.Windows.Forms.Timer timerDelay;
        /// <summary>
        /// Seconds left; reset to NumSecondsBeforeShutdown each time the countdown starts.
        /// </summary>
        private int countdownSeconds;
        #endregion

        public RebootDialog()
            : this("", false, new RebootSettings())
        {
        }

        public RebootDialog(string promptText, bool bShutdown, RebootSettings settings)
        {
            rebootSettings = settings;
            bDoShutdown = bShutdown;

            PromptText = promptText;
            HeaderText = bShutdown ? Resources.strRebootDialogHeaderShutdown : Resources.strRebootDialogHeaderRestart;
            ButtonAlignment = UXButtonAlignType.Center;
            SetNumberOfButtons(2);
            PictureImage = Resources.DialogWarning;

            KeepStatusVisible = true;
            // With unlimited delays the countdown becomes Int32.MaxValue seconds. The new value is
            // written into rebootSettings itself.
            if (rebootSettings.NumDelays == -1)
                rebootSettings.NumSecondsBeforeShutdown = Int32.MaxValue;

            // Configure and start the countdown timer
            button1.Text = bDoShutdown 
                ? Resources.strRebootDialogButtonShutdown 
                : Resources.strRebootDialogButtonRestart;
            button1.Click += OnRestartClick;

            button2.Text = Resources.strRebootDialogButtonDelay;
            // Delay is usable only when a delay remains or delays are unlimited, and the delay
            // length is non-zero.
            button2.Enabled = rebootSettings.NumDelays != 0 && rebootSettings.NumSecondsBetweenDelays != 0;
            button2.Click += OnDelayClick;

            timerCountdown = new System.Windows.Forms.Timer { Interval = 1000 };
            timerCountdown.Tick += OnCountdownTimerTick;
            timerDelay = new System.Windows.Forms.Timer();
            timerDelay.Tick += OnDelayTimerTick;

            // A NumSecondsBeforeShutdown of 0 leaves the countdown stopped.
            Countdown(rebootSettings.NumSecondsBeforeShutdown != 0);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Stop the countdown and delay timers (if still running)
            timerCountdown.Stop();
            timerDelay.Stop();
            base.OnClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Focus goes to Delay whenever NumDelays is non-zero, which includes -1; otherwise it
            // goes to the restart button.
            if (rebootSettings.NumDelays != 0)
                button2.Focus();
            else
                button1.Focus();
            BringToFront();
            Activate();
            TopMost = true;
        }

        private void Countdown(bool bStart)
        {
            if (bStart)
            {
                // Always starts from the full time, not from where a countdown stopped before a
                // delay.
                countdownSeconds = rebootSettings.NumSecondsBeforeShutdown;
                timerCountdown.Interval = 1000;
                timerCountdown.Start();
            }
            else
            {
                timerCountdown.Stop();
            }
        }

        #region Event Handlers
        private void OnCountdownTimerTick(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            // Shows the count, then decrements. With 30 the status reads 30 down to 1 and the 31st
            // tick restarts; the status line stays empty until the first tick, a second after
            // start.
            if (countdownSeconds != 0)
            {
                if (rebootSettings.NumDelays != -1)
                {
                    StatusText = String.Format(bDoShutdown 
                        ? Resources.strRebootDialogShutdownStatusMsg 
                        : Resources.strRebootDialogRestartStatusMsg, 
                        countdownSeconds);
                }
                else
                {
                    StatusText = string.Empty;
                }
                countdownSeconds--;
            }
            else
            {
                // Countdown has reached zero; Restart the system
                Restart();
            }
        }

        private void OnDelayClick(object sender, EventArgs e)
        {
            Countdown(false);
            
            if (rebootSettings.NumDelays != 0)
            {
                // -1 is never decremented, which keeps delays unlimited. NumDelays 2 allows two
                // delays, after which EndDelay disables the button.
                if (rebootSettings.NumDelays != -1)
                    rebootSettings.NumDelays--;

                // Made invisible and its buttons inactive while the delay runs; the delay timer shows
                // it again after NumSecondsBetweenDelays seconds. The form itself stays enabled, so a
                // close asked for meanwhile is still handled.
                button1.Enabled = false;
                button2.Enabled = false;
                Opacity = 0;
                // Timer intervals must be at least 1 ms; 300 seconds gives 300000 ms.
                timerDelay.Interval = Math.Max(1, rebootSettings.NumSecondsBetweenDelays*1000);
                timerDelay.Start();
                return;
            }

            // Reached when no delays remain: EndDelay disables Delay and restarts the countdown
            // straight away.
            EndDelay();
        }

        private void OnDelayTimerTick(object sender, EventArgs e)
        {
            // Stopped first so each delay fires once.
            timerDelay.Stop();
            if (IsDisposed) return;
            Opacity = 1;
            button1.Enabled = true;
            // Both buttons come back here; EndDelay disables Delay again if that was the last
            // delay.
            button2.Enabled = true;
            EndDelay();
        }

        private void EndDelay()
        {
            if (rebootSettings.NumDelays == 0)
                button2.Enabled = false;

            // A NumSecondsBeforeShutdown of 0 keeps the countdown stopped after a delay as well.
            Countdown(rebootSettings.NumSecondsBeforeShutdown != 0);
        }

        private void OnRestartClick(object sender, EventArgs e)
        {
            Restart();
        }
        #endregion

        private void Restart()
        {
            // Buttons are disabled and the countdown stopped before the Platform call, so no
            // further click or tick starts a second restart while it runs.
            button1.Enabled = false;
            button2.Enabled = false;
            timerCountdown.Stop();
            StatusText = bDoShutdown ? Resources.strRebootDialogShutdownNow : Resources.strRebootDialogRestartNow;

            if (bDoShutdown)
                Platform.Instance.SystemShutdown();
            else
                Platform.Instance.SystemRestart();

            CloseDialog();
        }
    }
}
