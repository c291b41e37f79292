/*
 * Reads the first command-line argument and runs one of two actions. "preload" signals a named
 * system-wide event and exits. "runuserprocess" hands the second argument to UserProcess.Run. The
 * constructor builds a log from the entry assembly's location before Run registers an
 * unhandled-exception handler that writes to it. If there is no entry assembly, the log stays null
 * and such errors go unrecorded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using System.ServiceProcess;

using DaldeLix.Common;
using DaldeLix.UserProcess;

namespace DaldeLix
{
    [ExcludeFromCodeCoverage]
    public class Program
    {
        #region Constants
        /// <summary>
        /// This is the system-wide name of the event, so any process that opens the same name
        /// shares its signal.
        /// </summary>
        private const string PreloadEventName = "{9C1D21E0-FA1F-426C-8AA3-206F13A72CFC}";
        #endregion

        #region Private Members
        private readonly Common.Log log;
        #endregion

        private Program()
        {
            // GetEntryAssembly can return null, which leaves log null; UnhandledException checks
            // for that.
            var entryAssembly = Assembly.GetEntryAssembly();
            if (entryAssembly != null)
            {
                var logFile = new LogFile(entryAssembly.Location, null, null);
                log = new Common.Log("Agent", logFile);
            }
        }

        // ReSharper disable once InconsistentNaming
        [STAThread]
        public static void Main(string[] args)
        {
            var program = new Program();

            program.Run(args);
        }

        private void Run(IReadOnlyList<string> args)
        {
            // The handler is registered before the arguments are read, so the exceptions thrown
            // below for a bad command are logged before the process ends.
            AppDomain.CurrentDomain.UnhandledException += UnhandledException;

            // The command is lowercased so that it is case-insensitive. With an empty argument
            // array, this indexer throws before the ArgumentException below is reached.
            var command = args[0].ToLower();
            switch (command)
            {
            case "preload":
                ProcessPreload();
                break;

            case "runuserprocess":
                ProcessRunUserProcess(args);
                break;

            default:
                throw new ArgumentException("invalid command");
            }
        }

        /// <summary>
        /// An AutoReset event releases one waiting thread per Set. If no other process holds the
        /// event open, it is created here and closed on dispose, and the signal is lost.
        /// </summary>
        private static void ProcessPreload()
        {
            //  open a named event
            using (var preloadEvent = new EventWaitHandle(false, EventResetMode.AutoReset, PreloadEventName))
            {
                //  set it
                preloadEvent.Set();
                //  this process will now terminate
            }
        }

        private static void ProcessRunUserProcess(IReadOnlyList<string> args)
        {
            // For example, args {"runuserprocess"} gives Count 1, so this throws before Run is
            // reached.
            if (args.Count < 2)
            {
                throw new ArgumentException("invalid number of arguments");
            }

            UserProcess.UserProcess.Run(args[1]);
        }

        private void UnhandledException(object sender, UnhandledExceptionEventArgs eventArgs)
        {
            var exception = (Exception)eventArgs.ExceptionObject;

            string msg = string.Format("unhandled exception: {0} - {1}", exception.GetType(), exception.Message);
            if (log != null)
            {
                log.Error(msg);
            }
        }
    }
}
