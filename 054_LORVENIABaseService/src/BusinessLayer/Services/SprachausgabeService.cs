/*
 * Speaks a text aloud by asking an audio file factory for a sound file that matches the text, then
 * handing that file's path to an audio player. Init turns the service on only if the
 * ZwAudioServiceEnabled setting exists and is enabled and the player factory returns a player.
 * From then on, Play and Stop use that player and the player's PlaybackFinished event is passed on
 * to this class's subscribers. Deinit undoes Init, and a later Init can turn the service on again.
 * Play, Stop and Deinit log any exception instead of passing it to the caller.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using log4net;
using System;
using System.Reflection;
using System.Threading.Tasks;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class SprachausgabeService : ISprachausgabeService
    {
        #region Fields
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameService);
        private readonly IEinstellungService _EinstellungService;
        private readonly IAudioPlayerServiceFactory _AudioPlayerServiceFactory;
        private readonly IAudiofileFactoryService _AudiofileFactoryService;

        /// <summary>
        /// Null means the service is off. Init sets it as its last step and Deinit clears it, and
        /// Playing, IsEnabled, Play and Stop all check it.
        /// </summary>
        private IAudioPlayerService _Player;
        /// <summary>
        /// Set together with _Player in Init. Every Play passes it to GetOrCreate as the directory
        /// to work in.
        /// </summary>
        private string _WorkingSoundDirectoryPath;
        private readonly IModelConfiguration _ModelConfiguration;
        #endregion

        #region Events 

        /// <summary>
        /// Raised again from the player's own PlaybackFinished, with this service as the sender.
        /// </summary>
        public event EventHandler PlaybackFinished;

        #endregion

        #region Properties

        /// <summary>
        /// Returns false when no player is set, so callers can query it before Init or after
        /// Deinit.
        /// </summary>
        public bool Playing { get { return _Player?.Playing ?? false; } }
        public bool IsEnabled { get { return _Player != null; } } 

        #endregion

        #region Con-/Destructors

        public SprachausgabeService(
            IAudioPlayerServiceFactory audioPlayerFactory
            , IAudiofileFactoryService audiofileFactoryService
            , IEinstellungService einstellungService
            , IModelConfiguration modelConfiguration)
        {
            _AudioPlayerServiceFactory = audioPlayerFactory ?? throw new ArgumentNullException(nameof(audioPlayerFactory));
            _AudiofileFactoryService = audiofileFactoryService ?? throw new ArgumentNullException(nameof(audiofileFactoryService));
            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
            _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Checks its preconditions and throws if they fail. A missing or disabled setting, or no
        /// player from the factory, makes it return early and leaves the service off, so a later
        /// call to Init can try again.
        /// </summary>
        public void Init(string workingSoundDirectoryPath)
        {
            // A second Init without a Deinit in between throws, which keeps the player from being
            // subscribed twice.
            if (_Player is not null)
            {
                throw new InvalidOperationException("SprachausgabeService.Init AudioPlayer already initalized.");
            }
            if (string.IsNullOrWhiteSpace(workingSoundDirectoryPath))
            {
                throw new ArgumentNullException(nameof(workingSoundDirectoryPath));
            }

            // A missing setting is logged as an error, while a setting that is switched off is
            // logged only as info. In both cases the service stays off.
            var einstellungModel = _EinstellungService.GetByName(nameof(EnumEinstellungNamen.ZwAudioServiceEnabled));
            if (einstellungModel == null)
            {
                _logger.LORVENIAError("Sprachausgabe deaktiviert. EinstellungModel not found." );
                return;
            }
            if (einstellungModel.IsEnabled == false)
            {
                _logger.LORVENIAInfo("Sprachausgabe deaktiviert.");
                return;
            }

            // A null player ends Init without any log entry, and the audio file factory is then
            // never initialised.
            var player = _AudioPlayerServiceFactory.Create();
            if (player is null)
            {
                return;
            }
            // The audio file factory is initialised with the configured sound directory, not with
            // workingSoundDirectoryPath. If this throws, _Player is still null and the service
            // stays off.
            _AudiofileFactoryService.Init(_ModelConfiguration.SoundDirPath);
            _WorkingSoundDirectoryPath = workingSoundDirectoryPath;
            _Player = player;
            // This handler is removed again in Deinit, so the same player does not keep calling
            // into this service.
            _Player.PlaybackFinished += OnPlaybackFinished;
            _logger.LORVENIAInfo("SprachausgabeService aktiviert.");
        }

        /// <summary>
        /// Does nothing when the service is off. Otherwise it shuts down the audio file factory,
        /// unsubscribes from the player and clears the player and the working directory.
        /// </summary>
        public void Deinit()
        {
            if (_Player == null)
            {
                return;
            }
            _logger.LORVENIAInfo("SprachausgabeService deinit ...");
            try
            {
                if (_AudiofileFactoryService != null)
                {
                    _AudiofileFactoryService.Deinit();
                }

                // The finally clears the fields even if unsubscribing throws. The exception then
                // reaches the outer catch and is logged.
                try
                {
                    _Player.PlaybackFinished -= OnPlaybackFinished;
                }
                finally
                {
                    _WorkingSoundDirectoryPath = null;
                    _Player = null;
                }
                _logger.LORVENIAInfo("SprachausgabeService deinit beendet");
            }
            catch (Exception ex)
            {
                _logger.Fatal(nameof(SprachausgabeService.Deinit), ex);
            }
        }

        /// <summary>
        /// Does nothing if the service is off or the text is blank. An empty or whitespace path
        /// from GetOrCreate also ends the call quietly, before the player is used.
        /// </summary>
        public async Task Play(string text)
        {
            if (_Player is null)
            {
                _logger.LORVENIADebug("PlayAudio Sprachausgabe ist nicht aktiviert.");
                return;
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                _logger.Error($"{nameof(SprachausgabeService.Play)} Sprachtext null or empty");
                return;
            }

            try
            {
                // With ConfigureAwait(false), the rest of the method can run without the caller's
                // synchronisation context.
                string filePath = await _AudiofileFactoryService.GetOrCreate(text, _WorkingSoundDirectoryPath).ConfigureAwait(false);
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    return;
                }

                await _Player.Play(filePath).ConfigureAwait(false);
                _logger.LORVENIADebug("SprachausgabeService.Play completed.");
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the returned task completes
                // normally even when playback failed.
                _logger.Fatal(nameof(SprachausgabeService.Play), ex);
            }
        }

        /// <summary>
        /// Does nothing when no player is set, and logs any exception from the player's Stop
        /// instead of throwing it.
        /// </summary>
        public async Task Stop()
        {
            if (_Player == null)
            {
                return;
            }

            try
            {
                _logger.LORVENIADebug("SprachausgabeService.Stop ...");
                await _Player.Stop().ConfigureAwait(false);

                _logger.LORVENIADebug("SprachausgabeService.Stop stopped");
            }
            catch (Exception ex)
            {
                _logger.Fatal(nameof(SprachausgabeService.Stop), ex);
            }
        }

        #endregion

        #region Private methods

        private void OnPlaybackFinished(object sender, EventArgs e)
        {
            // Subscribers are notified before the debug entry is written. An exception thrown by a
            // subscriber would stop that entry from being written.
            PlaybackFinished?.Invoke(this, e);
            _logger.LORVENIADebug("SprachausgabeService.OnPlaybackFinished");
        }

        #endregion
    }
}
