/*
 * Turns text into speech with the Azure Speech SDK, either playing it directly or writing it to a
 * WAV file whose path is returned. Both public methods validate their arguments, get the lazily
 * created speech configuration and hand the text to a shared helper that builds a new synthesizer
 * per call and reports success. The configuration is cached in a static field, so every instance
 * shares it, and it is built from the AzureSpeechKey application setting. Errors during the work
 * are logged and turned into a null path or a plain return rather than thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Helpers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Microsoft.CognitiveServices.Speech;
using Microsoft.CognitiveServices.Speech.Audio;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class AudioFactoryAzureService : IAudioFactoryService
    {
        #region const
        /// <summary>
        /// Directory for the SDK's own debug log; it only takes effect in the instance whose
        /// property access first builds the shared configuration.
        /// </summary>
        private readonly string _LogDirectoryPath = null;
        private readonly string _FileExtension = "wav";
        #endregion const

        #region members
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        /// <summary>
        /// Static cache: the first successful creation is reused by all instances, including its
        /// voice name and log file setting.
        /// </summary>
        private static SpeechConfig _SpeechConfig = null;

        private SpeechConfig SpeechConfig
        {
            get
            {
                // When the key is missing CreateSpeechConfig returns null, nothing is cached, and
                // each later access reads the setting again.
                if (_SpeechConfig == null)
                {
                    _SpeechConfig = CreateSpeechConfig();
                }
                return _SpeechConfig;
            }
        }
        #endregion members
        #region ctor
        public AudioFactoryAzureService(string logDirectoryPath = null)
        {
            _LogDirectoryPath = logDirectoryPath;
        }
        #endregion ctor

        #region methods
        /// <summary>
        /// Creates a WAV file with the spoken text
        /// </summary>
        /// <param name="inputText"></param>
        /// <param name="fileName"></param>
        /// <param name="outputDirectoryPath"></param>
        /// <returns></returns>
        public async Task<string> CreateFileOutput(string inputText, string fileName, string outputDirectoryPath)
        {
            // Blank input, file name or directory throws before the try block, so these exceptions
            // reach the caller instead of being logged.
            if (String.IsNullOrWhiteSpace(inputText))
            {
                throw new ArgumentNullException(nameof(inputText));
            }
            if (String.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            if (String.IsNullOrWhiteSpace(outputDirectoryPath))
            {
                throw new ArgumentNullException(nameof(outputDirectoryPath));
            }
            string outfileName = null;
            try
            {
                if (SpeechConfig == null)
                {
                    _logger.LORVENIADebug("AudioFactoryAzureService.CreateFileOutput SpeechConfig null or empty. Check AzureKey!");
                    return null;
                }

                bool success = false;

                // lower file name
                string lowerFileName = Path.GetFileNameWithoutExtension(fileName).ToLower() + "." + this._FileExtension;
                // The file name keeps only its base name, lower-cased, with a wav extension, and
                // goes into a subfolder named after the lower-cased voice name; for example
                // "Hello.TXT" with directory "out" gives "out/<voice name>/hello.wav".
                outputDirectoryPath = Path.Combine(outputDirectoryPath, SpeechConfig.SpeechSynthesisVoiceName.ToLower());
                string outputWavFilePath  = Path.Combine(outputDirectoryPath, lowerFileName);

                if (!Directory.Exists(outputDirectoryPath))
                {
                    // ReSharper disable once AssignNullToNotNullAttribute
                    Directory.CreateDirectory(outputDirectoryPath);
                }

                _logger.LORVENIADebug("AudioFactoryAzureService.CreateFileOutput for Text '{0}' creating at '{1}' ...", inputText, outputWavFilePath);

                // An existing file is deleted first so the synthesizer writes a new file at that
                // path.
                if (File.Exists(outputWavFilePath))
                {
                    File.Delete(outputWavFilePath);
                }
                // The audio config is disposed when the method ends, after the awaited synthesis
                // has finished writing to the file.
                using var audioConfig = AudioConfig.FromWavFileOutput(outputWavFilePath);
                _logger.LORVENIADebug("AudioFactoryAzureService.CreateFileOutput AudioConfig initialized for Text '{0}' at file '{1}'", inputText, outputWavFilePath);
                success = await ExecuteSpeakTextAsync(inputText, audioConfig).ConfigureAwait(false);
                // A false result, from cancellation or empty audio data, yields null rather than
                // the path.
                if (!success)
                {
                    _logger.LORVENIAError("AudioFactoryAzureService.CreateFileOutput for Text '{0}' file '{1}' failed.", null, inputText, lowerFileName);
                    return null;
                }
                _logger.LORVENIADebug("AudioFactoryAzureService.CreateFileOutput for Text '{0}' at file '{1}'", inputText, outputWavFilePath);
                return outputWavFilePath;

            }
            catch (Exception ex)
            {
                // Exceptions from directory creation, file access or the SDK are logged as fatal,
                // then the not-created error below is logged and null returned.
                _logger.Fatal("AudioFactoryAzureService.CreateFileOutput", ex);
            }
            _logger.LORVENIAError("AudioFactoryAzureService.CreateFileOutput for Text '{0}' file '{1}' not created.", null, inputText, fileName);
            return null;
        }

        public async Task AudioOutput(string inputText)
        {
            if (String.IsNullOrWhiteSpace(inputText))
            {
                throw new ArgumentNullException(nameof(inputText));
            }
            try
            {
                if (SpeechConfig == null)
                {
                    _logger.LORVENIADebug("AudioFactoryAzureService.AudioOutput SpeechConfig null or empty. Check AzureKey!");
                    return;
                }

                _logger.LORVENIADebug("AudioFactoryAzureService.AudioOutput Text '{0}' ...", inputText);
                // The helper reports failures only through its own error logs; AudioOutput returns
                // normally either way.
                var success = await ExecuteSpeakTextAsync(inputText).ConfigureAwait(false);
                _logger.LORVENIADebug("AudioFactoryAzureService.AudioOutput Text '{0}' finished", inputText);
            }
            catch (Exception ex)
            {
                _logger.Fatal("AudioFactoryAzureService.AudioOutput", ex);
            }
        }
        /// <summary>
        /// Without an audio config the synthesizer is built from the speech configuration alone,
        /// which in the Speech SDK plays to the default speaker; with one it writes to that output.
        /// </summary>
        private async Task<bool> ExecuteSpeakTextAsync(string inputText, AudioConfig audioConfig = null)
        {
            _logger.LORVENIADebug("AudioFactoryAzureService.ExecuteSpeakTextAsync Text '{0}' ...", inputText);
            bool success = true;
            // check this:
            // https://learn.microsoft.com/de-de/dotnet/csharp/asynchronous-programming/concurrency
            // Abhilfe: ... return Task.CompletedTask; ersetzet durch ... await Task.Yield();
            // Für jeden Sprachausgabe-Thread einen neues Objekt / Handel notwendig
            await Task.Yield();

            using var synthesizer = audioConfig == null
                ? new SpeechSynthesizer(SpeechConfig)
                : new SpeechSynthesizer(SpeechConfig, audioConfig);
            _logger.LORVENIADebug("AudioFactoryAzureService.ExecuteSpeakTextAsync SpeechSynthesizer initialized for Text '{0}'", inputText);
            // The await completes when synthesis has finished, so the file or the playback is done
            // when the helper returns.
            using var result = await synthesizer.SpeakTextAsync(inputText).ConfigureAwait(false);

            // The two checks are independent: a cancelled synthesis with no audio logs two errors,
            // and a completed one with empty audio data also returns false.
            if (result.Reason == ResultReason.Canceled)
            {
                success = false;
                var cancellation = SpeechSynthesisCancellationDetails.FromResult(result);
                string paramResult = $"CANCELED: Reason=[{cancellation.Reason}]\nErrorDetails=[{cancellation.ErrorDetails}]";
                _logger.LORVENIAError("AudioFactoryAzureService.ExecuteSpeakTextAsync Text '{0}':  '{1}'", null, inputText, paramResult);
            }
            else
            {
                _logger.LORVENIADebug("AudioFactoryAzureService.ExecuteSpeakTextAsync Text '{0}' result.Reason '{1}'", inputText,
                    result.Reason.ToString());
            }
            if (result.AudioData == null || result.AudioData.Length == 0)
            {
                success = false;
                _logger.LORVENIAError("AudioFactoryAzureService.ExecuteSpeakTextAsync ResultAudioData null or empty", null);
            }
            return success;
        }
        private SpeechConfig CreateSpeechConfig()
        {
            // A blank key returns null, so callers log a debug message and produce no audio.
            var subscriptionKey = ConfigHelper.GetConfigValue("AzureSpeechKey", "AppSettings");
            if (String.IsNullOrWhiteSpace(subscriptionKey))
            {
                _logger.LORVENIADebug("AudioFactoryAzureService Config.AppSettings: AzureSpeechKey null or empty");
                return null;
            }
            // Region, synthesis language and voice are fixed here; changing the voice also changes
            // the subfolder CreateFileOutput writes into.
            var config = SpeechConfig.FromSubscription(subscriptionKey, "westeurope");
            config.SpeechSynthesisLanguage = "de-DE";
            config.SpeechSynthesisVoiceName = "de-DE-KatjaNeural";

            // The SDK log file is enabled only when log4net debug output is on and a log directory
            // was passed, and this is decided once, when the shared configuration is built.
            if (_logger.IsDebugEnabled
                && !String.IsNullOrWhiteSpace(_LogDirectoryPath))
            {
                string logFile = Path.Combine(_LogDirectoryPath, "azure_tts_debug.log");
                // Process-specific logging
                config.SetProperty(PropertyId.Speech_LogFilename, logFile);
                _logger.LORVENIAInfo("AudioFactoryAzureService SpeechConfig-Log enabled in file '{0}'", logFile);
            }

            return config;
        }
        #endregion methods
    }
}
