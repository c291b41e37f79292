/*
 * Runs the console as a single instance per mutex id: the first process opens the console form and
 * holds the mutex until the form closes. A later process instead passes its first argument to the
 * running window and brings it forward. Logging is set up around both paths, and any exception is
 * logged and then rethrown.
 */
using DaldeLix.Common;
using System;
using System.Threading;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Console;

public class ConsoleApp
{
    private readonly string mutexId;

    public ConsoleApp(string mutexId)
    {
        this.mutexId = mutexId;
    }

    public static void Cleanup(ConsoleConfig config)
    {
        // Uses the same log name as Run, so both calls reach the same log files.
        LogFile.Cleanup("TorritixConsole", config.ProductName);
    }

    public void Run(ConsoleConfig config, string[] args)
    {
        using var logFile = new LogFile("TorritixConsole", config.ProductName);
        logFile.Scheme = config.LogFileScheme;
        // The registry path is built from ProductName, so ProductName should be set before Run is
        // called.
        var log = new Log("Console", logFile, @"SOFTWARE\Torritix\" + config.ProductName);
        try
        {
            // The mutex lives until Application.Run returns, so the instance check covers the
            // whole life of the form.
            using var mutex = WinApi.CreateInstanceMutex(mutexId, out var createdNew);
            if (createdNew)
            {
                using var consoleForm = new ConsoleForm(config, args, log);
                // Subclasses get the form here, before its message loop starts.
                OnFormCreated(consoleForm);
                Application.Run(consoleForm);
            }
            else
            {
                // The running window is found by its exact title, which is WindowText or, when
                // that is empty, HeaderText.
                string text = (string.IsNullOrEmpty(config.WindowText) ? config.HeaderText : config.WindowText);
                var hWnd = WinApi.NativeMethods.FindWindow(null, text);
                if (hWnd != IntPtr.Zero)
                {
                    if (args.Length != 0)
                    {
                        // Only args[0] is forwarded; any further arguments are dropped.
                        WinApi.SendUserMessage(hWnd, 1u, args[0], false);
                    }
                    WinApi.BringAppToFront(hWnd);
                }
                else
                {
                    MessageBox.Show(Resources.strConsoleMultiInstanceError, config.ProductName);
                }
            }
        }
        catch (Exception ex)
        {
            log.Fatal("Unhandled exception in ConsoleApp - {0}", ex.Message);
            log.Dump(ex.StackTrace);
            // The logFile and log are still live here because the using disposes them only after
            // the rethrow leaves the method.
            throw;
        }
    }

    protected virtual void OnFormCreated(ConsoleForm form)
    {
    }
}
