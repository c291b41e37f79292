/*
 * Turns a firmware archive into prepared update parts and reports progress through one shared
 * result object. The archive arrives as a single .zip in the upload directory, either copied from
 * a caller's stream or downloaded from a URL returned by the firmware server whose base address
 * comes from a stored setting. ProcessUploadFiles then works in a background task: it extracts the
 * zip, reads firmwareupdate.json, clears earlier prepared files and hands the extracted tree to
 * the certificate, netcore app and system image services as the description's flags require.
 * Callers poll GetRunUploadResult for progress, and static flags keep a second processing run, or
 * a second upload or download, from starting while one is active.
 */
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Extensions.LORVENIA.Abstracts.Enums;
using IdentityManagement.Service.NSwag;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Helpers;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using log4net;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class FirmwareService : IFirmwareService
    {
        /// <summary>
        /// Static, so every instance and the background task of ProcessUploadFiles write to the
        /// same logger.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private static readonly string _UploadDirectoryName = "upload";
        private static readonly string _ExtractDirectoryName = "extract";
        /// <summary>
        /// Static and shared by all instances: ProcessUploadFiles sets it on the calling thread,
        /// and only the middle finally of its background task clears it again.
        /// </summary>
        private static bool _IsInProgress;
        /// <summary>
        /// Guards UploadFile and DownloadLatestFirmwareAsync against each other and themselves;
        /// ProcessUploadFiles does not read it.
        /// </summary>
        private static bool _IsUploadDownloadRunning;
        /// <summary>
        /// Null until the first ProcessUploadFiles call, then replaced at the start of each run and
        /// mutated in place by the background task, the TryPrepare methods and whatever the
        /// sub-services do with the instance given to their Setup.
        /// </summary>
        private static FirmwareUpdateResultModel _ResultModel;

        private readonly IModelConfiguration _ModelConfiguration;
        private readonly IUpdateSystemImageService _UpdateSystemImageService;
        private readonly IUpdateNetcoreAppService _UpdateNetcoreAppService;
        private readonly IUpdateCertificatesService _UpdateCertificatesService;
        private readonly ISystemversionGetHandler _SystemversionGetHandler;
        private readonly IFirmwareversionGetHandler _FirmwareversionGetHandler;
        private readonly IClientFactoryService _ClientFactoryService;
        private readonly IEinstellungService _EinstellungService;
        private readonly ICleanupFirmwareupdateService _CleanupFirmwareupdateService;

        /// <summary>
        /// Recomputed on each read from configuration; for example "/data/update" gives
        /// "/data/update/upload".
        /// </summary>
        private string UploadDirectoryPath
        {
            get { return Path.Combine(_ModelConfiguration.NetcoreAppUpdateDirPath, _UploadDirectoryName); }
        }

        /// <summary>
        /// Extraction target beside the upload directory under the same configured root; it is
        /// deleted and recreated before each extraction and deleted again when a processing run
        /// ends.
        /// </summary>
        private string ExtractDirectoryPath
        {
            get { return Path.Combine(_ModelConfiguration.NetcoreAppUpdateDirPath, _ExtractDirectoryName); }
        }

        /// <summary>
        /// Compared against the lowercased extension, so "FW.ZIP" passes while "fw.tar.gz"
        /// (extension ".gz") is rejected.
        /// </summary>
        private readonly string[] _PermittedUploadExtensions = new[] { ".zip" };
        /// <summary>
        /// Looked up in the runtime source directory chosen inside the extracted tree, not at the
        /// root of the extract directory.
        /// </summary>
        private readonly string _DescriptionFileName = "firmwareupdate.json";

        public FirmwareService(
           IModelConfiguration modelConfiguration,
           IUpdateSystemImageService updateSystemImageService,
           IUpdateNetcoreAppService updateNetcoreAppService,
           IUpdateCertificatesService updateCertificatesService,
           ISystemversionGetHandler systemversionGetHandler,
           IFirmwareversionGetHandler firmwareversionGetHandler,
           IClientFactoryService clientFactoryService,
           IEinstellungService einstellungService,
           ICleanupFirmwareupdateService cleanupFirmwareupdateService)
        {
            // Every dependency is required; a null one fails construction at once with the
            // parameter name instead of failing later inside a background run.
            _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
            _UpdateSystemImageService = updateSystemImageService ?? throw new ArgumentNullException(nameof(updateSystemImageService));
            _UpdateNetcoreAppService = updateNetcoreAppService ?? throw new ArgumentNullException(nameof(updateNetcoreAppService));
            _UpdateCertificatesService = updateCertificatesService ?? throw new ArgumentNullException(nameof(updateCertificatesService));
            _SystemversionGetHandler = systemversionGetHandler ?? throw new ArgumentNullException(nameof(systemversionGetHandler));
            _FirmwareversionGetHandler = firmwareversionGetHandler ?? throw new ArgumentNullException(nameof(firmwareversionGetHandler));
            _ClientFactoryService = clientFactoryService ?? throw new ArgumentNullException(nameof(clientFactoryService));
            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
            _CleanupFirmwareupdateService = cleanupFirmwareupdateService ?? throw new ArgumentNullException(nameof(cleanupFirmwareupdateService));
        }

        /// <summary>
        /// Goes through DeleteDirectory, so a missing directory or a failed delete is logged rather
        /// than thrown.
        /// </summary>
        private void DeleteUploadDirectory()
        {
            DeleteDirectory(UploadDirectoryPath);
        }

        #region Firmwareupdate

        /// <summary>
        /// Returns the live shared object rather than a snapshot, so repeated polls see the
        /// background task's changes; before any run it returns null, and after a new run starts an
        /// old reference no longer receives updates.
        /// </summary>
        public FirmwareUpdateResultModel GetRunUploadResult()
        {
            return _ResultModel;
        }

        public void ProcessUploadFiles()
        {
            if (string.IsNullOrWhiteSpace(UploadDirectoryPath)) throw new ArgumentNullException(nameof(UploadDirectoryPath));
            // Rejects a new run while an earlier background task has not yet reached its middle
            // finally.
            if (_IsInProgress) throw new BusinessLayerException(ModelTextBaseService.FirmwareService_RunUploadFiles_Error_InProgress_Display);

            // Set before Task.Run so a call arriving right after this one already sees the run as
            // active.
            _IsInProgress = true;

            // Published before the task starts so a poll made immediately after this method
            // returns sees a not-completed model at 25 percent.
            _ResultModel = new FirmwareUpdateResultModel()
            {
                IsCompleted = false,
                IsSucceeded = false,
                StateInPercent = 25,
                Message = ModelTextBaseService.FirmwareService_RunUploadFiles_Message_InProgressStart_Display,
            };

            // The task is not awaited and this method returns immediately; the only way to learn
            // the outcome is the shared result model.
            Task.Run(() =>
            {
                // Three nested layers: the inner finally removes the extract and upload
                // directories, the middle finally marks completion and frees the in-progress flag,
                // and the outer catch records any exception; because the catch runs after both
                // finally blocks, IsCompleted is already true when the exception message is
                // written.
                try
                {
                    try
                    {
                        _logger.LORVENIAInfo(_ResultModel.Message);
                        try
                        {
                            _logger.LORVENIADebug("FirmwareService.RunUploadFiles '{0}' UploadDirectory '{1}'", _ResultModel.Message, UploadDirectoryPath);

                            DirectoryInfo uploadDirectoryInfo = new DirectoryInfo(UploadDirectoryPath);
                            // Nothing has been extracted yet when this throws, so the inner
                            // finally only has empty work and the outer catch reports the
                            // directory name.
                            if (!uploadDirectoryInfo.Exists) throw new BusinessLayerException(string.Format(ModelTextBaseService.FirmwareService_RunUploadFiles_Error_UploadDirectoryNotFound_Display, uploadDirectoryInfo.FullName));

                            //extract upload
                            SetStateInPercent(25);
                            // Zero or several zip files throw from inside TryExtractUploadFile,
                            // while an extraction failure comes back as false and is turned into
                            // this error here.
                            if (!TryExtractUploadFile(uploadDirectoryInfo)) throw new BusinessLayerException(ModelTextBaseService.FirmwareService_RunUploadFiles_Error_Extract_Display);

                            //get the firmwave update description from the extracted upload-file
                            SetStateInPercent(35);
                            // Returns null when reading or parsing the description fails, and
                            // throws when the system version or the file is missing; both end the
                            // run in the outer catch.
                            FirmwareUpdateDescriptionModel model = GetFirmwareDescriptionModel(ExtractDirectoryPath);
                            if (model == null) throw new BusinessLayerException(ModelTextBaseService.FirmwareService_RunUploadFiles_Error_FirmwareUpdateDescriptionModel_Null_Display);

                            //the update processs needs to be run sequentially: first the special cases and then the system image
                            DeleteAllPreparedFiles();
                            // Progress steps in order: 25 extract, 35 description, 40 cleared, 45
                            // and 50 certificates, 55 and 60 netcore app, 70 and 75 system image,
                            // 80 on success.
                            SetStateInPercent(40);

                            //prepare certifcates first if required
                            bool success = true;
                            // ContainerType is a flag set, so one archive can carry several parts,
                            // such as Certificates together with SystemImage.
                            if (model.ContainerType.HasFlag(EnumFirmwareUpdateContainerType.Certificates))
                            {
                                if (!TryPrepareUpdateCertificates(ExtractDirectoryPath)) success = false;
                            }

                            // Still true when the certificate flag is absent, so
                            // StartUpdateCertifactesIfRequired is also reached for archives
                            // without certificates; it is skipped only when certificate
                            // preparation failed.
                            if (success)
                            {
                                StartUpdateCertifactesIfRequired(model.ContainerType);
                            }

                            //prepare netcoreapp if required
                            if (model.ContainerType.HasFlag(EnumFirmwareUpdateContainerType.NetcoreApp))
                            {
                                // A failed certificate step does not stop this and the system
                                // image step from running; the failure is only carried forward in
                                // success.
                                if (!TryPrepareUpdateNetcoreApp(ExtractDirectoryPath)) success = false;
                            }

                            //prepare system image if required
                            if (model.ContainerType.HasFlag(EnumFirmwareUpdateContainerType.SystemImage))
                            {
                                // If any prepare step returned false, success stays false even
                                // when later steps succeed.
                                if (!TryPrepareUpdateSystemImage(ExtractDirectoryPath)) success = false;
                            }

                            //prepare successed
                            if (success)
                            {
                                // A successful run stops at 80 percent rather than 100; the middle
                                // finally raises the value to 100 only for failed runs.
                                _ResultModel.IsSucceeded = true;
                                _ResultModel.StateInPercent = 80;
                                _ResultModel.Message = ModelTextBaseService.Firmwareupdate_SuccessMessage_Display;
                                // Stays null when the description carries no version.
                                _ResultModel.ExpectedVersion = model.Version?.ToString();

                                _logger.LORVENIAInfo(ModelTextBaseService.Firmwareupdate_SuccessMessage_Display);
                            }
                            else
                            {
                                // The message is left as the last one set, which after a caught
                                // exception in a prepare step is that exception's text.
                                _ResultModel.IsSucceeded = false;
                                _ResultModel.StateInPercent = 100;
                                _logger.LORVENIAWarn(ModelTextBaseService.FirmwareService_RunUploadFiles_Error_Display);
                            }
                        }
                        finally
                        {
                            // Runs whether preparation succeeded or threw, so neither the
                            // extracted tree nor the upload directory survives a run; a new run
                            // needs a fresh upload.
                            DeleteDirectory(ExtractDirectoryPath);
                            DeleteUploadDirectory();
                        }
                    }
                    finally
                    {
                        // Also runs when an exception escapes the inner block, so a failed run
                        // never leaves _IsInProgress set.
                        _ResultModel.IsCompleted = true;
                        if (!_ResultModel.IsSucceeded)
                        {
                            _ResultModel.StateInPercent = 100;
                        }
                        _IsInProgress = false;
                    }
                }
                catch (Exception ex)
                {
                    // Covers exceptions from validation, extraction, description reading and the
                    // sub-services that the Try methods do not catch themselves.
                    _ResultModel.IsSucceeded = false;
                    _ResultModel.StateInPercent = 100;
                    _ResultModel.Message = string.Format(ModelTextBaseService.FirmwareService_RunUploadFiles_Exception_Display, ex.Message);
                    _logger.LORVENIAFatal("FirmwareService.RunUploadFiles", ex);
                }
            }).ConfigureAwait(false);

            _logger.LORVENIADebug("FirmwareService.RunUploadFiles");
        }

        /// <summary>
        /// Returns true only after the single zip has been extracted; a bad file count throws,
        /// while any error during extraction is logged, the partial extract directory is removed
        /// and false is returned.
        /// </summary>
        private bool TryExtractUploadFile(DirectoryInfo uploadDirectoryInfo)
        {
            if (uploadDirectoryInfo == null) throw new ArgumentNullException(nameof(uploadDirectoryInfo));
            // Needs ProcessUploadFiles to have created the result model first, because the
            // progress message is written to it.
            if (_ResultModel == null) throw new ArgumentNullException(nameof(_ResultModel));

            _logger.LORVENIADebug("FirmwareService.TryExtractUploadFile uploadDirectoryInfo '{0}' ...", uploadDirectoryInfo.FullName);

            _ResultModel.Message = ModelTextBaseService.FirmwareService_RunUploadFiles_Message_InProgressExtract_Display;
            _logger.LORVENIAInfo(_ResultModel.Message);

            if (!uploadDirectoryInfo.Exists) throw new BusinessLayerException($"TryExtractUploadFile. Verzeichnis nicht gefunden '{uploadDirectoryInfo.FullName}'");

            //find the *.zip file
            string filenamesPattern = "*.zip";
            // Only the top level of the upload directory is searched, so a zip in a subdirectory
            // is not found.
            FileInfo[] uploadFiles = uploadDirectoryInfo.GetFiles(filenamesPattern, SearchOption.TopDirectoryOnly);
            if (uploadFiles == null || uploadFiles.Length == 0) throw new BusinessLayerException($"TryExtractUploadFile. Keine {filenamesPattern}-Datei gefunden in '{uploadDirectoryInfo.FullName}'");
            // Exactly one archive is accepted; uploading two differently named zips before
            // processing makes this throw.
            if (uploadFiles.Length != 1) throw new BusinessLayerException($"TryExtractUploadFile. Ungültige Dateianzahl zip. Gefunden '{uploadFiles.Length}'");

            //deletion of the zip file and the tmp-dirs is run in any case
            //in the finally blocks of the caller

            try
            {
                // Zero or several files have already thrown above, so First always has exactly one
                // file here.
                FileInfo uploadFile = uploadFiles.First();

                _logger.LORVENIADebug("FirmwareService.TryExtractUploadFile. Extract File '{0}' to '{1}' ...", uploadFile.FullName, ExtractDirectoryPath);

                try
                {
                    //create the extract directory, delete the old one if exists
                    if (Directory.Exists(ExtractDirectoryPath)) Directory.Delete(ExtractDirectoryPath, true);
                    // Deleting first keeps files from an earlier extraction from mixing with this
                    // archive's contents.
                    Directory.CreateDirectory(ExtractDirectoryPath);

                    //extract the zip file
                    ZipHelper.ExtractZipFileToDirectory(uploadFile.FullName, ExtractDirectoryPath, true);
                    _logger.LORVENIADebug("ExtractArchiveTryExtractUploadFile Extract '{0}' completed.", ExtractDirectoryPath);
                    _logger.LORVENIAInfo("Firmwarearchiv entpackt");
                    return true;
                }
                finally
                {
                    //remove the uploaded file
                    if (File.Exists(uploadFile.FullName)) File.Delete(uploadFile.FullName);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("TryExtractUploadFile '{0}'", ex, uploadDirectoryInfo.FullName);
                DeleteDirectory(ExtractDirectoryPath);
            }
            // Reached only through the catch, since the successful path returns true inside the
            // try.
            return false;
        }

        /// <summary>
        /// Returns the full path of the stored file; a second call while an upload or download
        /// holds the flag throws InvalidOperationException instead of waiting.
        /// </summary>
        public async Task<string> UploadFile(Stream uploadStream, string uploadFilename, string destDirectoryPath = null)
        {
            _logger.LORVENIATraceFormat("Enter FirmwareService.UploadFile uploadFilename '{0}'", uploadFilename);

            if (_IsUploadDownloadRunning) throw new InvalidOperationException($"upload firmware file to device already running");

            try
            {
                // Set inside the try so the finally always clears it, even when validation or
                // copying throws.
                _IsUploadDownloadRunning = true;

                return await InternalUploadFileAsync(uploadStream, uploadFilename, destDirectoryPath).ConfigureAwait(false);
            }
            finally
            {
                _IsUploadDownloadRunning = false;

                _logger.LORVENIATraceFormat("Leave FirmwareService.UploadFile uploadFilename '{0}'", uploadFilename);
            }
        }

        /// <summary>
        /// Shared by UploadFile and DownloadFromServerAsync; it takes no lock itself, so callers
        /// hold the upload/download flag.
        /// </summary>
        private async Task<string> InternalUploadFileAsync(Stream uploadStream, string uploadFilename, string destDirectoryPath = null)
        {
            _logger.LORVENIATraceFormat("Enter FirmwareService.InternalUploadFileAsync uploadFilename '{0}'", uploadFilename);

            if (uploadStream == null) throw new ArgumentNullException(nameof(uploadStream));
            if (string.IsNullOrWhiteSpace(uploadFilename)) throw new ArgumentNullException(nameof(uploadFilename));

            try
            {
                // Encoding comes before the extension check and sanitizing, so characters such as
                // "&" become entities; "a&b.zip" turns into "a&amp;b.zip", and the extension is
                // still ".zip".
                string htmlEncodedFilename = WebUtility.HtmlEncode(uploadFilename);
                string fileExtension = Path.GetExtension(htmlEncodedFilename).ToLowerInvariant();
                // Rejects a name without extension as well as one whose extension is not
                // permitted, before any directory or file is created.
                if (string.IsNullOrWhiteSpace(fileExtension) || !_PermittedUploadExtensions.Contains(fileExtension))
                {
                    throw new BusinessLayerException($"InternalUploadFileAsync. Fileextension '{fileExtension}' not allowed.");
                }

                _logger.LORVENIADebug("InternalUploadFileAsync File '{0}' ...", htmlEncodedFilename);

                // A null or blank destination falls back to the upload directory, the place
                // ProcessUploadFiles reads from.
                if (string.IsNullOrWhiteSpace(destDirectoryPath)) destDirectoryPath = UploadDirectoryPath;

                if (!Directory.Exists(destDirectoryPath)) Directory.CreateDirectory(destDirectoryPath);

                string sanitizedFilename = FileHelper.SanitizeFilename(htmlEncodedFilename, string.Empty);

                _logger.LORVENIADebug("InternalUploadFileAsync File '{0}' to '{1}' ...", sanitizedFilename, destDirectoryPath);

                // File.Create overwrites an existing file of the same name, so uploading the same
                // archive twice leaves one file.
                string uploadedFilePath = Path.Combine(destDirectoryPath, sanitizedFilename);
                using (FileStream targetStream = File.Create(uploadedFilePath))
                {
                    // The caller's stream is read to its end but not disposed here; whoever opened
                    // it stays responsible for it.
                    await uploadStream.CopyToAsync(targetStream).ConfigureAwait(false);
                }

                _logger.LORVENIADebug("InternalUploadFileAsync File '{0}' completed.", uploadedFilePath);
                return uploadedFilePath;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FirmwareService.InternalUploadFileAsync uploadFilename '{0}'", uploadFilename);
            }
        }

        /// <summary>
        /// Errors are logged and swallowed, so callers in finally blocks and Cleanup do not replace
        /// an earlier exception with a delete failure; blank or missing paths are a quiet no-op.
        /// </summary>
        private void DeleteDirectory(string deletePath)
        {
            if (string.IsNullOrWhiteSpace(deletePath)) return;
            try
            {
                if (Directory.Exists(deletePath))
                {
                    Directory.Delete(deletePath, true);
                    _logger.LORVENIADebug("DeleteDirectory '{0}' completed.", deletePath);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("DeleteDirectory '{0}'", ex, deletePath);
            }
        }

        /// <summary>
        /// The system version decides which subdirectory of the extracted tree holds the
        /// description; a missing version or file throws, while a read or parse failure is logged
        /// and gives null.
        /// </summary>
        private FirmwareUpdateDescriptionModel GetFirmwareDescriptionModel(string extractDirectoryPath)
        {
            if (string.IsNullOrWhiteSpace(extractDirectoryPath)) throw new ArgumentNullException(nameof(extractDirectoryPath));

            SystemversionModel systemversionModel = _SystemversionGetHandler.Get();
            if (systemversionModel == null) throw new BusinessLayerException(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_SystemversionModel_Null_Display);

            string runtimeSourceDirectoryPath = UpdateBaseService.FindRuntimeSourceDirectoryPath(extractDirectoryPath, systemversionModel);
            string fileDescriptionPath = Path.Combine(runtimeSourceDirectoryPath, _DescriptionFileName);

            if (!File.Exists(fileDescriptionPath)) throw new BusinessLayerException(ModelTextBaseService.FirmwareService_GetFirmwareDescriptionModel_Error_FileNotFound_Display);

            try
            {
                _logger.LORVENIADebug("FirmwareService.GetFirmwareDescriptionModel read json-file '{0}'", fileDescriptionPath);

                // Newtonsoft maps the JSON onto the model; any exception here or in the following
                // log line is caught below and turns into a null result.
                FirmwareUpdateDescriptionModel model = JsonConvert.DeserializeObject<FirmwareUpdateDescriptionModel>(File.ReadAllText(fileDescriptionPath));

                _logger.LORVENIADebug("FirmwareService.GetFirmwareDescriptionModel Version '{0}' ContainerType '{1}'", model.Version.ToString(), model.ContainerType.ToString());

                return model;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("GetFirmwareDescriptionModel", ex);
            }
            return null;
        }

        /// <summary>
        /// Gives the shared result model to the netcore app service before PrepareUpdate; a thrown
        /// exception marks the run failed at 100 percent with its message and returns false.
        /// </summary>
        private bool TryPrepareUpdateNetcoreApp(string extractDirectoryPath)
        {
            if (string.IsNullOrWhiteSpace(extractDirectoryPath)) throw new ArgumentNullException(nameof(extractDirectoryPath));

            bool success = false;
            try
            {
                SetStateInPercent(55);
                // Setup has to come before PrepareUpdate so the service works on the result model
                // of the current run.
                _UpdateNetcoreAppService.Setup(_ResultModel);
                success = _UpdateNetcoreAppService.PrepareUpdate(extractDirectoryPath);
                if (success)
                {
                    SetStateInPercent(60);
                }

                // When PrepareUpdate returns false the progress stays at 55 and the result fields
                // are left to the service.
                return success;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("TryPrepareUpdateNetcoreApp", ex);
                if (_ResultModel != null)
                {
                    _ResultModel.IsSucceeded = false;
                    _ResultModel.StateInPercent = 100;
                    _ResultModel.Message = ex.Message;
                }
            }
            return success;
        }

        /// <summary>
        /// Same pattern as the netcore app step with 70 and 75 percent; exceptions set the result
        /// fields and return false, and are not logged here.
        /// </summary>
        private bool TryPrepareUpdateSystemImage(string extractDirectoryPath)
        {
            if (string.IsNullOrWhiteSpace(extractDirectoryPath)) throw new ArgumentNullException(nameof(extractDirectoryPath));

            bool success = false;
            try
            {
                SetStateInPercent(70);
                _UpdateSystemImageService.Setup(_ResultModel);
                success = _UpdateSystemImageService.PrepareUpdate(extractDirectoryPath);
                if (success)
                {
                    SetStateInPercent(75);
                }

                return success;
            }
            catch (Exception ex)
            {
                if (_ResultModel != null)
                {
                    _ResultModel.IsSucceeded = false;
                    _ResultModel.StateInPercent = 100;
                    _ResultModel.Message = ex.Message;
                }
            }
            return success;
        }

        /// <summary>
        /// Runs first among the prepare steps at 45 and 50 percent; its result decides whether
        /// StartUpdateCertifactesIfRequired is called.
        /// </summary>
        private bool TryPrepareUpdateCertificates(string extractDirectoryPath)
        {
            if (string.IsNullOrWhiteSpace(extractDirectoryPath)) throw new ArgumentNullException(nameof(extractDirectoryPath));

            bool success = false;
            try
            {
                SetStateInPercent(45);
                _UpdateCertificatesService.Setup(_ResultModel);
                success = _UpdateCertificatesService.PrepareUpdate(extractDirectoryPath);
                if (success)
                {
                    SetStateInPercent(50);
                }

                return success;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("TryPrepareUpdateCertificates", ex);
                if (_ResultModel != null)
                {
                    _ResultModel.IsSucceeded = false;
                    _ResultModel.StateInPercent = 100;
                    _ResultModel.Message = ex.Message;
                }
            }
            return success;
        }

        /// <summary>
        /// Called before any prepare step, so a container carrying only some parts does not leave
        /// earlier prepared files of the other parts in place.
        /// </summary>
        private void DeleteAllPreparedFiles()
        {
            _UpdateNetcoreAppService.DeletePreparedFilesDirectory();
            _UpdateSystemImageService.DeletePreparedFilesDirectory();
            _UpdateCertificatesService.DeletePreparedFilesDirectory();
        }

        /// <summary>
        /// Tolerates a null model so the prepare helpers do not need their own check before
        /// reporting progress.
        /// </summary>
        private void SetStateInPercent(int stateInPercent)
        {
            if (_ResultModel == null) return;

            _ResultModel.StateInPercent = stateInPercent;
        }

        #endregion Firmwareupdate        

        #region Firmwaredownload

        /// <summary>
        /// Exceptions inside the try become a failure model rather than escaping; a blank server
        /// version gives the ServerVersionNull message, and an unparsable version lands in the
        /// catch with the generic server message.
        /// </summary>
        public FirmwareCheckUpdateModel CheckForUpdate(FirmwareFeedEnum selectedFeed)
        {
            _logger.LORVENIATraceFormat("Enter FirmwareService.CheckForUpdate selectedFeed '{0}'", selectedFeed.ToString());

            try
            {
                var targetPlatform = GetTargetPlatform();

                var idmResponse = GetVersionFromServer(selectedFeed, targetPlatform);

                // Covers both a null response and a response without a version.
                if (string.IsNullOrWhiteSpace(idmResponse?.LatestVersion))
                {
                    var errorMsg = ModelTextBaseService.FirmwareService_CheckForUpdate_Error_ServerVersionNull_Display;
                    _logger.LORVENIAError("FirmwareService.CheckForUpdate VersionOnServer null or empty. Feed '{0}' TargetPlatform '{1}'", null, selectedFeed.ToString(), targetPlatform);
                    return new FirmwareCheckUpdateModel() { IsSucceeded = false, NewVersionFound = false, Message = errorMsg, };
                }

                // Compares as System.Version, not as text, so current "1.2.3" against server
                // "1.10.0" counts as newer.
                bool newVersionFound = IsNewVersion(idmResponse.LatestVersion);
                string message = newVersionFound ? ModelTextBaseService.FirmwareService_CheckForUpdate_NewVersionFound_Display : ModelTextBaseService.FirmwareService_CheckForUpdate_NoNewVersion_Display;

                _logger.LORVENIADebug("FirmwareService.CheckForUpdate VersionOnServer '{0}' IsNewVersion '{1}' Feed '{2}' TargetPlatform '{3}'", idmResponse.LatestVersion, newVersionFound.ToString(), selectedFeed.ToString(), targetPlatform);

                return new FirmwareCheckUpdateModel()
                {
                    IsSucceeded = true,
                    NewVersionFound = newVersionFound,
                    VersionServer = idmResponse.LatestVersion,
                    Message = message
                };
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("CheckForUpdate", ex);

                return new FirmwareCheckUpdateModel()
                {
                    IsSucceeded = false,
                    NewVersionFound = false,
                    Message = ModelTextBaseService.FirmwareService_CheckForUpdate_Error_Server_Display,
                };
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FirmwareService.CheckForUpdate selectedFeed '{0}'", selectedFeed.ToString());
            }
        }

        /// <summary>
        /// Holds the shared upload/download flag for the whole download, so UploadFile and a second
        /// download are rejected meanwhile; failures propagate to the caller after the flag is
        /// released.
        /// </summary>
        public async Task DownloadLatestFirmwareAsync(FirmwareFeedEnum selectedFeed)
        {
            _logger.LORVENIATraceFormat("Enter FirmwareService.DownloadLatestFirmware selectedFeed '{0}'", selectedFeed.ToString());

            if (_IsUploadDownloadRunning) throw new InvalidOperationException($"download latest firmware from server already running");

            try
            {
                _IsUploadDownloadRunning = true; //lock the upload so the uploadmethod can not be run during the download

                // Earlier prepared and uploaded files are removed before the download, so the new
                // archive is the only zip ProcessUploadFiles will find.
                Cleanup();
                var targetPlatform = GetTargetPlatform();
                var idmResponse = GetVersionFromServer(selectedFeed, targetPlatform);

                // A null response or blank version makes IsNewVersion return false, which reports
                // no new version here.
                if (!IsNewVersion(idmResponse?.LatestVersion))
                {
                    throw new BusinessLayerException(ModelTextBaseService.FirmwareService_CheckForUpdate_NoNewVersion_Display);
                }

                // Checked after the version so an up-to-date device gets the no-new-version
                // message even when the URL is empty.
                if (string.IsNullOrWhiteSpace(idmResponse?.ServerDownloadUrl))
                {
                    throw new BusinessLayerException(ModelTextBaseService.FirmwareService_DownloadFromServer_UrlNullOrEmpty_Display);
                }

                _logger.LORVENIADebug("FirmwareService.DownloadLatestFirmware: download version '{0}' from feed '{1}' platform '{2}' Url '{3}' ...",
                    idmResponse.LatestVersion, selectedFeed.ToString(), targetPlatform, idmResponse.ServerDownloadUrl);

                //download the file automatically
                await DownloadFromServerAsync(idmResponse.ServerDownloadUrl).ConfigureAwait(false);
            }
            finally
            {
                _IsUploadDownloadRunning = false;
                _logger.LORVENIATraceFormat("Leave FirmwareService.DownloadLatestFirmware selectedFeed '{0}'", selectedFeed.ToString());
            }
        }

        /// <summary>
        /// Translates an unsupported platform, which the helper signals with
        /// ArgumentOutOfRangeException, into a BusinessLayerException naming the platform.
        /// </summary>
        private string GetTargetPlatform()
        {
            var systemversion = _SystemversionGetHandler.Get().Platform;
            try
            {
                return FirmwareTargetPlatformHelper.GetTargetPlatform(systemversion);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new BusinessLayerException(string.Format(ModelTextBaseService.FirmwareService_GetTargetPlatform_Error_PlatformNotSupported_Display, systemversion));
            }
        }

        /// <summary>
        /// The server base URL comes from the FirmwareupdateUrl setting, and a new client is
        /// created from it on each call; a missing or blank setting throws before any request is
        /// made.
        /// </summary>
        private IdmResponseCheckForLatestFirmware GetVersionFromServer(FirmwareFeedEnum selectedFeed, string targetPlatform)
        {
            var einstellung = _EinstellungService.GetByName(EnumEinstellungNamen.FirmwareupdateUrl.ToString());
            if (string.IsNullOrWhiteSpace(einstellung?.Wert))
            {
                throw new ArgumentNullException($"Einstellungen.FirmwareUpdateUrl not found");
            }

            return _ClientFactoryService.CreateIdmFirmwareClientService(einstellung.Wert).CheckForLatestFirmware(selectedFeed.ToString(), targetPlatform);
        }

        /// <summary>
        /// Streams the response body straight into the upload directory under the last segment of
        /// the URL.
        /// </summary>
        private async Task DownloadFromServerAsync(string serverDownloadUrl)
        {
            _logger.LORVENIATraceFormat("Enter FirmwareService.DownloadFromServerAsync serverDownloadUrl '{0}'", serverDownloadUrl);

            if (string.IsNullOrWhiteSpace(serverDownloadUrl))
            {
                throw new BusinessLayerException(ModelTextBaseService.FirmwareService_DownloadFromServer_UrlNullOrEmpty_Display);
            }

            try
            {
                // A URL ending in "/files/fw-1.2.zip" gives "fw-1.2.zip"; that name has to pass
                // the .zip check in InternalUploadFileAsync.
                var filename = Path.GetFileName(serverDownloadUrl);

                // ResponseHeadersRead returns once the headers arrive, so the body is copied to
                // disk as it is read instead of first being buffered in memory.
                using (var response = await _ClientFactoryService.CreateHttpClient(false).GetAsync(serverDownloadUrl, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
                {
                    // A non-success status throws HttpRequestException before any file is created.
                    response.EnsureSuccessStatusCode();

                    var uploadStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                    //write the file in the directory intended for firmware upload
                    await InternalUploadFileAsync(uploadStream, filename, null).ConfigureAwait(false);
                }
                _logger.LORVENIAInfo("Firmwareupdate wurde von Server heruntergeladen. Url '{0}'", serverDownloadUrl);
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FirmwareService.DownloadFromServerAsync serverDownloadUrl '{0}'", serverDownloadUrl);
            }
        }

        /// <summary>
        /// Returns true only when the installed firmware version is strictly lower than the
        /// server's; equal versions give false, and an unparsable version on either side throws
        /// from Version.Parse.
        /// </summary>
        private bool IsNewVersion(string versionOnServer)
        {
            _logger.LORVENIATraceFormat("Enter FirmwareService.IsNewVersion versionOnServer '{0}'", versionOnServer);

            try
            {
                if (string.IsNullOrWhiteSpace(versionOnServer))
                {
                    _logger.LORVENIADebug("FirmwareService.IsNewVersion versionOnServer null");
                    return false;
                }

                string currentFirmwareVersion = _FirmwareversionGetHandler.Get();

                var versionOnCurrent = Version.Parse(currentFirmwareVersion);
                var versionOnSources = Version.Parse(versionOnServer);

                // System.Version treats a missing component as lower than zero, so current "1.2"
                // against server "1.2.0" counts as newer.
                var isNewVersion = versionOnCurrent.CompareTo(versionOnSources) < 0;

                _logger.LORVENIADebug("FirmwareService.IsNewVersion currentFirmwareVersion '{0}' versionOnServer '{1}' IsNewVersion '{2}'", currentFirmwareVersion, versionOnServer, isNewVersion.ToString());

                return isNewVersion;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave FirmwareService.IsNewVersion versionOnServer '{0}'", versionOnServer);
            }
        }

        /// <summary>
        /// An archive whose flags are exactly Certificates is left for a later step; any other
        /// combination, including one without the certificate flag, starts the certificate update
        /// here.
        /// </summary>
        private void StartUpdateCertifactesIfRequired(EnumFirmwareUpdateContainerType firmwareContainerType)
        {
            if (firmwareContainerType == EnumFirmwareUpdateContainerType.Certificates)
            {
                _logger.LORVENIADebug("FirmwareService.StartUpdateCertifactesIfRequired ContainerType '{0}'. Certificate update will run in next step", firmwareContainerType.ToString());
                return;
            }

            _logger.LORVENIADebug("FirmwareService.StartUpdateCertifactes ContainerType '{0}' Run update now ...", firmwareContainerType.ToString());

            // Only on success is the message replaced and Certificates taken out of
            // SuccessfulPreparedTypes; a false result changes nothing but the log.
            if (_UpdateCertificatesService.StartUpdate())
            {
                _ResultModel.Message = ModelTextBaseService.Firmwareupdate_StartUpdateCertifactesIfRequired_SuccessMessage_Display;
                _logger.LORVENIADebug(ModelTextBaseService.Firmwareupdate_StartUpdateCertifactesIfRequired_SuccessMessage_Display);
                _ResultModel.SuccessfulPreparedTypes.Remove(EnumFirmwareUpdateContainerType.Certificates);
            }

            _logger.LORVENIADebug("FirmwareService.StartUpdateCertifactes ContainerType '{0}' update finished", firmwareContainerType.ToString());
        }

        #endregion Firmwaredownload

        /// <summary>
        /// Errors from the cleanup service are logged and swallowed, so deleting the upload
        /// directory still happens afterwards.
        /// </summary>
        public void Cleanup()
        {
            try
            {
                _CleanupFirmwareupdateService.DeleteAll(1);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("FirmwareService.Cleanup", ex);
            }
            DeleteUploadDirectory();
        }
    }
}
