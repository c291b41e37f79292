using System;
using System.Windows.Forms;
using DaldeLix.UXLib.Console;

namespace Torritix.TrustedDevice.LocalConsole
{
    /// <summary>
    /// Starts the trusted device's WinForms console: one instance per session (a later start hands its first
    /// argument, the id of a page plug-in to show, to the running console and ends).
    /// </summary>
    internal static class Program
    {
        private const string MutexId = @"Local\{14D4064F-0DBB-4E8C-9B3F-6D1673D5709F}";

        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            var config = new ConsoleConfig("Torritix")
            {
                ProductName = "TrustedDeviceConsole",
                ProductDisplayName = "Trusted Device",
                HeaderText = "Trusted Device Console"
            };
            new ConsoleApp(MutexId).Run(config, args);
        }
    }
}
