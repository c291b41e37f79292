/*
 * Plays an audio file on Linux by starting ffplay as a child process and reports the end of
 * playback through PlaybackFinished. Play stops and disposes any earlier process before it starts
 * a new one, so _Process holds one process at a time. The process's Exited, ErrorDataReceived and
 * Disposed events all go to PlayFinishedHandler. That handler raises PlaybackFinished only while
 * Playing is true, and it cleans up only if the sender is still the current process.
 * CleanupProcess unhooks these handlers before it disposes the process.
 */
using LORVENIA.Base.Service.Extensions;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class AudioPlayerLinuxService : LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudioPlayerService
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);
        /// <summary>
        /// The ffplay process for the current file, or null when nothing is playing or cleanup has
        /// run; Play replaces it each time.
        /// </summary>
        private System.Diagnostics.Process? _Process;

        public event EventHandler? PlaybackFinished;

        /// <summary>
        /// Play sets this after the process starts, and Stop, CleanupProcess and the finish handler
        /// reset it; PlayFinishedHandler reads it to decide whether to raise PlaybackFinished.
        /// </summary>
        public bool Playing { get; private set; }

        /// <summary>
        /// A null, empty or whitespace path throws ArgumentNullException. A missing file is logged
        /// and the method returns before Stop runs, so any current playback keeps going.
        /// </summary>
        public async Task Play(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (File.Exists(filePath) == false)
            {
                _logger.LORVENIAError("{0}.Play file not found '{1}'", null, nameof(AudioPlayerLinuxService), filePath);
                return;
            }

            _logger.LORVENIADebug("{0}.Play '{1}' ...", nameof(AudioPlayerLinuxService), filePath);

            // Stopping first kills and disposes the previous process and removes its handlers, so
            // its later exit cannot raise PlaybackFinished while the new file plays.
            await Stop().ConfigureAwait(false);
            _Process = StartProcess(filePath);
            Playing = true;

            _logger.LORVENIADebug("{0}.Play return '{1}'", nameof(AudioPlayerLinuxService), filePath);
        }

        /// <summary>
        /// Kills the process only if it has not exited. The finally block still disposes it and
        /// clears Playing even if Kill throws. Exceptions are logged and not rethrown, so callers
        /// always get a completed task.
        /// </summary>
        public Task Stop()
        {
            try
            {
                try
                {
                    if (_Process != null)
                    {
                        _logger.LORVENIADebug("{0}.Stop ...", nameof(AudioPlayerLinuxService));

                        if (_Process.HasExited == false)
                        {
                            _Process.Kill();
                            _logger.LORVENIADebug("{0}.Stop Process killed", nameof(AudioPlayerLinuxService));
                        }
                    }
                }
                finally
                {
                    CleanupProcess();
                    Playing = false;
                }
            }
            catch (Exception e)
            {
                _logger.Fatal(nameof(AudioPlayerLinuxService) + "." + nameof(Stop), e);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Handles all three process events, so one playback can reach this method more than once;
        /// Exited is raised on a background thread.
        /// </summary>
        private void PlayFinishedHandler(object sender, EventArgs e)
        {
            _logger.LORVENIADebug("{0}.PlayFinishedHandler ...", nameof(AudioPlayerLinuxService));

            try
            {
                try
                {
                    // Skips the event once playback has already been marked as stopped.
                    if (Playing)
                    {
                        PlaybackFinished?.Invoke(this, e);
                    }
                    _logger.LORVENIADebug("{0}.PlayFinishedHandler completed", nameof(AudioPlayerLinuxService));
                }
                finally
                {
                    // A subscriber may already have started the next file; leave that process alone.
                    if (ReferenceEquals(sender, _Process))
                    {
                        CleanupProcess();
                        Playing = false;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Fatal(nameof(AudioPlayerLinuxService) + "." + nameof(PlayFinishedHandler), ex);
            }
        }

        private Process StartProcess(string audioFilepath)
        {
            // The escaped copy is used only in log messages; the raw path goes into ArgumentList,
            // which quotes each argument itself.
            var fileArgs = audioFilepath.Replace("\"", "\\\"");

            _logger.LORVENIADebug("{0}.StartProcess fileArgs '{1}'", nameof(AudioPlayerLinuxService), fileArgs);

            // EnableRaisingEvents is required for the Exited event, which is how the end of
            // playback is detected.
            Process process = new Process()
            {
                StartInfo = new()
                {
                    FileName = "ffplay",
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                },
                EnableRaisingEvents = true
            };
            // -nodisp suppresses the display window and -autoexit makes ffplay quit at the end of
            // the file, which triggers Exited.
            process.StartInfo.ArgumentList.Add("-nodisp");
            process.StartInfo.ArgumentList.Add("-autoexit");
            process.StartInfo.ArgumentList.Add(audioFilepath);
            process.Exited += PlayFinishedHandler;
            process.ErrorDataReceived += PlayFinishedHandler;
            process.Disposed += PlayFinishedHandler;
            process.Start();

            _logger.LORVENIADebug("{0}.StartProcess created fileArgs '{1}'", nameof(AudioPlayerLinuxService), fileArgs);

            return process;
        }

        private void CleanupProcess()
        {
            // Returns at once when no process is held, so repeated calls from Stop and the finish
            // handler do nothing.
            if (_Process == null)
            {
                return;
            }
            try
            {
                try
                {
                    _logger.LORVENIADebug("{0}.CleanupProcess ...", nameof(AudioPlayerLinuxService));

                    // Handlers are removed before Dispose because Dispose raises Disposed, which
                    // would otherwise call PlayFinishedHandler again.
                    _Process.Exited -= PlayFinishedHandler;
                    _Process.ErrorDataReceived -= PlayFinishedHandler;
                    _Process.Disposed -= PlayFinishedHandler;
                    _Process.Dispose();

                    _logger.LORVENIADebug("{0}.CleanupProcess Process disposed", nameof(AudioPlayerLinuxService));
                }
                finally
                {
                    _Process = null;
                    Playing = false;
                }
            }
            catch (Exception e)
            {
                _logger.Fatal(nameof(AudioPlayerLinuxService) + "." + nameof(CleanupProcess), e);
            }
        }
    }
}
