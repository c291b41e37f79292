/*
 * Opens the agent's dialogs through BaseUserProcessPlugin.OnAgentRequestReceived and answers them
 * as a user would, each test on its own STA thread from WinFormsThread.Run. The answer is always
 * armed with WhenOpen before the request is sent. The request call runs the dialog on that same
 * thread, so the timer's ticks are handled by the dialog's message loop while the call waits. Each
 * test gets a new UserProcess and plug-in, and Dispose releases them in reverse order of
 * construction.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DaldeLix.Common;
using DaldeLix.UserProcess;
using DaldeLix.UserProcess.Plugins;
using DaldeLix.UXLib.Controls;
using DaldeLix.UXLib.Dialogs.WinForms;

namespace Security.Tests.Net48.UX
{
    /// <summary>
    /// The dialogs the user process shows for the agent (044's BaseUserProcessPlugin with 051's dialogs), opened
    /// through the plug-in's request handler and answered as a user would. The restart and lock answers are not
    /// given here: they would restart or lock this machine.
    /// </summary>
    [Collection("WinForms")]
    public sealed class UserProcessDialogTests : IDisposable
    {
        /// <summary>
        /// One log file serves both the Log and the UserProcess, so it is disposed last.
        /// </summary>
        private readonly LogFile logFile = new LogFile("UXTests", "UXTests");
        private readonly UserProcess userProcess;
        private readonly BaseUserProcessPlugin plugin;

        public UserProcessDialogTests()
        {
            // Fresh GUIDs for each test, so no test reuses another's agent identity.
            userProcess = new UserProcess(new AgentConfig("Torritix", Guid.NewGuid(), Guid.NewGuid()), new Log("UXTests", logFile), logFile);
            plugin = new BaseUserProcessPlugin(userProcess);
        }

        public void Dispose()
        {
            // Reverse order of construction: the plug-in goes before the process it was built on,
            // and the log file goes after both.
            plugin.Dispose();
            userProcess.Dispose();
            logFile.Dispose();
        }

        [Fact]
        public void MessageBoxShowsTheAgentsTextAndEndsWithOk()
        {
            string header = null, prompt = null;
            // Starts as a non-null marker, so Assert.Null below shows that the request call ran to
            // its end and returned null.
            object result = "not returned";
            WinFormsThread.Run(() =>
            {
                WinFormsThread.WhenOpen<MessageBoxDialog>(dialog =>
                {
                    header = dialog.HeaderText;
                    prompt = dialog.PromptText;
                    // Clicking the first button closes the box, which lets the blocked request
                    // call return.
                    dialog.Button1.PerformClick();
                });
                result = plugin.OnAgentRequestReceived((int)BaseUserProcessPlugin.UserRequest.DisplayMessageBox, "Security notice", "The device was checked.");
            }, TimeSpan.FromSeconds(60));

            Assert.Equal("Security notice", header);
            Assert.Equal("The device was checked.", prompt);
            Assert.Null(result);
        }

        [Fact]
        public void ToastClickedIsReportedWithTheRequestsTag()
        {
            // The toaster request travels as serialized XML, and its Tag is expected back
            // unchanged in the response.
            var request = XmlHelper.SerializeObject(new ToasterMsgRequest { Title = "Trusted Device", Message = "BIOS verification passed.", Tag = "bios-1" });
            object result = null;
            WinFormsThread.Run(() =>
            {
                WinFormsThread.WhenOpen<ToasterDialog>(toast =>
                {
                    // The toast's label is found by its text, because the message is the only way
                    // to pick it out among the toast's controls.
                    foreach (Control control in toast.Controls)
                    {
                        if (control is Label label && label.Text == "BIOS verification passed.")
                        {
                            InvokeClick(label);
                        }
                    }
                });
                result = plugin.OnAgentRequestReceived((int)BaseUserProcessPlugin.UserRequest.DisplayToasterMsg, request, null);
            }, TimeSpan.FromSeconds(60));

            // The plug-in answers with an XML string, which is read back as a ToasterMsgResponse.
            var response = (ToasterMsgResponse)XmlHelper.DeserializeObject(typeof(ToasterMsgResponse), (string)result, null, false);
            Assert.Equal(ToasterMsgResult.Clicked, response.Result);
            Assert.Equal("bios-1", response.Tag);
        }

        [Fact]
        public void RestartPromptCountsDownAllowsTheLastDelayAndClosesWhenTheAgentCancels()
        {
            // One delay of 1 second, then a 600-second countdown. After the single delay is used,
            // the countdown should resume near 600 and the delay button should stay disabled.
            var settings = new RebootSettings { NumDelays = 1, NumSecondsBetweenDelays = 1, NumSecondsBeforeShutdown = 600 };
            string status = null, header = null;
            bool delayEnabledAfterLastDelay = true;
            WinFormsThread.Run(() =>
            {
                WinFormsThread.WhenOpen<RebootDialog>(dialog =>
                {
                    header = dialog.HeaderText;
                    var delay = dialog.Button2;
                    delay.PerformClick();
                    // Restart is disabled while the delay runs; afterwards the countdown starts again.
                    var wait = new System.Windows.Forms.Timer { Interval = 200 };
                    // Polls until the restart button is enabled again and a status text is shown,
                    // which is taken to mean that the 1-second delay has ended.
                    wait.Tick += (s, e) =>
                    {
                        if (!dialog.Button1.Enabled || dialog.StatusText.Length == 0)
                        {
                            return;
                        }

                        wait.Dispose();
                        delayEnabledAfterLastDelay = delay.Enabled;
                        status = dialog.StatusText;
                        // Cancel is sent from a pool thread, outside the dialog's thread. The
                        // dialog then closes, RequestReboot returns, and Run can finish.
                        ThreadPool.QueueUserWorkItem(_ => plugin.OnAgentRequestReceived((int)BaseUserProcessPlugin.UserRequest.CancelReboot, null, null));
                    };
                    wait.Start();
                });
                plugin.OnAgentRequestReceived((int)BaseUserProcessPlugin.UserRequest.RequestReboot, XmlHelper.SerializeObject(settings), "Updates were installed.");
            }, TimeSpan.FromSeconds(60));

            Assert.Equal("Your computer needs to restart", header);
            Assert.False(delayEnabledAfterLastDelay);
            // Only about a second of delay plus a few 200 ms ticks have passed, so a countdown of
            // 600 should read between 590 and 600.
            var seconds = int.Parse(System.Text.RegularExpressions.Regex.Match(status, @"^Your computer will restart in (\d+) seconds\.$").Groups[1].Value);
            Assert.InRange(seconds, 590, 600);
        }

        [Fact]
        public void RestartPromptClosesWhenTheAgentCancelsDuringADelay()
        {
            // A 600-second delay, so the cancel is certain to arrive while the delay is still
            // running.
            var settings = new RebootSettings { NumDelays = 1, NumSecondsBetweenDelays = 600, NumSecondsBeforeShutdown = 600 };
            var watch = System.Diagnostics.Stopwatch.StartNew();
            WinFormsThread.Run(() =>
            {
                WinFormsThread.WhenOpen<RebootDialog>(dialog =>
                {
                    dialog.Button2.PerformClick();
                    ThreadPool.QueueUserWorkItem(_ => plugin.OnAgentRequestReceived((int)BaseUserProcessPlugin.UserRequest.CancelReboot, null, null));
                });
                plugin.OnAgentRequestReceived((int)BaseUserProcessPlugin.UserRequest.RequestReboot, XmlHelper.SerializeObject(settings), "Updates were installed.");
            }, TimeSpan.FromSeconds(60));

            // Run would allow up to 60 s. Ending within 30 s shows that the cancel closed the
            // dialog without waiting out the delay.
            Assert.InRange(watch.Elapsed.TotalSeconds, 0, 30);
        }

        /// <summary>
        /// Label has no PerformClick, so the protected Control.OnClick is invoked through
        /// reflection to raise the Click handlers.
        /// </summary>
        private static void InvokeClick(Control control)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
