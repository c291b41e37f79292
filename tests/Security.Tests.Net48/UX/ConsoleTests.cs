using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DaldeLix.UXLib.Console;
using DaldeLix.UXLib.Controls;
using Microsoft.Win32;
using Torritix.TrustedDevice.Agent.Plugin.EndpointData.Panels;
using Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Panels;
using Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.Panels;
using Torritix.TrustedDevice.IPC.Service.Client.ServiceReference;
using Torritix.TrustedDevice.LocalConsole.Common;

namespace Security.Tests.Net48.UX
{
    /// <summary>
    /// The WinForms console (051 ConsoleApp/ConsoleForm) with the plug-ins it loads from its registry key.
    /// </summary>
    [Collection("WinForms")]
    public sealed class ConsoleTests : IDisposable
    {
        // The single-instance mutex and window title of the trusted device's console start (Program.cs).
        private const string ConsoleMutexId = @"Local\{14D4064F-0DBB-4E8C-9B3F-6D1673D5709F}";
        private const string ConsoleTitle = "Trusted Device Console";

        private readonly string product = "UXTests-" + Guid.NewGuid().ToString("N");
        private readonly FakeIpcClient agent = new FakeIpcClient();

        public ConsoleTests()
        {
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Torritix\" + product + @"\ConsolePlugins\UXTests"))
            {
                key.SetValue("DllPath", typeof(TestActionPanel).Assembly.Location);
            }

            IpcServiceClientCommon.UseMock(agent);
        }

        public void Dispose()
        {
            IpcServiceClientCommon.UseMock(null);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Torritix\" + product, false);
        }

        [Fact]
        public void HomePageShowsThePanelOfAPlugInWithTheAgentsStatus()
        {
            string navText = null, status = null, telemetry = null;
            bool shown = false;
            RunConsole(console =>
            {
                var panel = AllControls(console).OfType<TestActionPanel>().Single();
                shown = panel.Visible && panel.LeftNavItem == null && console.CurrentPage is Control page && page.Contains(panel);
                navText = AllControls(console).OfType<UXLeftNavItem>().Single().HeaderText;
                status = panel._labelStatus.Text;
                telemetry = panel._telemetryDataViewer._textBoxTelemetry.Text;
            });

            Assert.True(shown);
            Assert.Equal("Test action", navText);
            Assert.Equal("Status:  Last check passed at " + new DateTime(2026, 12, 13, 10, 0, 0), status);
            Assert.Equal("{\"Result\":\"Passed\"}", telemetry);
        }

        [Fact]
        public void HomePageListsThePanelsOfThePlugInsBuiltOnPanelBase()
        {
            var panels = new[] { typeof(EndpointPanel), typeof(ImageCapturePanel), typeof(EventLogPanel) };
            foreach (var type in panels)
            {
                using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Torritix\" + product + @"\ConsolePlugins\" + type.Name))
                {
                    key.SetValue("DllPath", type.Assembly.Location);
                }
            }

            Type[] listed = null;
            RunConsole(console => listed = AllControls(console).OfType<UXLeftNavItem>().Select(i => i.PanelObject?.GetType()).ToArray());

            Assert.Subset(new HashSet<Type>(listed), new HashSet<Type>(panels));
        }

        [Fact]
        public void RefreshRunsTheActionAndOnlyItsOwnNotificationEndsIt()
        {
            bool enabledWhileRunning = true, enabledAfterOtherNotification = true, enabledAfterOwnNotification = false;
            string statusAfterOwn = null, telemetryAfterOwn = null;
            RunConsole(console =>
            {
                var panel = AllControls(console).OfType<TestActionPanel>().Single();
                panel._buttonPrimary.PerformClick();
                enabledWhileRunning = panel._buttonPrimary.Enabled;

                agent.Notify(Guid.NewGuid(), new IpcStatus { MessageType = IpcStatusType.Completed, Message = "other", JsonData = "{}" });
                enabledAfterOtherNotification = panel._buttonPrimary.Enabled;

                agent.Notify(new Guid(TestActionPanel.Id), new IpcStatus { MessageType = IpcStatusType.Completed, Message = "Check passed", DateTimeReported = new DateTime(2026, 12, 13, 11, 0, 0), JsonData = "{\"Result\":\"Again\"}" });
                enabledAfterOwnNotification = panel._buttonPrimary.Enabled;
                statusAfterOwn = panel._labelStatus.Text;
                telemetryAfterOwn = panel._telemetryDataViewer._textBoxTelemetry.Text;
            });

            Assert.Equal(new[] { new Guid(TestActionPanel.Id) }, agent.PerformedActions);
            Assert.False(enabledWhileRunning);
            Assert.False(enabledAfterOtherNotification);
            Assert.True(enabledAfterOwnNotification);
            Assert.Equal("Status:  Check passed at " + new DateTime(2026, 12, 13, 11, 0, 0), statusAfterOwn);
            Assert.Equal("{\"Result\":\"Again\"}", telemetryAfterOwn);
        }

        [Fact]
        public void SecondStartHandsItsArgumentToTheRunningConsoleAndEnds()
        {
            var exe = Path.Combine(Path.GetDirectoryName(typeof(ConsoleTests).Assembly.Location), "Torritix.TrustedDevice.LocalConsole.exe");
            int exitCode = -1;
            bool pageShown = false;
            var config = new ConsoleConfig("Torritix") { ProductName = product, HeaderText = ConsoleTitle, PluginWildcards = new string[0] };
            WinFormsThread.Run(() =>
            {
                WinFormsThread.WhenOpen<ConsoleForm>(console =>
                {
                    Task.Run(() =>
                    {
                        using (var second = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + TestPage.Id) { UseShellExecute = false }))
                        {
                            exitCode = second.WaitForExit(60000) ? second.ExitCode : -2;
                        }
                    }).ContinueWith(_ => console.BeginInvoke(new Action(() =>
                    {
                        var wait = new System.Windows.Forms.Timer { Interval = 1000 };
                        wait.Tick += (s, e) =>
                        {
                            wait.Dispose();
                            pageShown = console.CurrentPage is TestPage page && page.Visible;
                            console.Close();
                        };
                        wait.Start();
                    })));
                });
                new ConsoleApp(ConsoleMutexId).Run(config, new string[0]);
            }, TimeSpan.FromSeconds(120));

            Assert.Equal(0, exitCode);
            Assert.True(pageShown);
        }

        private void RunConsole(Action<ConsoleForm> check)
        {
            var config = new ConsoleConfig("Torritix") { ProductName = product, HeaderText = "UX test console", PluginWildcards = new string[0] };
            WinFormsThread.Run(() =>
            {
                WinFormsThread.WhenOpen<ConsoleForm>(console =>
                {
                    try
                    {
                        check(console);
                    }
                    finally
                    {
                        console.Close();
                    }
                });
                new ConsoleApp("Local\\" + product).Run(config, new string[0]);
            }, TimeSpan.FromSeconds(60));
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (var child in AllControls(control))
                {
                    yield return child;
                }
            }
        }
    }
}
