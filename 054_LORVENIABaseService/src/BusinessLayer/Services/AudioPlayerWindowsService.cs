/*
 * Plays audio on Windows through winmm MCI command strings. The MCI calls pass no callback window,
 * so a one-shot timer set to the file's length signals the end of playback. Play stops current
 * playback and closes all MCI devices. It then copies paths with spaces or over 127 characters
 * into a temp folder and queries the length, which ExecuteMsiCommand writes into the timer
 * interval. Last, it starts playback and the timer. When the timer fires, HandlePlaybackFinished
 * raises PlaybackFinished and disposes that timer, and it clears shared state only if no newer
 * Play has replaced the timer.
 */
using LORVENIA.Base.Service.Extensions;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Timers;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    internal class AudioPlayerWindowsService : LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudioPlayerService
    {
        /// <summary>
        /// Name of the folder under the temp path that holds copies made by CheckFileToPlay;
        /// ClearTempFiles deletes the whole folder.
        /// </summary>
        private const string _TempDirName = "ctiaudioplayertemp";

        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);
        /// <summary>
        /// One-shot timer whose interval comes from the MCI length reply; Play creates a new one
        /// each time, and it is set to null once its own elapse is handled.
        /// </summary>
        private System.Timers.Timer? _PlaybackTimer;
        /// <summary>
        /// Quoted path of the file being played, used as the MCI device name in the Status, Play
        /// and Stop commands.
        /// </summary>
        private string? _FileName;

        [DllImport("winmm.dll")]
        private static extern int mciSendString(string command, StringBuilder stringReturn, int returnLength, IntPtr hwndCallback);

        [DllImport("winmm.dll")]
        private static extern int mciGetErrorString(int errorCode, StringBuilder errorText, int errorTextSize);

        public event EventHandler? PlaybackFinished;

        public bool Playing { get; private set; }

        public Task Play(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (File.Exists(filePath) == false)
            {
                _logger.LORVENIAError("{0}.Play file not found '{1}'", null, nameof(AudioPlayerWindowsService), filePath);
                return Task.CompletedTask;
            }

            _logger.LORVENIADebug("{0}.Play '{1}' ...", nameof(AudioPlayerWindowsService), filePath);

            // Stop also deletes the temp folder, which removes copies from earlier plays before a
            // new copy may be made.
            Stop();

            // Closes every MCI device this process has open, which releases any device left open
            // by earlier plays.
            ExecuteMsiCommand("Close All");

            // The surrounding quotes make MCI read the path as a single device name.
            _FileName = "\"" + CheckFileToPlay(filePath) + "\"";

            // AutoReset false makes the timer fire once. Its Interval stays at the 100 ms default
            // unless the Status reply below parses as an integer.
            _PlaybackTimer = new System.Timers.Timer
            {
                AutoReset = false
            };

            // ExecuteMsiCommand copies the integer reply into the timer interval as milliseconds.
            // For example, a reply of "3500" makes the timer fire 3.5 s after it starts.
            ExecuteMsiCommand("Status " + _FileName + " Length");
            ExecuteMsiCommand("Play " + _FileName);
            Playing = true;

            // The handler is attached before Start, so the timer cannot elapse with no handler
            // attached.
            _PlaybackTimer.Elapsed += HandlePlaybackFinished;
            _PlaybackTimer.Start();

            _logger.LORVENIADebug("{0}.Play return '{1}'", nameof(AudioPlayerWindowsService), filePath);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stops the MCI device and the timer only while Playing is true. The finally block still
        /// clears Playing and deletes the temp folder. Exceptions are logged, not rethrown.
        /// </summary>
        public Task Stop()
        {
            try
            {
                try
                {
                    if (Playing)
                    {
                        ExecuteMsiCommand("Stop " + _FileName);
                        _PlaybackTimer!.Stop();
                    }
                }
                finally
                {
                    Playing = false;
                    ClearTempFiles();
                }
            }
            catch (Exception e)
            {
                _logger.Fatal("AudioPlayer." + nameof(Stop), e);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Throws on any non-zero MCI return code and includes the text from mciGetErrorString. For
        /// a Status command whose reply parses as an integer, it also sets _PlaybackTimer.Interval,
        /// so Play creates the timer before it sends Status.
        /// </summary>
        private Task ExecuteMsiCommand(string commandString)
        {
            StringBuilder commandReturn = new StringBuilder();
            var returnVal = mciSendString(commandString, commandReturn, 1048576, IntPtr.Zero);

            if (returnVal != 0)
            {
                StringBuilder errorMessage = new StringBuilder($"Error executing MCI command '{commandString}'. Error code: {returnVal}.");
                StringBuilder err = new StringBuilder(128);
                mciGetErrorString(returnVal, err, 128);
                errorMessage.Append($" Message: {err}");
                throw new Exception(errorMessage.ToString());
            }

            // The prefix match ignores case. A reply that is not an integer leaves the interval
            // unchanged.
            if (commandString.ToLower().StartsWith("status") && int.TryParse(commandReturn.ToString(), out int length))
                _PlaybackTimer!.Interval = length;

            return Task.CompletedTask;
        }

        /// <summary>
        /// A path with a space or longer than 127 characters is copied into the temp folder, with
        /// the spaces removed from the file name. For example, "C:\a\b c.mp3" becomes "bc.mp3"
        /// inside ctiaudioplayertemp. A copy failure is only logged. The checks below then throw
        /// FileNotFoundException if the chosen path is missing, or PathTooLongException if it is
        /// still over 127 characters.
        /// </summary>
        private static string CheckFileToPlay(string originalFileName)
        {
            string playableFilePath = originalFileName;
            try
            {
                if (originalFileName.Contains(" ") || originalFileName.Length > 127)
                {
                    var tempDir = GetTempDir();
                    Directory.CreateDirectory(tempDir);
                    playableFilePath = Path.Combine(tempDir, Path.GetFileName(originalFileName).Replace(" ", string.Empty));
                    File.Copy(originalFileName, playableFilePath, true);
                }
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal(nameof(AudioPlayerWindowsService) + "." + nameof(CheckFileToPlay), e);
            }
            if (File.Exists(playableFilePath) == false)
            {
                throw new FileNotFoundException(nameof(AudioPlayerWindowsService) + "." + nameof(CheckFileToPlay) + ": '" + playableFilePath + "'");
            }
            if (playableFilePath.Length > 127)
            {
                throw new PathTooLongException($"{nameof(AudioPlayerWindowsService)}.{nameof(CheckFileToPlay)}: Path too long {playableFilePath.Length} '{playableFilePath}'");
            }
            return playableFilePath;
        }

        private static void ClearTempFiles()
        {
            try
            {
                var tempDir = GetTempDir();
                if (Directory.Exists(tempDir))
                {
                    Directory.Delete(tempDir, true);
                }
            }
            catch (Exception e)
            {
                _logger.Fatal(nameof(AudioPlayerWindowsService) + "." + nameof(ClearTempFiles), e);
            }
        }

        private static string GetTempDir()
        {
            return Path.Combine(Path.GetTempPath(), _TempDirName);
        }

        /// <summary>
        /// Runs on a timer thread once the file's length has elapsed.
        /// </summary>
        private void HandlePlaybackFinished(object sender, ElapsedEventArgs e)
        {
            _logger.LORVENIADebug("{0}.HandlePlayFinished File '{1}' ...", nameof(AudioPlayerWindowsService), _FileName);
            var timer = sender as System.Timers.Timer;

            try
            {
                try
                {
                    Playing = false;
                    PlaybackFinished?.Invoke(this, e);

                    if (timer != null)
                    {
                        timer.Stop();
                        timer.Elapsed -= HandlePlaybackFinished;
                        timer.Dispose();
                        _logger.LORVENIADebug("{0}.HandlePlayFinished File '{1}' disposed", nameof(AudioPlayerWindowsService), _FileName);
                    }

                    _logger.LORVENIADebug("{0}.HandlePlayFinished File '{1}' completed", nameof(AudioPlayerWindowsService), _FileName);
                }
                finally
                {
                    // A PlaybackFinished subscriber may call Play, which creates a new timer and
                    // file name. The reference check keeps this cleanup from erasing that newer
                    // playback's state.
                    if (ReferenceEquals(_PlaybackTimer, timer))
                    {
                        Playing = false;
                        _FileName = null;
                        _PlaybackTimer = null;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Fatal(nameof(AudioPlayerWindowsService) + ".HandlePlayFinished", ex);
            }
        }
    }
}
