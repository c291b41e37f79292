/*
 * Warns that the workstation is about to lock, counts down once per second in the status line and
 * locks through Platform when the dialog closes. The countdown reaching zero, the Lock Now button
 * and a session lock reported by SystemEvents all go through LockSystem, which stops the timer and
 * hands off to CloseDialog. OnClosed then unhooks the session handler and calls SystemLock, so a
 * close by any route ends in a lock.
 */
using System;
using System.Windows.Forms;
using DaldeLix.Common;
using Microsoft.Win32;
using System.Resources;

namespace DaldeLix.UXLib.Dialogs.WinForms
{

    public class LockScreenDialog: PromptDialog
    {
        #region Members
        private readonly Timer timerCountdown;
        private int countdownSeconds;
        #endregion

        public LockScreenDialog()
            :this("", 60)
        {
        }

        /// <summary>
        /// numSecondsBeforeLock drives the countdown, and the status line shows the full count as
        /// soon as the dialog is built.
        /// </summary>
        public LockScreenDialog(string promptText, int numSecondsBeforeLock)
        {
            SecondsBeforeLock = numSecondsBeforeLock;

            PromptText = promptText;
            HeaderText = Resources.strSystemLockDialogHeader;
            PictureImage = Resources.DialogWarning;
            
            // Configure widgets
            SetNumberOfButtons(1);
            ButtonAlignment = UXButtonAlignType.Center;
            button1.Text = Resources.strSystemLockDialogButtonLockNow;
            button1.Click += OnLockNowClick;
            KeepStatusVisible = true;

            // Configure and start the countdown timer
            timerCountdown = new Timer { Interval = 1000 };
            timerCountdown.Tick += OnCountdownTimerTick;

            countdownSeconds = numSecondsBeforeLock;
            timerCountdown.Interval = 1000;
            timerCountdown.Start();

            StatusText = String.Format(Resources.strSystemLockDialogStatusMsg, countdownSeconds);

            // SystemEvents is static and keeps this handler, and with it the form, referenced
            // until OnClosed removes it.
            SystemEvents.SessionSwitch += OnSessionSwitch;
        }

        #region Properties
        public int SecondsBeforeLock { get; set; }
        #endregion


        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Stop the countdown timer (if still running)
            timerCountdown.Stop();
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            SystemEvents.SessionSwitch -= OnSessionSwitch;
            base.OnClosed(e);
            // If dialog was closed, lock the system
            Platform.Instance.SystemLock();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BringToFront();
            Activate();
            // TopMost keeps the warning above other windows while it counts down.
            TopMost = true;
        }

        #region Event Handlers
        private void OnCountdownTimerTick(object sender, EventArgs e)
        {
            // Ignores a tick that arrives after the form has been disposed.
            if (IsDisposed) return;
            // Decrements before testing. With 60, the label shows 59 down to 1 and the sixtieth
            // tick locks; a start of 0 or less locks on the first tick.
            if (--countdownSeconds > 0)
            {
                StatusText = String.Format(Resources.strSystemLockDialogStatusMsg, countdownSeconds);
            }
            else
            {
                // Countdown has reached zero; Lock the system
                LockSystem();
            }
        }

        private void OnLockNowClick(object sender, EventArgs e)
        {
            LockSystem();
        }
        #endregion

        private void LockSystem()
        {
            timerCountdown.Stop();
            StatusText = string.Empty;
            CloseDialog();
        }

        private void OnSessionSwitch(object sender, SessionSwitchEventArgs sessionSwitchEventArgs)
        {
            // Only a session lock ends the dialog; other switch reasons are ignored.
            if (sessionSwitchEventArgs.Reason == SessionSwitchReason.SessionLock)
                LockSystem();
        }
    }
}
