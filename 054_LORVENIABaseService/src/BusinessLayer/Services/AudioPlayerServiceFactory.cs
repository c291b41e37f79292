/*
 * Picks the audio player for the running operating system. On Linux it returns the ffplay-based
 * player if the first sound card is present and null if not. On Windows it returns the winmm-based
 * player, and on any other system it throws NotSupportedException.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class AudioPlayerServiceFactory : LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudioPlayerServiceFactory
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);

        public LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudioPlayerService Create()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                if (CheckLinuxHardwareAvailable())
                {
                    return new AudioPlayerLinuxService();
                }
                else
                {
                    _logger.Info("Audiohardware nicht verfügbar. Sprachausgabe deaktiviert.");
                    // Callers receive null here, not an exception, so they must handle a missing
                    // player.
                    return null;
                }
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return new AudioPlayerWindowsService();
            else
                throw new NotSupportedException("OS not supported");
        }

        private bool CheckLinuxHardwareAvailable()
        {
            // Checks only the directory of the first ALSA card under /proc/asound.
            return Directory.Exists("/proc/asound/card0");
        }
    }
}
