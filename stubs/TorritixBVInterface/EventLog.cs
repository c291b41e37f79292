// Stand-in for the BV wrapper's event logging (Torritix.TrustedDevice.TorritixBVInterface.WindowsEventLogger,
// KernelEtwEventWrapper) and its SPI device look-up (TorritixSpiDeviceManagement): the Windows event log is a folder
// of text files, one per source (<TORRITIX_DATA>/WindowsEventLog/<source>.log, default <ProgramData>/Torritix); the SPI
// device id is the driver's (TORRITIX_BV_SPI_DEVICE_ID) unless a supplemental id is given.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;

namespace Torritix.TrustedDevice.TorritixBVInterface
{
    public class KernelEtwEventWrapper : IKernelEtwEventWrapper
    {
        public KernelEtwEventWrapper(IDriver driver)
        {
            Driver = driver;
        }

        public IDriver Driver { get; }
    }

    public class WindowsEventLogger : IWindowsEventLogger
    {
        private static readonly object Sync = new object();
        private readonly string _folder;

        public WindowsEventLogger(string logFolder = null, IKernelEtwEventWrapper kernelEtwEventWrapper = null)
        {
            _folder = logFolder ?? LogFolder;
        }

        public static string LogFolder => Path.Combine(SecureLogConfig.TorritixDataFolder, "WindowsEventLog");

        /// <summary>
        /// Appends "time, event id, the insertion strings joined by ' | '" to the source's file.
        /// </summary>
        public void WriteEventLog(EventLogSource source, EventId eventId, ILogHelper logHelper, byte[] rawData, params object[] insertionStrings)
        {
            var text = string.Join(" | ", (insertionStrings ?? new object[0]).Where(o => !(o is ILogHelper))
                .Select(o => Convert.ToString(o, CultureInfo.InvariantCulture)));
            var line = $"{DateTime.UtcNow:o}\t{(int)eventId}\t{eventId}\t{text.Replace("\r", " ").Replace("\n", " ")}";
            try
            {
                lock (Sync)
                {
                    Directory.CreateDirectory(_folder);
                    File.AppendAllText(Path.Combine(_folder, source + ".log"), line + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                logHelper?.LogException($"Failed to write event {eventId}", ex);
            }
        }
    }

    public class TorritixSpiDeviceManagement : ITorritixSpiDeviceManagement
    {
        private readonly string _supplementalSpiDeviceId;

        public TorritixSpiDeviceManagement(string supplementalSpiDeviceId)
        {
            _supplementalSpiDeviceId = supplementalSpiDeviceId;
        }

        public string FindSpiDeviceId(ref string explanation)
        {
            if (!string.IsNullOrEmpty(_supplementalSpiDeviceId))
            {
                explanation = "supplemental SPI device id";
                return _supplementalSpiDeviceId;
            }

            var id = Driver.Parameter(Driver.SpiDeviceIdValue);
            explanation = string.IsNullOrEmpty(id) ? "no SPI device reported by the driver" : "SPI device reported by the driver";
            return id;
        }
    }
}
