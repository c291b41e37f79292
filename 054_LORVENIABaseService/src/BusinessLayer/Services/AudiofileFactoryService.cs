/*
 * Returns an audio file for a given text. It reuses a cached file named after the MD5 hash of the
 * text, or generates a new one. Init must run first: it stores the permanent sound folder and gets
 * the generator from the injected factory, passing the parent of the log folder when a rolling
 * file log is set up. GetOrCreate looks for the hashed name in the output folder. If the file is
 * not there, CreateFileAndConvert has the generator write a file and converts it to MP3 beside it.
 * It copies the result to the output folder when that differs from the permanent folder, then
 * deletes the generator's file. Deinit clears this state.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class AudiofileFactoryService : LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudiofileFactoryService
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);
        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudioFactoryServiceFactory _AudioFactoryServiceFactory;
        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudiofileConvertService _AudiofileConvertService;
        /// <summary>
        /// Set by Init and cleared by Deinit. While it is null, CreateFileAndConvert throws, and
        /// GetOrCreate logs that and returns null.
        /// </summary>
        private LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudioFactoryService? _AudioFactoryService;
        /// <summary>
        /// Folder passed to the generator, where converted files stay; when it equals the output
        /// folder, no copy is made.
        /// </summary>
        private string? _PermanentSoundDirectoryPath;

        public AudiofileFactoryService(
            LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudioFactoryServiceFactory audioFactoryFactory,
            LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudiofileConvertService audiofileConvertService)
        {
            _AudioFactoryServiceFactory = audioFactoryFactory ?? throw new ArgumentNullException(nameof(audioFactoryFactory));
            _AudiofileConvertService = audiofileConvertService ?? throw new ArgumentNullException(nameof(audiofileConvertService));
        }

        /// <summary>
        /// Throws ArgumentNullException if the factory returns null, so a successful Init always
        /// leaves a generator in place.
        /// </summary>
        public void Init(string permanentSoundDirectoryPath)
        {
            if (string.IsNullOrWhiteSpace(permanentSoundDirectoryPath))
            {
                throw new ArgumentNullException(nameof(permanentSoundDirectoryPath));
            }

            _PermanentSoundDirectoryPath = permanentSoundDirectoryPath;
            InitAudioFactoryService();
            if (_AudioFactoryService == null)
            {
                throw new ArgumentNullException(nameof(_AudioFactoryService));
            }
        }

        /// <summary>
        /// With no rolling file appender, or one with no file set, the factory gets null as its
        /// folder. Otherwise it gets the parent of the log file's folder; for example,
        /// "/var/app/log/service.log" gives "/var/app".
        /// </summary>
        private void InitAudioFactoryService()
        {
            var rollingAppender = _logger.Logger.Repository.GetAppenders().FirstOrDefault(appender => appender is log4net.Appender.RollingFileAppender);
            if (rollingAppender == null)
            {
                _AudioFactoryService = _AudioFactoryServiceFactory.Create(EnumAudioFactoryServiceTypes.Mary, null);
                return;
            }
            log4net.Appender.RollingFileAppender rollingLogFileAppender = (log4net.Appender.RollingFileAppender)rollingAppender;
            if (string.IsNullOrWhiteSpace(rollingLogFileAppender.File))
            {
                _AudioFactoryService = _AudioFactoryServiceFactory.Create(EnumAudioFactoryServiceTypes.Mary, null);
                return;
            }
            DirectoryInfo? directoryInfo = (Directory.GetParent(Path.GetDirectoryName(rollingLogFileAppender.File)!));
            _AudioFactoryService = _AudioFactoryServiceFactory.Create(EnumAudioFactoryServiceTypes.Mary, directoryInfo?.ToString());
        }

        /// <summary>
        /// After this, GetOrCreate still returns files that are already cached but returns null for
        /// new texts until Init runs again.
        /// </summary>
        public void Deinit()
        {
            _PermanentSoundDirectoryPath = null;
            _AudioFactoryService = null;
        }

        /// <summary>
        /// Returns the cached or new file path. It returns null when creation gives no file or any
        /// step throws. Only empty arguments throw to the caller.
        /// </summary>
        public async Task<string?> GetOrCreate(string inputText, string outputDirectoryPath)
        {
            if (string.IsNullOrWhiteSpace(inputText))
            {
                throw new ArgumentNullException(nameof(inputText));
            }
            if (string.IsNullOrWhiteSpace(outputDirectoryPath))
            {
                throw new ArgumentNullException(nameof(outputDirectoryPath));
            }

            try
            {
                // The same text always maps to the same name, which makes the existence check
                // below work as a cache lookup.
                var soundFileName = GenerateHashFilename(inputText);

                var filePath = Path.Combine(outputDirectoryPath, soundFileName);
                
                _logger.LORVENIADebug("AudiofileFactoryService.GetOrCreate Text '{0}' => check file exists '{1}' ...", inputText, filePath);

                // The cache check looks only in the output folder; a file that exists only in the
                // permanent folder is not found here.
                if (File.Exists(filePath))
                {
                    _logger.LORVENIADebug("AudiofileFactoryService.GetOrCreate Text '{0}' file exists '{1}'", inputText, filePath);
                    return filePath;
                }
                // File.Exists return false => create
                filePath = await CreateFileAndConvert(inputText, soundFileName, outputDirectoryPath).ConfigureAwait(false);
                if (string.IsNullOrEmpty(filePath))
                {
                    _logger.LORVENIAError("AudiofileFactoryService.GetOrCreate Audiodatei für '{0}' nicht erzeugt", null, inputText);
                    return null;
                }

                _logger.LORVENIADebug("AudiofileFactoryService.GetOrCreate completed.");
                return filePath;
            }
            catch (Exception e)
            {
                _logger.Fatal("AudiofileFactoryService.GetOrCreate", e);
            }
            return null;
        }

        /// <summary>
        /// Deletes each file directly inside configuration.SoundDirPath, but not subfolders or
        /// their contents. If reading the folder or any deletion fails, it logs and returns false,
        /// and files deleted before the failure stay deleted.
        /// </summary>
        public bool FactoryReset(LORVENIA.Interfaces.BusinessLayer.Interfaces.IModelConfiguration configuration)
        {
            if (configuration is null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            try
            {
                DirectoryInfo di = new DirectoryInfo(configuration.SoundDirPath!);

                FileInfo[] Files = di.GetFiles();
                foreach (FileInfo file in Files)
                {
                    file.Delete();
                }
                _logger.LORVENIADebug("AudiofileFactoryService.FactoryReset {0} files deleted in '{1}'", Files.Length.ToString(), configuration.SoundDirPath!);
                return true;
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("AudiofileFactoryService.FactoryReset", e);
            }
            return false;
        }

        private async Task<string?> CreateFileAndConvert(string text, string soundFileName, string outputDirectoryPath)
        {
            if (_AudioFactoryService == null)
            {
                throw new ArgumentNullException(nameof(_AudioFactoryService));
            }

            // The generator's file is treated as temporary, and the finally block below deletes
            // it.
            string? tempMp3FilePath = await _AudioFactoryService.CreateFileOutput(text, soundFileName, _PermanentSoundDirectoryPath!).ConfigureAwait(false);
            if (string.IsNullOrWhiteSpace(tempMp3FilePath))
            {
                return null;
            }

            try
            {
                var soundFile = _AudiofileConvertService.Convert(tempMp3FilePath, Directory.GetParent(tempMp3FilePath)!.ToString());
                if (string.IsNullOrWhiteSpace(soundFile))
                {
                    return null;
                }
                _logger.LORVENIADebug("AudiofileFactoryService.CreateFileAndConvert file created at '{0}'", soundFile);

                // This is a plain string comparison, so paths that differ only in case or a
                // trailing separator are treated as different and lead to a copy.
                if (_PermanentSoundDirectoryPath!.Equals(outputDirectoryPath))
                {
                    return soundFile;
                }

                var destFilePath = Path.Combine(outputDirectoryPath, Path.GetFileName(soundFile));
                // Overwrites any existing file with that name; the converted file in its own
                // folder is left in place.
                File.Copy(soundFile, destFilePath, true);
                _logger.LORVENIADebug("AudiofileFactoryService.CreateFileAndConvert file copied to '{0}'", destFilePath);
                return destFilePath;
            }
            finally
            {
                // Also runs after exceptions from Convert or the copy, so the generator's output
                // is removed on those paths too.
                if (File.Exists(tempMp3FilePath))
                {
                    File.Delete(tempMp3FilePath);
                }
            }
        }

        private string GenerateHashFilename(string inputText)
        {
            string hashText = RENBETIX.Core.BusinessLayer.HashHelper.CreateMD5Hash(inputText);
            return _AudiofileConvertService.GetFilename(hashText);
        }
    }
}
