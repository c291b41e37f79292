/*
 * Builds a diagnostic report and mails it as a zip file. The report holds a summary text with JSON
 * snapshots of device state and environment variables, plus copies of XML, conf, VPN, log and
 * SQLite files. Files are gathered in a random folder under the temp directory inside DataDirPath,
 * zipped into the zip directory, and the temp folder is deleted. Setup must run first, because the
 * mail addresses, telemetry client and result model live in static fields shared by every
 * instance. StartCreateAndSendErrorReport does the work on a background task and returns the
 * report ID at once. Callers then poll GetResult and can fetch a zip that was kept after a failed
 * send through Download, using the Base64 path token.
 */
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Mail.Service.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.HealthMonitoring;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using Microsoft.ApplicationInsights;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class ErrorReportingService : IErrorReportingService
    {
        /// <summary>
        /// Static and resolved once against the entry assembly's log4net repository, so every
        /// instance writes to the same service logger.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly ILogfileInfoReaderService _LogfileInfoReaderService;
        private readonly ISystemInfoService _SystemInfoService;
        private readonly ISystemImageService _SystemImageService;
        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly IDeviceRegisterService _DeviceRegisterService;
        private readonly IEventService _EventService;
        private readonly INetworkMonitorService _NetworkMonitorService;
        private readonly INetworkService _NetworkService;
        private readonly IRestartRequiredService _RestartRequiredService;
        private readonly IEmailService _EmailService;
        private readonly IModelConfiguration _ModelConfiguration;
        /// <summary>
        /// Not readonly because Setup assigns it after construction; it may stay null, in which
        /// case SendAppInsightsTraceEvent only logs and returns.
        /// </summary>
        private TelemetryClient _TelemetryClient;

        private readonly ISystemversionGetHandler _SystemVersionGetHandler;

        /// <summary>
        /// Static, so it is shared by all instances. The background task sets it at the start of a
        /// report and clears it in its finally block; a start while it is set throws
        /// InvalidOperationException inside that task.
        /// </summary>
        static bool _IsCreating = false;
        private readonly string _ZipFileExtension = ".zip";
        /// <summary>
        /// Subfolder of DataDirPath that holds the finished zip. ZipFileCreateFromDirectory deletes
        /// and recreates it for each report, so it holds at most one report at a time.
        /// </summary>
        readonly static string _ZipDirectoryName = "systemreportzip";
        /// <summary>
        /// Subfolder of DataDirPath under which each report gets its own random working folder,
        /// which CreateZip deletes when it ends.
        /// </summary>
        readonly static string _TempDirectoryName = "systemreporttemp";

        /// <summary>
        /// These static addresses are written only by Setup, so the last Setup call on any instance
        /// decides them for all instances.
        /// </summary>
        static string _FromEmail;
        static string _ToEmail;
        /// <summary>
        /// Shared result that GetResult returns; Setup creates it and each background run replaces
        /// it, so pollers see the most recent report only.
        /// </summary>
        static ErrorReportingResultModel _ResultModel;
        /// <summary>
        /// Written at the root of the working folder, so it ends up at the root of the zip because
        /// the base directory is not included.
        /// </summary>
        readonly string _SummaryInfoFileName = "systemreport_summary.txt";

        /// <summary>
        /// Character class built from every file-name character the platform rejects, escaped for
        /// regex use; CreateFileName replaces each match with an underscore.
        /// </summary>
        static readonly Regex _InvalidFilenameCharsRegex = new Regex($"[{Regex.Escape(new string(Path.GetInvalidFileNameChars()))}]",
           RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);


        /// <summary>
        /// Every dependency is required and a null one throws ArgumentNullException with its
        /// parameter name. Nothing is read from configuration here, so Setup is still needed before
        /// any report can be mailed.
        /// </summary>
        public ErrorReportingService(
          ILogfileInfoReaderService logfileInfoReaderService,
          IDeviceIdentityService deviceIdentityService,
          ISystemInfoService systemInfoService,
          ISystemImageService systemImageService,
          IDeviceRegisterService deviceRegisterService,
          IEventService eventService,
          INetworkMonitorService networkMonitorService,
          IRestartRequiredService restartRequiredService,
          IEmailService emailService,
          IModelConfiguration modelConfiguration,
          INetworkService networkService,
          ISystemversionGetHandler systemversionGetHandler)
        {
            this._LogfileInfoReaderService = logfileInfoReaderService ?? throw new ArgumentNullException(nameof(logfileInfoReaderService));
            this._DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            this._SystemInfoService = systemInfoService ?? throw new ArgumentNullException(nameof(systemInfoService));
            this._SystemImageService = systemImageService ?? throw new ArgumentNullException(nameof(systemImageService));
            this._DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            this._EventService = eventService ?? throw new ArgumentNullException(nameof(eventService));
            this._NetworkMonitorService = networkMonitorService ?? throw new ArgumentNullException(nameof(networkMonitorService));
            this._RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
            this._EmailService = emailService ?? throw new ArgumentNullException(nameof(emailService));
            this._ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
            this._NetworkService = networkService ?? throw new ArgumentNullException(nameof(networkService));
            this._SystemVersionGetHandler = systemversionGetHandler ?? throw new ArgumentNullException(nameof(systemversionGetHandler));
        }

        /// <summary>
        /// Must be called before StartCreateAndSendErrorReport, GetToEmail or GetResult. A missing
        /// configuration throws. A blank sender or recipient setting throws as well, and nothing is
        /// stored in that case. The telemetry client may be null.
        /// </summary>
        public void Setup(IConfiguration configuration, TelemetryClient telemetryClient)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            // Read from the AppSettings section; a value of only whitespace counts as missing.
            string fromEmail = configuration["AppSettings:FromMail"];
            if (string.IsNullOrWhiteSpace(fromEmail))
            {
                // The single-string ArgumentNullException constructor takes a parameter name, so
                // this text ends up as ParamName rather than as the message.
                throw new ArgumentNullException("FromEmail null or empty in AppSettings");
            }

            string toEmail = configuration["AppSettings:ToMail"];
            if (string.IsNullOrWhiteSpace(toEmail))
            {
                throw new ArgumentNullException("ToEmail null or empty in AppSettings");
            }

            _FromEmail = fromEmail;
            _ToEmail = toEmail;
            _TelemetryClient = telemetryClient;
            // A fresh, not-completed result lets GetResult answer before the first report has
            // started.
            _ResultModel = new ErrorReportingResultModel { IsCompleted = false };
        }

        /// <summary>
        /// Throws while Setup has not stored a recipient, because the static field is still null.
        /// </summary>
        public string GetToEmail()
        {
            if (string.IsNullOrWhiteSpace(_ToEmail))
            {
                throw new ArgumentNullException(nameof(_ToEmail));
            }

            return _ToEmail;
        }

        /// <summary>
        /// The order of steps matters here. Leftovers are removed first, then a new working folder
        /// is filled and zipped into the separate zip directory. The working folder is deleted in
        /// the finally block, while the zip survives because it lives outside it. The returned path
        /// is the full path of that zip.
        /// </summary>
        private string CreateZip(ErrorReportingModel errorReportingModel)
        {
            // Cleanup
            CleanupPreviousReportFiles();

            // Path.GetRandomFileName yields a name such as "k3j2x1qa.p0w", so each report works in
            // its own folder like DataDirPath/systemreporttemp/k3j2x1qa.p0w.
            string destinationPath = Path.Combine(Path.Combine(this._ModelConfiguration.DataDirPath, _TempDirectoryName), Path.GetRandomFileName());

            try
            {
                // Create directory
                Directory.CreateDirectory(destinationPath);
                // Copy informations to directory
                CopyAllInformation(destinationPath, errorReportingModel);
                // Create zip file
                string filePath = ZipFileCreateFromDirectory(destinationPath, errorReportingModel);

                // The zip must exist and be non-empty; either failure throws a
                // BusinessLayerException with a resource text.
                FileInfo fi = new FileInfo(filePath);
                if (!fi.Exists)
                {
                    throw new BusinessLayerException(ModelTextBaseService.ErrorReportingService_Create_ZipFileNotFound);
                }
                if (fi.Length <= 0)
                {
                    throw new BusinessLayerException(ModelTextBaseService.ErrorReportingService_Create_ZipFileEmpty);
                }

                return filePath;
            }
            finally
            {
                // Runs on success and failure alike. DeleteDirectory logs its own errors instead
                // of throwing, so it cannot replace an exception coming from the try block.
                DeleteDirectory(destinationPath);
            }
        }

        /// <summary>
        /// Cleanup previous failed report
        /// </summary>
        private void CleanupPreviousReportFiles()
        {
            // Errors are only logged, so a cleanup problem never stops the new report. A blank or
            // missing DataDirPath makes the method return without deleting anything.
            try
            {
                if (string.IsNullOrWhiteSpace(_ModelConfiguration.DataDirPath) ||
                    !Directory.Exists(_ModelConfiguration.DataDirPath))
                {
                    return;
                }

                // cleanup zip directory
                DeleteDirectory(Path.Combine(_ModelConfiguration.DataDirPath, _ZipDirectoryName));
                // cleanup temp directory
                DeleteDirectory(Path.Combine(_ModelConfiguration.DataDirPath, _TempDirectoryName));
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError(nameof(ErrorReportingService) + "." + nameof(CleanupPreviousReportFiles), ex);
            }
        }

        /// <summary>
        /// The address checks throw before the try block, so a missing address propagates to the
        /// caller. Everything after them is caught, so a failed send comes back as a result with
        /// IsSucceedSendMail false and the exception message, not as an exception.
        /// </summary>
        private ErrorReportingResultModel SendEmail(ErrorReportingModel errorReportingModel, string subject, string attachmentPath = null)
        {
            if (errorReportingModel == null)
            {
                throw new ArgumentNullException(nameof(errorReportingModel));
            }
            if (string.IsNullOrWhiteSpace(_FromEmail))
            {
                _logger.LORVENIAError(nameof(ErrorReportingService) + "." + nameof(SendEmail) + " FromEmail null or empty");
                throw new BusinessLayerException(ModelTextBaseService.ErrorReportingService_SendEmail_FromEMailNotFound);
            }
            if (string.IsNullOrWhiteSpace(_ToEmail))
            {
                _logger.LORVENIAError(nameof(ErrorReportingService) + "." + nameof(SendEmail) + " ToEmail null or empty");
                throw new BusinessLayerException(ModelTextBaseService.ErrorReportingService_SendEmail_ToEMailNotFound);
            }

            var resultModel = new ErrorReportingResultModel { IsCompleted = false };

            try
            {
                if (!string.IsNullOrWhiteSpace(attachmentPath))
                {
                    // Set before sending, so the token is present even when the mail fails. That
                    // is the case in which the zip is kept and can be fetched with Download.
                    resultModel.FilePathBase64 = ConvertToBase64String(attachmentPath);
                }

                if (string.IsNullOrWhiteSpace(subject))
                {
                    // A null or blank subject is replaced by the device-based default subject.
                    subject = CreateEmailSubject();
                }

                string content = CreateEmailContent(errorReportingModel);

                // The attachment array always has one element, which is null when no attachment
                // path was given.
                this._EmailService.SendTextMail(_FromEmail, _ToEmail, subject, content, new string[] { attachmentPath });
                resultModel.IsSucceedSendMail = true;
                _logger.LORVENIADebug(nameof(ErrorReportingService) + "." + nameof(SendEmail) + " Email sent to '{0}'", _ToEmail);
            }
            catch (Exception ex)
            {
                // Only the message is kept in the result; the full exception goes to the log.
                resultModel.ErrorMessage = ex.Message.ToString();
                resultModel.IsSucceedSendMail = false;
                _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(SendEmail), ex);
            }
            return resultModel;
        }

        /// <summary>
        /// Gives the caller's model a new GUID as ReportId, starts the report on a thread-pool task
        /// that nothing awaits, and returns that ID right away. The catch block only sees failures
        /// from this synchronous part, not from the task body. It logs at warning or fatal level
        /// depending on logExceptionAsWarning. Then it either rethrows a plain Exception that
        /// carries only the message, or returns null when throwExceptionOnFail is false.
        /// </summary>
        public string StartCreateAndSendErrorReport(
            ErrorReportingModel errorReportingModel, 
            string subject = null, 
            bool throwExceptionOnFail = true, 
            bool logExceptionAsWarning = false)
        {
            if (errorReportingModel == null)
            {
                throw new ArgumentNullException(nameof(errorReportingModel));
            }

            try
            {
                _logger.LORVENIADebug(nameof(ErrorReportingService) + ".StartCreateAndSendErrorReportAsync ...");

                // Set on the caller's object before the task starts, so the mail body, summary
                // file and zip name all carry the same ID that is returned.
                errorReportingModel.ReportId = Guid.NewGuid().ToString();

                // The task is discarded, so its exceptions are not observed here and the method
                // does not wait for the report.
                _ = Task.Run(() =>
                {
                    // This throw comes before the try block, so the finally below does not run for
                    // it. A report that is already running keeps its own _IsCreating and
                    // _ResultModel untouched.
                    if (_IsCreating)
                    {
                        throw new InvalidOperationException("error reporting already in progress");
                    }

                    _IsCreating = true;
                    // Replaced at the start so that pollers see IsCompleted false while this
                    // report is being built.
                    _ResultModel = new ErrorReportingResultModel { IsCompleted = false };

                    string zipFilePath = null;
                    try
                    {
                        // Exceptions from CreateZip skip the send and go straight to the finally
                        // block. The result then stays the fresh one, with IsSucceedSendMail false
                        // and no error message.
                        zipFilePath = CreateZip(errorReportingModel);
                        if (string.IsNullOrWhiteSpace(zipFilePath))
                        {
                            throw new ArgumentNullException(nameof(zipFilePath));
                        }

                        ErrorReportingResultModel resultModel = SendEmail(errorReportingModel, subject, zipFilePath);
                        if (resultModel == null)
                        {
                            return;
                        }
                        // Publishing SendEmail's result carries FilePathBase64 and any error
                        // message to GetResult.
                        _ResultModel = resultModel;
                    }
                    finally
                    {
                        // The zip is deleted only after a successful send. After a failed send it
                        // stays in the zip directory for Download, until the next report's cleanup
                        // removes it.
                        if (_ResultModel.IsSucceedSendMail)
                        {
                            DeleteZipFile(zipFilePath);
                            _logger.LORVENIAInfo("Systemreport per eMail gesendet.");
                        }
                        // Once the try block has been entered, completion is flagged whatever the
                        // outcome, so pollers of GetResult stop waiting even when zip creation
                        // threw.
                        _ResultModel.IsCompleted = true;
                        _IsCreating = false;
                        _logger.LORVENIADebug(nameof(ErrorReportingService) + "." + nameof(StartCreateAndSendErrorReport) + " completed '{0}'", _ResultModel.IsCompleted.ToString());
                    }

                }).ConfigureAwait(false);

                return errorReportingModel.ReportId;
            }
            catch (Exception ex)
            {
                // logExceptionAsWarning only picks the log level; throwExceptionOnFail below
                // decides whether the caller sees the failure.
                if (logExceptionAsWarning)
                {
                    _logger.LORVENIAWarn($"{nameof(ErrorReportingService)}.{nameof(StartCreateAndSendErrorReport)} {ex}");
                }
                else
                {
                    _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(StartCreateAndSendErrorReport), ex);
                }

                if (throwExceptionOnFail)
                {
                    // Wrapping in a new Exception drops the original type and stack trace; only
                    // the message reaches the caller.
                    throw new Exception(ex.Message);
                }
            }

            // Reached only when the synchronous part failed and throwExceptionOnFail was false.
            return null;
        }

        /// <summary>
        /// Runs an unattended report. Name comes from the device serial number, or null if system
        /// info or identity is missing. Bemerkung combines requester and cause. The start is called
        /// with throwExceptionOnFail false and warning-level logging, so a failed start does not
        /// throw here. The Application Insights trace is sent right after scheduling, before the
        /// report has finished.
        /// </summary>
        public void AutoGenerateAndSendErrorReport(string requestedBy, string crashDescription)
        {
            // A null requestedBy becomes "LORVENIA", which is used in both the remark and the subject.
            if (requestedBy == null)
            {
                requestedBy = "LORVENIA";
            }

            var errorReportingModel = new ErrorReportingModel
            {
                Name = _SystemInfoService.GetSystemInfo()?.DeviceIdentity?.SerialNumber,
                Email = "LORVENIA",
                Bemerkung = "auto generated by " + requestedBy + ". Caused by " + crashDescription
            };

            // For requestedBy "Watchdog" and crashDescription "timeout" this gives "Watchdog - " +
            // CreateEmailSubject() + " - timeout".
            string subject = $"{requestedBy} - {CreateEmailSubject()} - {crashDescription}";

            // reportId is null if the start failed, and SendAppInsightsTraceEvent then reports it
            // as "unknown".
            string reportId = StartCreateAndSendErrorReport(errorReportingModel, subject, false, true);

            SendAppInsightsTraceEvent(reportId, crashDescription);
        }



        /// <summary>
        /// Returns the shared object itself, which the background task keeps changing. A caller
        /// should poll until IsCompleted is true. Before Setup or any report this throws.
        /// </summary>
        public ErrorReportingResultModel GetResult()
        {
            if (_ResultModel == null)
            {
                throw new ArgumentNullException(nameof(_ResultModel));
            }
            return _ResultModel;
        }

        /// <summary>
        /// The token is a Base64 form of the zip path made by ConvertToBase64String. Invalid Base64
        /// makes Convert.FromBase64String throw a FormatException. The decoded path is normalised
        /// and must point to a ".zip" file lying directly in the zip directory, or
        /// FileNotFoundException is thrown. The caller owns the returned stream and must dispose
        /// it.
        /// </summary>
        public FileStream Download(string filePathBase64)
        {
            if (string.IsNullOrWhiteSpace(filePathBase64))
            {
                throw new ArgumentNullException(nameof(filePathBase64));
            }

            byte[] data = Convert.FromBase64String(filePathBase64);
            string filePath = System.Text.Encoding.UTF8.GetString(data);

            // Trailing separators are trimmed because Path.GetDirectoryName returns directories
            // without one, and the check below compares the two strings exactly.
            string zipDirectory = Path.GetFullPath(Path.Combine(this._ModelConfiguration.DataDirPath, _ZipDirectoryName))
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullFilePath = Path.GetFullPath(filePath);
            // The directory match is ordinal and so case-sensitive, while the extension match
            // ignores case. For example DataDir/systemreportzip/r.ZIP passes, but
            // DataDir/systemreportzip/sub/r.zip fails because its directory is sub.
            if (!string.Equals(Path.GetDirectoryName(fullFilePath), zipDirectory, StringComparison.Ordinal) ||
                !fullFilePath.EndsWith(_ZipFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                throw new FileNotFoundException(filePath);
            }
            // The normalised path is used from here on, so relative parts such as ".." in the
            // token are already resolved.
            filePath = fullFilePath;

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }

            _logger.LORVENIADebug("Download '{0}' ...", filePath);
            return new FileStream(filePath, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// Public so that AutoGenerateAndSendErrorReport can embed it in its own subject. With
        /// DeviceType "T1" and SerialNumber "42" the result ends in " - T1 42"; a missing identity
        /// gives a fixed fallback subject instead.
        /// </summary>
        public string CreateEmailSubject()
        {
            var deviceIdentity = _DeviceIdentityService.GetDeviceIdentity();
            if (deviceIdentity == null)
            {
                return "LORVENIA Systemreport - Keine DeviceIdentity";
            }
            return "LORVENIA Systemreport" + " - " + deviceIdentity?.DeviceType + " " + deviceIdentity.SerialNumber;
        }

        /// <summary>
        /// Builds the plain-text body one field per line. ReportId is filled only after
        /// StartCreateAndSendErrorReport has assigned it, and the time is local with its offset in
        /// the current culture's format.
        /// </summary>
        private string CreateEmailContent(ErrorReportingModel errorReportingModel)
        {
            return $"Ansprechpartner: {errorReportingModel.Name}" + Environment.NewLine +
              $"EMail: {errorReportingModel.Email}" + Environment.NewLine +
              $"Bemerkungen: {errorReportingModel.Bemerkung}" + Environment.NewLine +
              $"ReportId: {errorReportingModel.ReportId}" + Environment.NewLine +
              "Email generated at " + DateTimeOffset.Now + "@LORVENIA " + Environment.NewLine;
        }

        /// <summary>
        /// Builds the zip name from a timestamp, the device type, the serial number and the
        /// optional report ID. The whole name is lowercased and every invalid file-name character
        /// is replaced. For type "TypeA", serial "SN/1" and ID "Ab" it ends in
        /// "_typea_sn_1_ab.zip". A missing identity leaves empty segments, so the name contains
        /// "__".
        /// </summary>
        public string CreateFileName(string reportId = null)
        {
            DeviceIdentityModel deviceIdentity = this._DeviceIdentityService.GetDeviceIdentity();

            string fileName = $"{DateTimeOffset.Now:yyyyddMM_HHmmss}_LORVENIA_Systemreport_{deviceIdentity?.DeviceType}_{deviceIdentity?.SerialNumber}";
            if (!string.IsNullOrWhiteSpace(reportId))
            {
                fileName += "_" + reportId;
            }
            fileName += _ZipFileExtension;
            // The extension is lowercased too; Download's extension check accepts any case anyway.
            fileName = fileName.ToLower();

            return _InvalidFilenameCharsRegex.Replace(fileName, "_"); // Remove all invalid chars;
        }

        /// <summary>
        /// The summary is written first and then each source is copied into its own subfolder.
        /// Every helper catches and logs its own errors, so one failing source does not stop the
        /// others. Only the argument checks here can throw to CreateZip.
        /// </summary>
        private void CopyAllInformation(string destinationPath, ErrorReportingModel errorReportingModel)
        {
            if (string.IsNullOrWhiteSpace(destinationPath))
            {
                throw new ArgumentNullException(nameof(destinationPath));
            }
            if (errorReportingModel == null)
            {
                throw new ArgumentNullException(nameof(errorReportingModel));
            }

            _logger.LORVENIADebug(nameof(ErrorReportingService) + "." + nameof(CopyAllInformation) + " Destination '{0}'", destinationPath);
            this.CreateSummaryInformation(destinationPath, errorReportingModel);
            this.CopyXmlProfilfiles(destinationPath);
            this.CopyConffiles(destinationPath);
            this.CopyVpnfiles(destinationPath);
            this.CopyLogfiles(destinationPath);
            this.CopySqliteDatabasefiles(destinationPath);
        }

        /// <summary>
        /// The inner finally writes whatever lines were collected, even when a snapshot throws part
        /// way through. The outer catch logs any error, including a failed write, so the report
        /// carries on without a summary. Only the Systemversion, Network and environment-variable
        /// sections have their own catch. An exception in any other section ends collection at that
        /// point, keeping only the sections already added.
        /// </summary>
        private void CreateSummaryInformation(string destinationPath, ErrorReportingModel errorReportingModel)
        {
            if (errorReportingModel == null)
            {
                throw new ArgumentNullException(nameof(errorReportingModel));
            }

            _logger.LORVENIADebug(nameof(ErrorReportingService) + "." + nameof(CreateSummaryInformation) + " ...");

            try
            {
                List<string> content = new List<string>();

                try
                {
                    // Indented output with null properties omitted keeps each JSON block readable
                    // inside the text file.
                    JsonSerializerSettings jsonSettings = new JsonSerializerSettings
                    {
                        Formatting = Formatting.Indented,
                        NullValueHandling = NullValueHandling.Ignore,
                    };

                    {
                        AddSummaryInformation(content, errorReportingModel.ReportId, "Report-ID");
                        // DateTimeOffset.ToString uses the current culture, so the format of this
                        // line depends on the machine's settings.
                        AddSummaryInformation(content, DateTimeOffset.Now, "Systemreport created");

                        // A null identity still serialises to the text "null", so its header and
                        // that text are written rather than skipped.
                        string jsonDeviceIdentity = JsonConvert.SerializeObject(_DeviceIdentityService.GetDeviceIdentity(), jsonSettings);
                        AddSummaryInformation(content, jsonDeviceIdentity, "DeviceIdentity");

                        string jsonSystemInfo = JsonConvert.SerializeObject(_SystemInfoService.GetSystemInfo(), jsonSettings);
                        AddSummaryInformation(content, jsonSystemInfo, "SystemInfo");

                        try
                        {
                            // Wrapped separately so that a failing version handler only drops this
                            // section.
                            string jsonSystemversion = JsonConvert.SerializeObject(_SystemVersionGetHandler.Get(), jsonSettings);
                            AddSummaryInformation(content, jsonSystemversion, "Systemversion");
                        }
                        catch (Exception ex)
                        {
                            _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(CreateSummaryInformation) + " SystemVersionGetHandler", ex);
                        }

                        string jsonRegisterDevice = JsonConvert.SerializeObject(_DeviceRegisterService.GetRegisterDeviceModel(), jsonSettings);
                        AddSummaryInformation(content, jsonRegisterDevice, "RegisterDevice");

                        string jsonNetworkMonitor = JsonConvert.SerializeObject(_NetworkMonitorService.GetAll(false), jsonSettings);
                        AddSummaryInformation(content, jsonNetworkMonitor, "NetworkMonitor");

                        try
                        {
                            // Wrapped separately like the version section, so a failing network
                            // service loses only this block.
                            string jsonNetwork = JsonConvert.SerializeObject(_NetworkService.GetAll(), jsonSettings);
                            AddSummaryInformation(content, jsonNetwork, "Network");
                        }
                        catch (Exception ex)
                        {
                            _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(CreateSummaryInformation) + " NetworkService", ex);
                        }

                        string jsonSystemVersion = JsonConvert.SerializeObject(_SystemImageService.GetAllSystemPatches(), jsonSettings);
                        AddSummaryInformation(content, jsonSystemVersion, "Systempatches");

                        // Values that are not strings are written through their ToString, as in
                        // the Environment entries below.
                        AddSummaryInformation(content, _EventService.GetNotDeletedCount(), "GetNotDeletedCount");
                        AddSummaryInformation(content, DevicecontrollerBaseService.SystemBootTime, "SystemBootTime");
                        AddSummaryInformation(content, _RestartRequiredService.IsRestartDeviceRequired, "IsRestartDeviceRequired");
                        AddSummaryInformation(content, _RestartRequiredService.IsRestartHardwareServiceRequired, "IsRestartHardwareServiceRequired");
                        AddSummaryInformation(content, Environment.MachineName, "MachineName");
                        AddSummaryInformation(content, Environment.OSVersion, "OSVersion");
                        AddSummaryInformation(content, Environment.ProcessorCount, "ProcessorCount");
                        AddSummaryInformation(content, Environment.WorkingSet, "WorkingSet");

                        try
                        {
                            // Here the key is passed as the entry and the value as the header. So
                            // each variable becomes a banner line made from its value, followed by
                            // a line with its name. A variable whose value is blank gets no banner
                            // line.
                            IDictionary environmentVariables = Environment.GetEnvironmentVariables();
                            if (environmentVariables != null)
                            {
                                foreach (DictionaryEntry item in environmentVariables)
                                {
                                    // Only the variable name is logged, not its value.
                                    _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".Environment-Variables '{0}'", item.Key?.ToString());
                                    AddSummaryInformation(content, item.Key?.ToString(), item.Value?.ToString());
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(CreateSummaryInformation) + " Environment-Variables", ex);
                        }
                    }
                }
                finally
                {
                    // File.WriteAllLines creates or overwrites the summary file, writing one list
                    // element per line.
                    File.WriteAllLines(Path.Combine(destinationPath, this._SummaryInfoFileName), content);
                }

                _logger.LORVENIADebug(nameof(ErrorReportingService) + "." + nameof(CreateSummaryInformation) + " completed");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(CreateSummaryInformation), ex);
            }
        }

        /// <summary>
        /// A null entry is skipped along with its header. A header is padded to a 100-character
        /// banner: "Report-ID" (9 characters) becomes 21 '=' signs, the word, then 70 '=' signs.
        /// The header is added before ToString runs, so if ToString throws, the banner stays
        /// without a body and the error is only logged. The same list is returned.
        /// </summary>
        private List<string> AddSummaryInformation(List<string> content, object addEntry, string header = null)
        {
            if (addEntry == null)
            {
                return content;
            }
            try
            {
                if (!string.IsNullOrWhiteSpace(header))
                {
                    content.Add(header.PadLeft(30, '=').PadRight(100, '='));
                }

                content.Add(addEntry.ToString());
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(AddSummaryInformation), ex);
            }

            return content;
        }

        /// <summary>
        /// Each configured log directory is resolved against the program folder. Path.Combine keeps
        /// an absolute directory unchanged. Directories that do not exist are skipped. Files are
        /// copied into a subfolder named after the directory's last segment, so two entries whose
        /// directories share that name end up in one subfolder.
        /// </summary>
        private void CopyLogfiles(string destinationPath)
        {
            _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectLogfiles ...");

            try
            {
                IEnumerable<LogFilesElement> logFileElements = this._LogfileInfoReaderService.GetAllLogFileElement();
                if (logFileElements == null)
                {
                    return;
                }

                foreach (LogFilesElement logFile in logFileElements)
                {
                    string logPath = logFile.RollingFileAppenderLogDirectory;
                    if (!string.IsNullOrWhiteSpace(logPath))
                    {
                        // A relative folder lies below the program, where the log files are written.
                        logPath = Path.Combine(AppContext.BaseDirectory, logPath);
                        DirectoryInfo dirInfo = new DirectoryInfo(logPath);
                        try
                        {
                            if (!dirInfo.Exists)
                            {
                                continue;
                            }

                            _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectLogfiles '{0}' ...", logPath);

                            string[] logFiles;
                            // The key is matched without regard to case. For this entry, files
                            // whose names start with LogFileName are collected together with the
                            // .log files of the extra subfolder. Every other entry collects all
                            // top-level .log files.
                            if (logFile.LogFileKey.Equals("LORVENIASysLogMessages", StringComparison.OrdinalIgnoreCase))
                            {
                                List<string> read = new List<string>();
                                read.AddRange(Directory.GetFiles(logPath, logFile.LogFileName + "*", SearchOption.TopDirectoryOnly));
                                // Directory.GetFiles throws when this subfolder is missing, and
                                // the catch below then skips this entry's files entirely.
                                read.AddRange(Directory.GetFiles(Path.Combine(logPath, "nginx"), "*.log", SearchOption.TopDirectoryOnly));

                                logFiles = read.ToArray();
                            }
                            else
                            {
                                logFiles = Directory.GetFiles(logPath, "*.log", SearchOption.TopDirectoryOnly);
                            }
                            this.CopyFiles(logFiles, Path.Combine(destinationPath, dirInfo.Name));
                        }
                        catch (Exception ex)
                        {
                            // The per-entry catch limits a failure to one log directory; the loop
                            // goes on with the next entry.
                            _logger.LORVENIAFatal(nameof(ErrorReportingService) + ".CollectLogfiles '{0}'", ex, logPath);
                        }
                    }
                }

                _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectLogfiles completed");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(CopyLogfiles), ex);
            }
        }

        /// <summary>
        /// Only top-level .sqlite files are taken, so the zip and temp subfolders inside
        /// DataDirPath are never searched.
        /// </summary>
        private void CopySqliteDatabasefiles(string destinationPath)
        {
            _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectSqliteDatabasefiles ...");

            try
            {
                if (!Directory.Exists(this._ModelConfiguration.DataDirPath))
                {
                    return;
                }

                string[] dbFiles = Directory.GetFiles(this._ModelConfiguration.DataDirPath, "*.sqlite", SearchOption.TopDirectoryOnly);
                this.CopyFiles(dbFiles, Path.Combine(destinationPath, "databases"));

                _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectSqliteDatabasefiles completed");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(CopySqliteDatabasefiles), ex);
            }
        }

        /// <summary>
        /// Top-level .xml files from DataDirPath go into the "xmlprofiles" subfolder; a missing
        /// data directory means no such subfolder.
        /// </summary>
        private void CopyXmlProfilfiles(string destinationPath)
        {
            _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectXmlProfilfiles ...");

            try
            {
                if (!Directory.Exists(this._ModelConfiguration.DataDirPath))
                {
                    return;
                }

                string[] dbFiles = Directory.GetFiles(this._ModelConfiguration.DataDirPath, "*.xml", SearchOption.TopDirectoryOnly);
                this.CopyFiles(dbFiles, Path.Combine(destinationPath, "xmlprofiles"));

                _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectXmlProfilfiles completed");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(CopyXmlProfilfiles), ex);
            }
        }

        /// <summary>
        /// Reads from SystemConfigFilesPath rather than DataDirPath and keeps only top-level .conf
        /// files.
        /// </summary>
        private void CopyConffiles(string destinationPath)
        {
            _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectConffiles ...");

            try
            {
                if (!Directory.Exists(this._ModelConfiguration.SystemConfigFilesPath))
                {
                    return;
                }

                string[] dbFiles = Directory.GetFiles(this._ModelConfiguration.SystemConfigFilesPath, "*.conf", SearchOption.TopDirectoryOnly);
                this.CopyFiles(dbFiles, Path.Combine(destinationPath, "confs"));

                _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectConffiles completed");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(CopyConffiles), ex);
            }
        }

        /// <summary>
        /// Copies every top-level file in the VPN directory, whatever its extension.
        /// </summary>
        private void CopyVpnfiles(string destinationPath)
        {
            _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectVpnfiles ...");

            try
            {
                if (!Directory.Exists(this._ModelConfiguration.VpnConfigDirPath))
                {
                    return;
                }

                string[] dbFiles = Directory.GetFiles(this._ModelConfiguration.VpnConfigDirPath, "*", SearchOption.TopDirectoryOnly);
                this.CopyFiles(dbFiles, Path.Combine(destinationPath, "vpnfiles"));

                _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + ".CollectVpnfiles completed");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(CopyVpnfiles), ex);
            }
        }

        /// <summary>
        /// A null or empty list returns before the target folder is created, so the zip contains no
        /// empty subfolders. Each file is handled on its own: files that vanished or are too large
        /// are skipped, and copy errors are logged. Copying with overwrite means that two sources
        /// with the same file name leave only the last one copied.
        /// </summary>
        private void CopyFiles(string[] srcFiles, string destinationPath)
        {
            if (srcFiles == null || srcFiles.Length == 0)
            {
                return;
            }
            if (!Directory.Exists(destinationPath))
            {
                Directory.CreateDirectory(destinationPath);
            }

            foreach (string srcFilePath in srcFiles)
            {
                try
                {
                    if (!File.Exists(srcFilePath))
                    {
                        continue;
                    }

                    FileInfo fileInfo = new FileInfo(srcFilePath);
                    // The limit is 25600 * 1024 = 26,214,400 bytes (25 MiB); a larger file is left
                    // out and only logged at debug level.
                    if (fileInfo.Length > (25600 * 1024))
                    {
                        _logger.LORVENIADebug(nameof(ErrorReportingService) + "." + nameof(CopyFiles) + " file too large. skip '{0}'", srcFilePath);
                        continue;
                    }

                    string destinationFilePath = Path.Combine(destinationPath, fileInfo.Name);

                    _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + "." + nameof(CopyFiles) + " '{0}' to '{1}' ...", srcFilePath, destinationFilePath);

                    File.Copy(srcFilePath, destinationFilePath, true);
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(CopyFiles) + " '{0}'", ex, srcFilePath);
                }
            }

            _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + "." + nameof(CopyFiles) + " completed");
        }

        /// <summary>
        /// Recreates the zip directory empty, so any earlier zip is removed, then compresses the
        /// working folder's contents without the folder itself into it. Errors are not caught here
        /// and go up to CreateZip and on to the background task.
        /// </summary>
        private string ZipFileCreateFromDirectory(string directoryToZip, ErrorReportingModel errorReportingModel)
        {
            if (string.IsNullOrWhiteSpace(directoryToZip))
            {
                throw new ArgumentNullException(nameof(directoryToZip));
            }
            if (errorReportingModel == null)
            {
                throw new ArgumentNullException(nameof(errorReportingModel));
            }

            DirectoryInfo zipDirecotryInfo = new DirectoryInfo(Path.Combine(this._ModelConfiguration.DataDirPath, _ZipDirectoryName)); ;
            if (zipDirecotryInfo.Exists)
            {
                zipDirecotryInfo.Delete(true);
            }
            zipDirecotryInfo.Create();

            // Despite its name, this holds only the file name; the full path is built on the next
            // line.
            string zipFilePath = CreateFileName(errorReportingModel.ReportId);
            string destinationPath = Path.Combine(zipDirecotryInfo.FullName, zipFilePath);
            ZipFile.CreateFromDirectory(directoryToZip, destinationPath, CompressionLevel.Optimal, false);

            _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + "." + nameof(ZipFileCreateFromDirectory) + " file created at '{0}'", destinationPath);

            return destinationPath;
        }

        /// <summary>
        /// A blank path throws before the try block. A missing file is not an error, and delete
        /// failures are only logged, so a successfully sent report never fails at this point.
        /// </summary>
        private void DeleteZipFile(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            try
            {
                if (!File.Exists(filePath))
                {
                    return;
                }

                File.Delete(filePath);

                _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + "." + nameof(DeleteZipFile) + " file deleted '{0}'", filePath);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(DeleteZipFile) + " '{0}'", ex, filePath);
            }
        }

        /// <summary>
        /// Deletes recursively and never throws: a blank or missing path returns, and other errors
        /// are logged at error level. That is why it can be used in finally blocks and in cleanup.
        /// </summary>
        private void DeleteDirectory(string directory)
        {
            if (string.IsNullOrWhiteSpace(directory))
            {
                return;
            }

            try
            {
                if (!Directory.Exists(directory))
                {
                    return;
                }

                Directory.Delete(directory, true);

                _logger.LORVENIATraceFormat(nameof(ErrorReportingService) + "." + nameof(DeleteDirectory) + " '{0}' finished", directory);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError(nameof(ErrorReportingService) + "." + nameof(DeleteDirectory) + " '{0}'", ex, directory);
            }
        }

        /// <summary>
        /// Encodes the path text, not the file contents. For example "a.zip" becomes "YS56aXA=",
        /// and Download decodes it back the same way before checking it.
        /// </summary>
        private string ConvertToBase64String(string zipFilePath)
        {
            if (string.IsNullOrWhiteSpace(zipFilePath))
            {
                return null;
            }

            byte[] data = Encoding.UTF8.GetBytes(zipFilePath);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Sends one Application Insights trace with device and registration details. It does
        /// nothing when Setup supplied no client or the client is disabled. The whole body is
        /// inside the try, so a null system info, device identity or registration model throws a
        /// NullReferenceException there. That exception is logged and no trace is sent.
        /// </summary>
        private void SendAppInsightsTraceEvent(string reportId, string crashDescription)
        {
            if (this._TelemetryClient == null)
            {
                _logger.LORVENIADebug(nameof(ErrorReportingService) + "." + nameof(SendAppInsightsTraceEvent) + " _TelemetryClient null");
                return;
            }

            try
            {
                _logger.LORVENIADebug(nameof(ErrorReportingService) + "." + nameof(SendAppInsightsTraceEvent) + " _TelemetryClient.IsEnabled '{0}'", _TelemetryClient.IsEnabled().ToString());
                if (!_TelemetryClient.IsEnabled())
                {
                    return;
                }

                if (reportId == null)
                {
                    reportId = "unknown";
                }
                SystemInfoModel systemInfoModel = _SystemInfoService.GetSystemInfo();
                RegisterDeviceModel registerModel = _DeviceRegisterService.GetRegisterDeviceModel();
                string systemPatchLevel = _SystemImageService.GetSystemPatchLevel();

                // nameof yields only the last member name, such as "IdentityToken" or "Hostname",
                // so each key in the initializer is distinct.
                IDictionary<string, string> properties = new Dictionary<string, string>() {
                    { "ReportId", reportId },
                    { nameof(systemInfoModel.DeviceIdentity.IdentityToken), systemInfoModel.DeviceIdentity.IdentityToken },
                    { nameof(systemInfoModel.DeviceIdentity.DeviceType), systemInfoModel.DeviceIdentity.DeviceType },
                    { nameof(systemInfoModel.DeviceIdentity.IsTCAvailable), systemInfoModel.DeviceIdentity.IsTCAvailable.ToString() },
                    { nameof(systemInfoModel.DeviceIdentity.IsZTAvailable), systemInfoModel.DeviceIdentity.IsZTAvailable.ToString() },
                    { nameof(systemInfoModel.Hostname), systemInfoModel.Hostname },
                    { nameof(systemInfoModel.FirmwareVersion), systemInfoModel.FirmwareVersion },
                    { nameof(systemInfoModel.SystemImageVersion), systemInfoModel.SystemImageVersion.ToString() },
                    { nameof(registerModel.RegisterDeviceState), registerModel.RegisterDeviceState.ToString() },
                    { nameof(registerModel.ServiceUrl), registerModel.ServiceUrl },
                    { nameof(systemPatchLevel), systemPatchLevel },
                    { nameof(Environment.OSVersion), Environment.OSVersion.ToString() }
                };

                // Optional tokens and the reason are added only when they are not blank, so they
                // are absent from the trace instead of empty.
                if (!string.IsNullOrWhiteSpace(registerModel.ZwmZeiterfassungsgeraetToken))
                {
                    properties.Add(nameof(registerModel.ZwmZeiterfassungsgeraetToken), registerModel.ZwmZeiterfassungsgeraetToken);
                }
                if (!string.IsNullOrWhiteSpace(registerModel.ZkmTuercontrollerToken))
                {
                    properties.Add(nameof(registerModel.ZkmTuercontrollerToken), registerModel.ZkmTuercontrollerToken);
                }
                if (!string.IsNullOrWhiteSpace(crashDescription))
                {
                    properties.Add("Reason", crashDescription);
                }
                // The properties travel as custom dimensions of a trace with this fixed message,
                // which lets all crash reports be queried together.
                this._TelemetryClient.TrackTrace("LORVENIA.Systemreport.CrashDetection", properties);

                _logger.LORVENIADebug(nameof(ErrorReportingService) + "." + nameof(SendAppInsightsTraceEvent) + " Trace sent.");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(ErrorReportingService) + "." + nameof(SendAppInsightsTraceEvent), ex);
            }
        }
    }
}
