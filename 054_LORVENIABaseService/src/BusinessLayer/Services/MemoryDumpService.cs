/*
 * Produces a full memory dump of the running process by launching the runtime's createdump tool in
 * the background, then lists, deletes and zips those dumps for download. CreateDump checks the
 * administrator secret and queues CreateDumpInternal, which pauses monitoring, clears the
 * memorydump directory under the capture path, runs createdump against its own process id into the
 * dumps subdirectory, and restarts monitoring afterwards. Dump files are identified to callers by
 * their full path encoded as Base64, and every incoming path is decoded and must resolve directly
 * inside the dumps directory. StartDownloadDump zips the dumps directory in a background task into
 * the zips subdirectory and stores the outcome in a static result model that GetDownloadDumpResult
 * returns for polling. Static flags shared by all instances reject a second dump or zip while one
 * is running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Newtonsoft.Json;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// This service creates a memorydump of the dotnet core runtime.
    /// The file must be compressed so it can be downloaded
    /// </summary>
    public class MemoryDumpService : IMemoryDumpService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Static and shared by all instances; it guards only the scheduling of the dump task in
        /// CreateDump, not the in-progress check inside CreateDumpInternal.
        /// </summary>
        private static readonly object _LockStartCreateDump = new object();
        /// <summary>
        /// True for the duration of a dump; a call arriving while it is set is rejected and only
        /// logged. Being static, the guard spans every service instance.
        /// </summary>
        private static bool _IsRunningCreateDump = false;
        /// <summary>
        /// True while the background zip of StartDownloadDump runs; a second start meanwhile ends
        /// its own task with an exception that nobody observes, leaving the current result
        /// untouched.
        /// </summary>
        private static bool _IsRunningDownloadDump = false;
        /// <summary>
        /// Result of the latest download, replaced at the start of each run; it stays null until
        /// the first download task runs, and GetDownloadDumpResult throws in that state.
        /// </summary>
        private static MemoryDumpResultModel? _DownloadDumpResultModel = null;

        private readonly IModelConfiguration _ModelConfiguration;
        private readonly ISystemInfoService _SystemInfoService;
        private readonly ISystemversionGetHandler _SystemversionGetHandler;
        private readonly IProcessExecuteHandler _ProcessExecuteHandler;
        private readonly IAdministratorSecretCheckHandler _AdministratorSecretCheckHandler;
        private readonly INetAppUeberwachungStartHandler _NetAppUeberwachungStartHandler;
        private readonly INetAppUeberwachungStopHandler _NetAppUeberwachungStopHandler;
        private readonly INetAppStartedCreateHandler _NetAppStartedCreateHandler;
        private readonly INetAppStartedDeleteHandler _NetAppStartedDeleteHandler;

        // the createdump path is independend of system archtecture (arm, arm64, amd64). dotnet core has the same behavior
        private readonly string _MemoryDumpBaseDirectoryName = "memorydump";
        /// <summary>
        /// Dumps and zips live side by side under CaptureDirPath/memorydump, so zipping the dumps
        /// directory never picks up the zip being written.
        /// </summary>
        private readonly string _MemoryDumpFilesSubDirectoryName = "dumps";
        private readonly string _MemoryDumpFileExtension = ".dmp";
        private readonly string _ZipFilesSubDirectoryName = "zips";
        private readonly string _ZipDownloadFileExtension = ".zip";
        /// <summary>
        /// Points at the runtime copy shipped under the app directory; the last folder name is the
        /// version of the runtime this process is running on.
        /// </summary>
        private readonly string _NetRuntimeSubDirectory = Path.Combine("dotnetcore_runtime", "shared", "Microsoft.NETCore.App", Environment.Version.ToString());
        private readonly string _ExecuteableFileName = "createdump";

        /// <summary>
        /// Creates a new instance of class MemoryDumpService.
        /// </summary>
        /// <param name="modelConfiguration">A model configuration instance.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public MemoryDumpService(IModelConfiguration modelConfiguration,
                                 ISystemInfoService systemInfoService,
                                 ISystemversionGetHandler sysversionGetHandler,
                                 IProcessExecuteHandler processExecuteHandler,
                                 IAdministratorSecretCheckHandler administratorSecretCheckHandler,
                                 INetAppUeberwachungStartHandler netAppUeberwachungStartHandler,
                                 INetAppUeberwachungStopHandler netAppUeberwachungStopHandler,
                                 INetAppStartedCreateHandler netAppStartedCreateHandler,
                                 INetAppStartedDeleteHandler netAppStartedDeleteHandler)
        {
            // Each of the nine dependencies is required; a null one fails construction at once
            // rather than during a later background dump.
            _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
            _SystemInfoService = systemInfoService ?? throw new ArgumentNullException(nameof(systemInfoService));
            _SystemversionGetHandler = sysversionGetHandler ?? throw new ArgumentNullException(nameof(sysversionGetHandler));
            _ProcessExecuteHandler = processExecuteHandler ?? throw new ArgumentNullException(nameof(processExecuteHandler));
            _AdministratorSecretCheckHandler = administratorSecretCheckHandler ?? throw new ArgumentNullException(nameof(administratorSecretCheckHandler));
            _NetAppUeberwachungStartHandler = netAppUeberwachungStartHandler ?? throw new ArgumentNullException(nameof(netAppUeberwachungStartHandler));
            _NetAppUeberwachungStopHandler = netAppUeberwachungStopHandler ?? throw new ArgumentNullException(nameof(netAppUeberwachungStopHandler));
            _NetAppStartedCreateHandler = netAppStartedCreateHandler ?? throw new ArgumentNullException(nameof(netAppStartedCreateHandler));
            _NetAppStartedDeleteHandler = netAppStartedDeleteHandler ?? throw new ArgumentNullException(nameof(netAppStartedDeleteHandler));
        }

        #region CreateDump

        /// <summary>
        /// Create a memory dump
        /// </summary>
        public void CreateDump(string isAllowedSecret)
        {
            _logger.LORVENIATraceFormat("{0}.{1} enter", nameof(MemoryDumpService), nameof(CreateDump));
            try
            {
                // The secret is checked before any task is queued, so an unauthorised caller gets
                // the BusinessLayerException synchronously and nothing is stopped or deleted.
                if (!this._AdministratorSecretCheckHandler.Check(isAllowedSecret))
                {
                    throw new BusinessLayerException(Resources.ModelTextBaseService.MemoryDumpService_Create_Error_NotAllowed);
                }

                lock (_LockStartCreateDump)
                {
                    _logger.LORVENIATraceFormat("MemoryDumpService.Create Task ...");
                    // Fire-and-forget: CreateDump returns right away, and any failure, including
                    // the in-progress rejection, is only logged inside CreateDumpInternal and
                    // never reaches this caller.
                    _ = Task.Run(CreateDumpInternal).ConfigureAwait(false);
                    _logger.LORVENIATraceFormat("MemoryDumpService.Create Task created");
                }
            }
            finally
            {
                _logger.LORVENIATraceFormat("{0}.{1} leave", nameof(MemoryDumpService), nameof(CreateDump));
            }
        }

        /// <summary>
        /// Create the dump file with createdump executeable
        /// </summary>
        private void CreateDumpInternal()
        {
            // 60 * 1000 * 60 = 3,600,000, passed as the createdump timeout; the chmod call passes
            // 10000 in the same parameter.
            var time60Minutes = 60 * 1000 * 60;
            try
            {
                // This throw sits before the inner try, so a rejected second call skips the
                // finally below and leaves the running dump's flag and stopped monitoring as they
                // are.
                if (_IsRunningCreateDump)
                {
                    throw new BusinessLayerException(Resources.ModelTextBaseService.MemoryDumpService_RunDump_Error_InProgress_Display);
                }

                _IsRunningCreateDump = true;
                try
                {
                    // we need a short delay, because the response for message IDE_MEMORYDUMP_CREATE must transmitted before stopping da_agent (via NetAppUeberwachungStopHandler)
                    Task.Delay(2000).Wait();
                    _logger.LORVENIAInfo(Resources.ModelTextBaseService.MemoryDumpService_RunDump_Message_InProgressStart_Display);

                    // The started marker is removed and monitoring stopped before the tool runs;
                    // the finally block undoes both in reverse order whether or not the dump
                    // succeeds.
                    _NetAppStartedDeleteHandler.DeleteFile();
                    _NetAppUeberwachungStopHandler.Stop();
                    // Clearing the whole memorydump tree leaves at most the new dump after a run;
                    // a cleanup failure returns false and is ignored here, so the dump still
                    // proceeds.
                    CleanupMemoryDumpDirectory();

                    var createDumpCmd = Path.Combine(_ModelConfiguration.AppDirPath, _NetRuntimeSubDirectory, _ExecuteableFileName);
                    // chmod failures are only logged inside MakeExecutable, so the attempt to run
                    // createdump goes ahead regardless.
                    MakeExecutable(createDumpCmd);

                    // Throws BusinessLayerException if the dumps directory can't be created; the
                    // outer catch logs it and the finally still restarts monitoring.
                    var createDumpDirectory = CreateMemoryDumpFilesDirectoryIfNotExists();
                    var createDumpFile = CreateMemoryDumpFileName();
                    var createDumpFilePath = Path.Combine(createDumpDirectory, createDumpFile);

                    // The target pid is this process, so the dump captures the service itself.
                    var pid = GetCurrentProcessId();
                    // createdump arguments: --full requests a full dump, --name sets the output
                    // file, and the pid comes last.
                    var args = new[] { "--full", "--name", createDumpFilePath, $"{pid}" };
                    _logger.LORVENIADebug("CreateInternal CmdFile '{0}', DumpFile '{1}' ProcessId '{2}'", createDumpCmd, createDumpFilePath, pid.ToString());
                    var processExecuteResult = _ProcessExecuteHandler.Execute(createDumpCmd, args, time60Minutes);
                    LogProcessExecuteResults(processExecuteResult, _ExecuteableFileName);
                    // A non-zero exit code is logged but not thrown, so the finally runs the same
                    // way as on success.
                    if (processExecuteResult.ExitCode != 0)
                    {
                        _logger.LORVENIAError("CreateInternal Execute returned ExitCode '{0}'", null, processExecuteResult.ExitCode.ToString());
                    }
                    else
                    {
                        _logger.LORVENIAInfo(Resources.ModelTextBaseService.MemoryDumpService_RunDump_Message_Finished_Display + " File '" + createDumpFilePath + "'");
                    }
                }
                finally
                {
                    // Runs after each attempt that got past the in-progress check, including
                    // failed ones, restoring monitoring and the started marker.
                    _IsRunningCreateDump = false;
                    _NetAppUeberwachungStartHandler.Start();
                    _NetAppStartedCreateHandler.CreateFile();
                }
            }
            catch (Exception ex)
            {
                // Catches anything from the check, the dump or the finally block, so nothing
                // escapes the background task.
                _logger.LORVENIAFatal("MemoryDumpService.CreateInternal", ex);
            }
        }

        /// <summary>
        /// Null results are ignored; stderr lines are logged as errors, stdout lines only when
        /// debug logging is on, and each half has its own try so a failure in one does not suppress
        /// the other.
        /// </summary>
        private static void LogProcessExecuteResults(ProcessExecuteResultModel? processExecuteResult, string cmd)
        {
            if (processExecuteResult == null)
            {
                return;
            }

            try
            {
                if (processExecuteResult.Errors?.Count > 0)
                {
                    foreach (var error in processExecuteResult.Errors)
                    {
                        _logger.LORVENIAError("[stderr]Process '{0}' {1}", null, cmd, error);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Error LogProcessExecuteResults Errors", ex);
            }

            try
            {
                if (processExecuteResult.Outputs?.Count > 0 && _logger.IsDebugEnabled)
                {
                    foreach (var output in processExecuteResult.Outputs)
                    {
                        _logger.LORVENIADebug("[stdout]Process '{0}' {1}", cmd, output);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Error LogProcessExecuteResults Outputs", ex);
            }
        }

        private static int GetCurrentProcessId()
        {
            // The Process object is disposed right after reading Id; the id itself remains valid
            // for the running process.
            using var process = Process.GetCurrentProcess();
            return process.Id;
        }

        /// <summary>
        /// Runs chmod +x on the given file with a timeout of 10000; a non-zero exit code or
        /// exception is only logged, never rethrown.
        /// </summary>
        private void MakeExecutable(string file)
        {
            var cmd = "chmod";
            var args = new[] { "+x", file };
            try
            {
                var processExecuteResult = _ProcessExecuteHandler.Execute("chmod", args, 10000);
                LogProcessExecuteResults(processExecuteResult, cmd);
                if (processExecuteResult.ExitCode != 0)
                {
                    _logger.LORVENIAError("Cmd '{0}' File '{1}' returned ExitCode '{2}'", null, cmd, file, processExecuteResult.ExitCode.ToString());
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(MakeExecutable)} Cmd '{cmd}' File '{file}'", ex);
            }
        }

        private string GetMemoryDumpBaseDirectoryPath()
        {
            // Root of everything this service writes, CaptureDirPath/memorydump, emptied by
            // CleanupMemoryDumpDirectory.
            return Path.Combine(_ModelConfiguration.CaptureDirPath, _MemoryDumpBaseDirectoryName);
        }

        private string GetMemoryDumpFilesDirectoryPath()
        {
            return Path.Combine(GetMemoryDumpBaseDirectoryPath(), _MemoryDumpFilesSubDirectoryName);
        }

        private string GetZipFilesDirectoryPath()
        {
            return Path.Combine(GetMemoryDumpBaseDirectoryPath(), _ZipFilesSubDirectoryName);
        }

        /// <summary>
        /// Removes all files of memory dump directory and subdirectories if existing
        /// </summary>
        /// <returns></returns>
        private bool CleanupMemoryDumpDirectory()
        {
            // Returns true when the directory doesn't exist or every entry was deleted, false when
            // a delete threw; deletion stops at the first failure, so later entries may remain.
            bool result = true;
            try
            {
                var directoryInfo = new DirectoryInfo(GetMemoryDumpBaseDirectoryPath());
                if (!directoryInfo.Exists)
                {
                    // nothing to cleanup
                    return result;
                }

                _logger.LORVENIADebug("CleanupMemoryDumpDirectory delete  ...");
                // The base directory itself is kept; only its files and subdirectories such as
                // dumps and zips are removed.
                foreach (var file in directoryInfo.GetFiles())
                {
                    file.Delete();
                }

                foreach (var dir in directoryInfo.GetDirectories())
                {
                    dir.Delete(true);
                }

                _logger.LORVENIADebug("CleanupMemoryDumpDirectory files deleted");
            }
            catch (Exception ex)
            {
                result = false;
                _logger.LORVENIAFatal(nameof(CleanupMemoryDumpDirectory), ex);
            }

            return result;
        }

        private string CreateMemoryDumpFilesDirectoryIfNotExists()
        {
            try
            {
                var createDumpDirectory = GetMemoryDumpFilesDirectoryPath();
                if (Directory.Exists(createDumpDirectory))
                {
                    return createDumpDirectory;
                }

                // CreateDirectory also creates memorydump and any other missing parent under the
                // capture path.
                Directory.CreateDirectory(createDumpDirectory);
                return createDumpDirectory;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(CreateMemoryDumpFilesDirectoryIfNotExists), ex);
                // The original exception is logged here and replaced by a BusinessLayerException
                // carrying a localised message.
                throw new BusinessLayerException(Resources.ModelTextBaseService.MemoryDumpService_CreateMemoryDumpDirectoryIfNotExists_Create_Failed);
            }
        }

        private string CreateMemoryDumpFileName()
        {
            // A missing system info or identity leaves empty parts in the name, for example
            // "..._LORVENIA__.dmp".
            var deviceIdentity = _SystemInfoService.GetSystemInfo()?.DeviceIdentity;
            // The timestamp uses local time and the "yyyyddMM_HHmmss" pattern; Replace strips
            // every space from the finished name, so a device type or serial with spaces is joined
            // up.
            return $"{DateTime.Now.ToString("yyyyddMM_HHmmss")}_LORVENIA_{deviceIdentity?.DeviceType}_{deviceIdentity?.SerialNumber}{_MemoryDumpFileExtension}".Replace(" ", string.Empty);
        }

        /// <summary>
        /// Convert path string to a base64 string
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static string? ConvertToBase64String(string? path)
        {
            // Null, empty or whitespace input yields null, which leaves FilePathBase64 null in the
            // listing.
            if (string.IsNullOrWhiteSpace(path))
            {
                return null;
            }

            // UTF-8 bytes, then standard Base64: "a.dmp" becomes "YS5kbXA=".
            var plainTextBytes = Encoding.UTF8.GetBytes(path);
            return Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Convert base64 string to a plain path string
        /// </summary>
        /// <param name="pathBase64"></param>
        /// <returns></returns>
        public static string? ConvertFromBase64String(string? pathBase64)
        {
            // Null or whitespace input is returned unchanged; invalid Base64 makes
            // Convert.FromBase64String throw FormatException.
            if (string.IsNullOrWhiteSpace(pathBase64))
            {
                return pathBase64;
            }

            var base64EncodedBytes = Convert.FromBase64String(pathBase64);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Convert base64 string to a full path of a file located directly in the memory dump files directory
        /// </summary>
        /// <param name="filePathBase64"></param>
        /// <returns></returns>
        private string GetDumpFilePathFromBase64String(string filePathBase64)
        {
            // GetFullPath resolves relative segments such as "..", so the check below compares
            // resolved paths.
            var dumpFilePath = Path.GetFullPath(ConvertFromBase64String(filePathBase64)!);
            // TrimEndingDirectorySeparator makes the directory string match what GetDirectoryName
            // returns, which carries no trailing separator.
            var dumpFilesDirectory = Path.TrimEndingDirectorySeparator(Path.GetFullPath(GetMemoryDumpFilesDirectoryPath()));
            // Only a file directly in the dumps directory passes: with dumps at
            // /cap/memorydump/dumps, "/cap/memorydump/dumps/x.dmp" is accepted, while
            // ".../dumps/sub/x.dmp", ".../zips/x.zip" or a path ending in a separator are
            // rejected. The comparison is ordinal, so case must match exactly.
            if (string.IsNullOrEmpty(Path.GetFileName(dumpFilePath)) ||
                !string.Equals(Path.GetDirectoryName(dumpFilePath), dumpFilesDirectory, StringComparison.Ordinal))
            {
                throw new ArgumentException("path is not located in the memory dump directory", nameof(filePathBase64));
            }

            return dumpFilePath;
        }

        #endregion

        #region GetAllDumpFiles

        /// <summary>
        /// Get all memory dump files
        /// </summary>
        /// <returns></returns>
        public MemoryDumpModel[] GetAllDumpFiles()
        {
            _logger.LORVENIATraceFormat("{0}.{1} enter", nameof(MemoryDumpService), nameof(GetAllDumpFiles));
            try
            {
                // Only top-level .dmp files of the dumps subdirectory are listed, so version.txt
                // written there by AddVersionInfo and the zips directory stay out of the result.
                var basePath = GetMemoryDumpFilesDirectoryPath();
                var directory = new DirectoryInfo(basePath);
                // if not exists we have a valid result with empty list so we have ' scenario - no dump files found' on server site
                if (!directory.Exists)
                {
                    _logger.LORVENIADebug("'{0}' not exists", basePath);
                    return Array.Empty<MemoryDumpModel>();
                }

                var files = directory.GetFiles("*" + _MemoryDumpFileExtension, SearchOption.TopDirectoryOnly);
                _logger.LORVENIADebug("MemoryDumpService.GetAllFiles '{0}' files found in '{1}'", files.Length.ToString(), basePath);
                var resultList = new List<MemoryDumpModel>();
                foreach (var file in files)
                {
                    resultList.Add(new MemoryDumpModel
                    {
                        FileName = file.Name,
                        FileLength = file.Length,
                        FileLastWriteTime = file.LastWriteTime,
                        FilePathBase64 = ConvertToBase64String(file.FullName)
                    });
                }
                return resultList.ToArray();
            }
            finally
            {
                _logger.LORVENIATraceFormat("{0}.{1} leave", nameof(MemoryDumpService), nameof(GetAllDumpFiles));
            }
        }

        #endregion

        #region DeleteFile

        /// <summary>
        /// Delete a memory dump file
        /// </summary>
        public void DeleteFile(string filePathBase64)
        {
            // Blank input is rejected before logging; a path outside the dumps directory throws
            // ArgumentException out of this method, while a valid path to a missing file is only
            // logged.
            if (string.IsNullOrWhiteSpace(filePathBase64))
            {
                throw new ArgumentNullException(nameof(filePathBase64));
            }

            _logger.LORVENIATraceFormat("{0}.{1} File '{2}' enter", nameof(MemoryDumpService), nameof(DeleteFile), filePathBase64);
            try
            {
                var dumpFilePath = GetDumpFilePathFromBase64String(filePathBase64);
                if (!File.Exists(dumpFilePath))
                {
                    _logger.LORVENIAError("memory dumpfile '{0}' not found. can't delete", null, dumpFilePath);
                    return;
                }

                File.Delete(dumpFilePath);
                _logger.LORVENIADebug("memory dump '{0}' deleted", dumpFilePath);
                return;
            }
            finally
            {
                _logger.LORVENIATraceFormat("{0}.{1} File '{2}' leave", nameof(MemoryDumpService), nameof(DeleteFile), filePathBase64);
            }
        }

        /// <summary>
        /// Deletes files and stale directories independent of creation date
        /// </summary>
        /// <param name="throwException">true for exceptionhandling</param>
        public bool FactoryReset(bool throwException = false)
        {
            _logger.LORVENIATraceFormat("{0}.{1} enter", nameof(MemoryDumpService), nameof(FactoryReset));
            try
            {
                _logger.LORVENIAInfo("MemoryDumpService.FactoryReset ...");
                // CleanupMemoryDumpDirectory catches its own exceptions and reports them as false,
                // which is passed through as the result.
                var result = CleanupMemoryDumpDirectory();
                _logger.LORVENIAInfo("MemoryDumpService FactoryReset Result '{0}'", result.ToString());
                return result;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Error while MemoryDumpService.FactoryReset", ex);
                // With throwException false, any exception reaching here becomes a false return.
                if (throwException)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                _logger.LORVENIATraceFormat("{0}.{1} leave", nameof(MemoryDumpService), nameof(FactoryReset));
            }
        }

        #endregion

        #region DownloadDumpFile

        /// <summary>
        /// Start a zip of a directory and all files and subdirectories
        /// </summary>
        public void StartDownloadDump(string filePathBase64)
        {
            _logger.LORVENIATraceFormat("{0}.{1} enter", nameof(MemoryDumpService), nameof(StartDownloadDump));
            // Blank input throws synchronously; any other problem, including a path outside the
            // dumps directory, is reported through the result model because the check runs inside
            // the task.
            if (string.IsNullOrWhiteSpace(filePathBase64))
            {
                throw new ArgumentNullException(nameof(filePathBase64));
            }

            try
            {
                _ = Task.Run(() =>
                    {
                        // This throw sits outside the try, so the running zip's flag and result
                        // model are left as they are and the exception stays in the discarded
                        // task.
                        if (_IsRunningDownloadDump)
                        {
                            throw new InvalidOperationException("download dump already in progress");
                        }
                        _IsRunningDownloadDump = true;
                        // A fresh model is published at once, so GetDownloadDumpResult reports
                        // IsCompleted false while the zip is built instead of the previous
                        // outcome.
                        _DownloadDumpResultModel = new MemoryDumpResultModel { IsCompleted = false };
                        try
                        {
                            try
                            {
                                var dumpFilePath = GetDumpFilePathFromBase64String(filePathBase64);
                                _logger.LORVENIADebug("MemoryDumpService.StartDownloadDump '{0}' ...", dumpFilePath);
                                _DownloadDumpResultModel.FilePathBase64 = CreateZipFromDirectory(dumpFilePath);
                                _logger.LORVENIADebug("MemoryDumpService.StartDownloadDump '{0}' completed", dumpFilePath);
                            }
                            finally
                            {
                                // The inner finally runs before the outer catch, so on failure
                                // IsCompleted and the cleared flag are set first and ErrorMessage
                                // is assigned just afterwards.
                                _DownloadDumpResultModel.IsCompleted = true;
                                _IsRunningDownloadDump = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            _DownloadDumpResultModel.ErrorMessage = ex.Message;
                            _logger.LORVENIAError("Error " + nameof(MemoryDumpService) + '.' + nameof(StartDownloadDump) + $" '{filePathBase64}'", ex);
                        }
                    }).ConfigureAwait(false);
            }
            finally
            {
                _logger.LORVENIATraceFormat("{0}.{1} leave", nameof(MemoryDumpService), nameof(StartDownloadDump));
            }
        }

        /// <summary>
        /// Get the result of the started download dump
        /// </summary>
        public MemoryDumpResultModel GetDownloadDumpResult()
        {
            // Before the first download task has run there is no result, reported as
            // ArgumentNullException; afterwards the same static model, shared by all instances, is
            // returned.
            if (_DownloadDumpResultModel == null)
            {
                throw new ArgumentNullException(nameof(_DownloadDumpResultModel));
            }
            return _DownloadDumpResultModel;
        }

        /// <summary>
        /// Zip a directory and all files and subdirectories
        /// </summary>
        /// <param name="dumpFilePath">File with full path to dump file</param>
        /// <returns>Full path to .zip file as base64 string</returns>
        private string CreateZipFromDirectory(string dumpFilePath)
        {
            // The zip source is the whole directory of the dump, the dumps directory, so every
            // file in it goes into the archive, not only the selected dump.
            var directoryPath = Path.GetDirectoryName(dumpFilePath);
            if (!Directory.Exists(directoryPath))
            {
                throw new BusinessLayerException(Resources.ModelTextBaseService.MemoryDumpService_CreateZip_ZipSourceDirectoryNotFound);
            }

            // Writes version.txt into that directory first so the archive carries runtime and
            // system details; a failure there is only logged.
            AddVersionInfo(directoryPath);

            var zipFilesDirectory = new DirectoryInfo(GetZipFilesDirectoryPath());
            if (zipFilesDirectory.Exists)
            {
                // The zips directory is removed and recreated on every download, so only the
                // newest zip exists.
                zipFilesDirectory.Delete(true);
            }

            zipFilesDirectory.Create();
            // The archive is named after the dump: "x.dmp" yields "x.zip".
            var zipFileName = Path.GetFileNameWithoutExtension(dumpFilePath) + _ZipDownloadFileExtension;
            var zipFilePath = Path.Combine(zipFilesDirectory.FullName, zipFileName);
            _logger.LORVENIADebug("MemoryDumpService.CreateZipFromDirectory creating zip from '{0}' to '{1}' ...", directoryPath!, zipFilePath);
            // includeBaseDirectory false puts the files at the archive root; the freshly created
            // zips directory ensures no file already exists at zipFilePath.
            ZipFile.CreateFromDirectory(directoryPath!, zipFilePath, CompressionLevel.Optimal, false);
            var zipFile = new FileInfo(zipFilePath);
            // A missing or empty archive becomes a BusinessLayerException, which ends up in the
            // result model's ErrorMessage.
            if (!zipFile.Exists)
            {
                throw new BusinessLayerException(Resources.ModelTextBaseService.MemoryDumpService_CreateZip_ZipFileNotFound);
            }
            if (zipFile.Length <= 0)
            {
                throw new BusinessLayerException(Resources.ModelTextBaseService.MemoryDumpService_CreateZip_ZipFileEmpty);
            }
            _logger.LORVENIADebug("MemoryDumpService.CreateZipFromDirectory created '{0}'", zipFilePath);
            // The Base64 full path of the zip becomes FilePathBase64 on the result model.
            var result = ConvertToBase64String(zipFilePath);
            return result!;
        }

        #endregion

        #region helper

        /// <summary>
        /// Writes three UTF-8 lines: the runtime version, then the system info and the system
        /// version result each serialised as one JSON line; any failure is logged and swallowed so
        /// zipping continues.
        /// </summary>
        private void AddVersionInfo(string path)
        {
            try
            {
                var configFilePath = Path.Combine(path, "version.txt");
                if (File.Exists(configFilePath))
                {
                    File.Delete(configFilePath);
                }

                var lorveniaSystemInfoModelJson = JsonConvert.SerializeObject(_SystemInfoService.GetSystemInfo());
                var sysVersionGetResultBaseModelJson = JsonConvert.SerializeObject(_SystemversionGetHandler.Get());
                string[] lines = [
                    $".NET-Runtimeversion {Environment.Version}",
                    lorveniaSystemInfoModelJson,
                    sysVersionGetResultBaseModelJson
                    ];
                File.WriteAllLines(configFilePath, lines, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("MemoryDumpService.AddVersionInfo", ex);
            }
        }

        #endregion

    }
}
