/*
 * Manages network captures that tcpdump writes, through the system helper script, into the
 * configured capture directory. The running interface and its lock are static, so at most one
 * capture runs per process across all instances. Stop clears the running interface only when the
 * helper confirms the stop. Files are listed newest first. Download and delete accept a bare file
 * name only and resolve it inside the capture directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Network captures written by tcpdump (through system_helper) into the capture directory; one
    /// capture runs at a time and GetRunningState names its interface.
    /// </summary>
    public class NetworkTcpDumpService : INetworkTcpDumpService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private static readonly object _Lock = new object();
        /// <summary>
        /// Null means no capture is running; set only after a successful start and cleared only
        /// after a successful stop.
        /// </summary>
        private static string? _RunningInterface;

        private readonly ISysHelperScriptService _SysHelperScriptService;
        private readonly IModelConfiguration _Configuration;

        public NetworkTcpDumpService(ISysHelperScriptService sysHelperScriptService, IModelConfiguration configuration)
        {
            _SysHelperScriptService = sysHelperScriptService ?? throw new ArgumentNullException(nameof(sysHelperScriptService));
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public bool Start(string networkInterface)
        {
            if (string.IsNullOrWhiteSpace(networkInterface)) throw new ArgumentNullException(nameof(networkInterface));

            lock (_Lock)
            {
                // A second start throws instead of returning false, and the running capture is
                // left untouched.
                if (_RunningInterface != null)
                {
                    throw new InvalidOperationException($"tcpdump already running on '{_RunningInterface}'");
                }

                Directory.CreateDirectory(_Configuration.CaptureDirPath);
                // Files are named with a local timestamp to the second and the interface, in the
                // form yyyyMMdd_HHmmss_interface.pcap.
                var filePath = Path.Combine(_Configuration.CaptureDirPath, $"{DateTime.Now:yyyyMMdd_HHmmss}_{networkInterface}.pcap");
                // On failure the running interface stays null, so Start can be retried.
                if (!_SysHelperScriptService.StartTcpDump(networkInterface, filePath))
                {
                    return false;
                }

                _RunningInterface = networkInterface;
                return true;
            }
        }

        public bool Stop()
        {
            lock (_Lock)
            {
                // Stopping when nothing runs counts as success.
                if (_RunningInterface == null)
                {
                    return true;
                }

                var result = _SysHelperScriptService.StopTcpDump(_RunningInterface);
                // A failed stop keeps the interface recorded, so Start keeps refusing until a Stop
                // succeeds.
                if (result)
                {
                    _RunningInterface = null;
                }

                return result;
            }
        }

        /// <summary>
        /// Read without the lock; returns null when idle.
        /// </summary>
        public string GetRunningState() => _RunningInterface;

        public NetworkTcpDumpModel[] GetAllFiles()
        {
            if (!Directory.Exists(_Configuration.CaptureDirPath))
            {
                return Array.Empty<NetworkTcpDumpModel>();
            }

            return new DirectoryInfo(_Configuration.CaptureDirPath).GetFiles()
                .OrderByDescending(f => f.LastWriteTime)
                .Select(f => new NetworkTcpDumpModel { FileName = f.Name, FileLastWriteTime = f.LastWriteTime, FileLength = f.Length })
                .ToArray();
        }

        /// <summary>
        /// Goes through GetDownloadPath, so path parts are rejected and a missing file throws
        /// FileNotFoundException.
        /// </summary>
        public void DeleteFile(string fileName) => File.Delete(GetDownloadPath(fileName));

        /// <summary>
        /// Only a file name inside the capture directory is accepted.
        /// </summary>
        public string GetDownloadPath(string filename)
        {
            // Any directory part makes GetFileName differ from the input, so "sub/x.pcap" becomes
            // "x.pcap" and is rejected.
            if (string.IsNullOrWhiteSpace(filename) || Path.GetFileName(filename) != filename) throw new ArgumentOutOfRangeException(nameof(filename));

            var filePath = Path.Combine(_Configuration.CaptureDirPath, filename);
            return File.Exists(filePath) ? filePath : throw new FileNotFoundException(filename);
        }

        public bool FactoryReset(bool throwException = false)
        {
            try
            {
                // The capture is stopped before the directory is deleted; the directory is deleted
                // even when Stop returns false.
                Stop();
                if (Directory.Exists(_Configuration.CaptureDirPath))
                {
                    Directory.Delete(_Configuration.CaptureDirPath, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("NetworkTcpDumpService.FactoryReset", ex);
                // The rethrow keeps the original stack trace; otherwise the failure is only logged
                // and false is returned.
                if (throwException) throw;
                return false;
            }
        }
    }
}
