/*
 * Collects device security readings delivered by a data aggregator, grades ten areas as Good,
 * Moderate, Bad or Unknown, and turns the grades into a score that is published, written to the
 * Windows event log and uploaded. Readings arrive through RetrieveData and are kept in per-source
 * fields. PerformSecurityScoreAssessment later grades from whatever was last received, so an area
 * that has not reported yet is graded from a null field. InitializeCore links the collector,
 * provider and report data source before data can flow, and StopCore removes those links. A single
 * assessment event object is reused by every assessment, and GetSecurityScore and GetComponentData
 * read its latest state.
 */
using DaldeLix.Plugin.DeviceManager.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.SecureEventLog;
using Torritix.TrustedDevice.SelCrypt.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Grade = Torritix.TrustedDevice.Common.Constants.SecurityScoreConstants.Grade;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher
{
    public class SecurityScoreDataPublisherLogic : ISecurityScoreDataPublisherLogic
    {
        #region Constants

        /// <summary>
        /// The data contract name used for the Security Score correlationID.
        /// </summary>
        private const string SecurityScoreCorrelationData = "SecurityScoreCorrelationData";

        #endregion

        #region Fields

        private readonly ILogHelper _logHelper;
        private readonly IDataCollector _dataCollector;
        private readonly IDataProvider _dataProvider;
        private readonly IFeatureFlags _featureFlags;
        private readonly IServerCommunication _serverCommunication;
        private readonly IDeviceRegistrationRestProvider _restProvider;
        private readonly ISecureStorage _secureStorage;
        private readonly IPrimaryActionDeviceRegistration _primaryActionDeviceRegistration;
        /// <summary>
        /// Latest reading per source, written only by RetrieveData and null until the matching
        /// source reports. A later delivery replaces the earlier one, and a delivery of null clears
        /// it. The Assess methods treat a null reading as Unknown, except disk encryption, which
        /// falls back to Moderate.
        /// </summary>
        private IFirewallStatusData _firewallStatusData;
        private IBiosVerificationData _biosVerificationData;
        private IMEVerificationResult _meVerificationData;
        private IIoAData _ioAData;
        private IEncryptionStatusData _diskEncryptionStatusData;
        private ITpmStatusData _tpmStatusData;
        private IEndpointDataInfo _endpointData;
        private IBiosAttributeStatusData _biosAttributeStatus;
        private IProductStatusData _antiVirusStatusData;
        private ICveVerificationResult _cveVerificationData;
        private IScvDataInfo _scvVerificationData;
        /// <summary>
        /// Created once in the constructor and kept for the object's lifetime. Each assessment
        /// overwrites its grades, score, service tag and timestamp and republishes this same
        /// object.
        /// </summary>
        private readonly SecurityScoreAssessmentEvent _securityScoreAssessment;
        private readonly SecurityScoreAssessmentDataSource _securityScoreAssessmentDataSource;
        private readonly IWindowsEventLogger _windowsEventLogger;
        /// <summary>
        /// Not readonly because SetPolicy replaces it, and because IsSecurityScoreEnabled writes
        /// the registry flag result back into it.
        /// </summary>
        ISecurityScorePolicy _policy;

        #endregion

        #region Properties

        /// <summary>
        /// Assigned by SelectSecurityScoreAlgorithm from both the constructor and SetPolicy, so it
        /// is set before any assessment calls CalculateScore on it.
        /// </summary>
        public ISecurityScoreAlgorithm SecurityScoreAlgorithm { get; private set; }

        public ISecurityScoreAssessmentEvent SecurityScoreAssessment => _securityScoreAssessment;
        /// <summary>
        /// Storage file for the correlation data that is handed to CorrelationIdHelper during each
        /// assessment; the path is rebuilt on every read.
        /// </summary>
        private static string SecureStorageFileName => System.IO.Path.Combine(Common.Constants.SecureLogConfig.TorritixDataFolder, "TrustedDevice", "CorrelationData", "SecurityScore.xml");

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance of Security Score Data Publisher.
        /// </summary>
        /// <param name="logHelper">The log helper.</param>
        /// <param name="restProvider">The server communication REST provider.</param>
        /// <param name="secureStorage">Reference to the secure storage service (client library).</param>
        /// <param name="primaryActionDeviceRegistration">Client-framework wrapper for primary action device registration</param>
        /// <exception cref="ArgumentNullException">Throws when one or more parameters are null.</exception>
        public SecurityScoreDataPublisherLogic(ILogHelper logHelper, ISecurityScorePolicy policy, IDataCollector dataCollector, IDataProvider dataProvider, IFeatureFlags featureFlags, IServerCommunication serverCommunication, IDeviceRegistrationRestProvider restProvider, IWindowsEventLogger windowsEventLogger, ISecureStorage secureStorage, IPrimaryActionDeviceRegistration primaryActionDeviceRegistration)
        {
            // Every dependency is checked here, so later methods dereference these fields without
            // null checks.
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _policy = policy ?? throw new ArgumentNullException(nameof(policy));
            _dataCollector = dataCollector ?? throw new ArgumentNullException(nameof(dataCollector));
            _dataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));
            _featureFlags = featureFlags ?? throw new ArgumentNullException(nameof(featureFlags));
            _serverCommunication = serverCommunication ?? throw new ArgumentNullException(nameof(serverCommunication));
            _restProvider = restProvider ?? throw new ArgumentNullException(nameof(restProvider));
            _windowsEventLogger = windowsEventLogger ?? throw new ArgumentNullException(nameof(windowsEventLogger));
            _secureStorage = secureStorage ?? throw new ArgumentNullException(nameof(secureStorage));
            _primaryActionDeviceRegistration = primaryActionDeviceRegistration ?? throw new ArgumentNullException(nameof(primaryActionDeviceRegistration));

            _securityScoreAssessment = new SecurityScoreAssessmentEvent();
            _securityScoreAssessmentDataSource = new SecurityScoreAssessmentDataSource(logHelper);

            // Runs last, so the algorithm property is never null once construction completes.
            SelectSecurityScoreAlgorithm();
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public void InitializeCore()
        {
            // Links the collector to this plugin's provider, and the provider to the assessment
            // report source that PerformSecurityScoreAssessment updates; StopCore removes the same
            // two links.
            _dataCollector.AddProvider(_dataProvider);
            _dataProvider.AddSource(_securityScoreAssessmentDataSource);
        }

        /// <inheritdoc />
        public void StopCore()
        {
            _dataCollector.RemoveProvider(_dataProvider);
            _dataProvider.RemoveSource(_securityScoreAssessmentDataSource);
        }

        /// <inheritdoc />
        public string GetSecurityScore()
        {
            // Reads the stored policy flag rather than the registry, so it reflects the value
            // IsSecurityScoreEnabled last wrote into the policy. When enabled, it returns the
            // current assessment text even if no assessment has run yet.
            if (!_policy.SecurityScoreEnabled)
                return "Disabled";

            return _securityScoreAssessment.GetAssessment();
        }

        public void SetPolicy(ISecurityScorePolicy policy)
        {
            // The throw happens before assignment, so a null policy leaves the old one in place.
            // Re-running the selection keeps SecurityScoreAlgorithm assigned after each policy
            // swap.
            _policy = policy ?? throw new ArgumentNullException(nameof(policy));
            SelectSecurityScoreAlgorithm();
        }

        /// <summary>
        /// Retrieves data from an arbitrary data source which was selected by
        /// the DataAggregator based on the DataCollectionPolicy.
        /// </summary>
        /// <param name="eventArgs">The event data for the data source.</param>
        /// <param name="data">The data that was retrieved from the INfoSrc.</param>
        /// <exception cref="ArgumentNullException">Throws when one or more parameters are null.</exception>
        public void RetrieveData(SourceDataAvailableEventArgs eventArgs, object data)
        {
            if (eventArgs == null)
            {
                throw new ArgumentNullException(nameof(eventArgs));
            }

            // The id text is upper-cased so it matches the upper-case labels below. Each label
            // decides which field receives the object and which interface it is cast to. A payload
            // of the wrong type throws InvalidCastException, and an unrecognised id is only
            // logged.
            string dataSourceId = eventArgs.DataSourceId.ToString().ToUpper();
            switch (dataSourceId)
            {
                case "60A64EF5-586B-4C73-85B2-0F8A90783BF2":
                    _logHelper.LogInfo("Received Firewall Status data");
                    _firewallStatusData = (IFirewallStatusData)data;
                    break;
                case "CC430937-D6DE-4832-BD5A-8DBAE3E5BAA7":
                    _logHelper.LogInfo("Received BIOS Verification data");
                    _biosVerificationData = (IBiosVerificationData)data;
                    break;
                case "21378BEE-16FD-4E1D-9CB3-0BE850C8AB04":
                    _logHelper.LogInfo("Received ME Verification data");
                    _meVerificationData = (IMEVerificationResult)data;
                    break;
                case "D1EED6E3-2EDA-4E36-98E6-1CBD7C9266D1":
                    _logHelper.LogInfo("Received IOA Chain data");
                    _ioAData = (IIoAData)data;
                    break;
                case "A8144E2D-1AA3-417F-B8DC-FE7BAE1D31D6":
                    _logHelper.LogInfo("Received Disk Encryption Status data");
                    _diskEncryptionStatusData = (IEncryptionStatusData)data;
                    break;
                case "BCE653A7-FFF2-4706-9E5B-4DBB2A61F7BD":
                    _logHelper.LogInfo("Received TPM Status data");
                    _tpmStatusData = (ITpmStatusData)data;
                    break;
                case "042C9332-D58E-4AFA-9DFB-34D05356F0C1":
                    _logHelper.LogInfo("Received Endpoint data");
                    _endpointData = (IEndpointDataInfo)data;
                    break;
                case "2B5A5459-8AA4-4BA7-9E63-DCC8E5E949C1":
                    _logHelper.LogInfo("Received Bios Events Attributes data");
                    _biosAttributeStatus = (IBiosAttributeStatusData)data;
                    break;
                case "8FFD9F23-6026-4D61-B18D-9B0AFD86F607":
                    _logHelper.LogInfo("Received updated Anti-Virus Status data");
                    _antiVirusStatusData = (IProductStatusData)data;
                    break;
                case "7A821297-EA1E-487F-B8BE-0276ACB09496":
                    _logHelper.LogInfo("Received CVE Verification data");
                    _cveVerificationData = (ICveVerificationResult)data;
                    break;
                case "212F08DA-27E4-424A-BA0F-C670E38640D7":
                    _logHelper.LogInfo("Received SCV Verification data");
                    _scvVerificationData = (IScvDataInfo)data;
                    break;
                default:
                    _logHelper.LogError($"Received unexpected data type {data?.GetType()}");
                    break;
            }
        }

        /// <summary>
        /// Determines if security score is enabled for this endpoint.
        /// </summary>
        /// <returns>True if security score is enabled, false otherwise.</returns>
        public bool IsSecurityScoreEnabled()
        {
            // The registry feature flag overrides the policy whenever it is set: FlagDisabled
            // gives false, any other set status gives true, and the result is stored back into the
            // policy. For example, a policy of true with the flag at FlagDisabled returns false
            // and leaves the policy false, which GetSecurityScore then reports as Disabled. With
            // FlagNotSet, the policy value is returned unchanged.
            RegistryFeatureFlagStatus registryFlagStatus = _featureFlags.GetFlagStatus(FeatureFlag.SecuritySuite_SecurityScore);
            bool flagEnabled = _policy.SecurityScoreEnabled;

            if (registryFlagStatus != RegistryFeatureFlagStatus.FlagNotSet)
            {
                flagEnabled = (registryFlagStatus != RegistryFeatureFlagStatus.FlagDisabled);
                _policy.SecurityScoreEnabled = flagEnabled;
            }

            _logHelper.LogTrace($"IsSecurityScoreEnabled status: {registryFlagStatus} and enabled: {flagEnabled}");
            return flagEnabled;
        }

        /// <summary>
        /// Performs the security score assessment and prepares for it to be uploaded.
        /// </summary>
        public void PerformSecurityScoreAssessment()
        {
            if (IsSecurityScoreEnabled())
            {
                // Every grade is written before the score is calculated, because CalculateScore
                // receives the whole Measurements object. Each Assess method grades only the
                // latest stored readings.
                _securityScoreAssessment.EventPayload.Measurements.Antivirus.Grade = AssessAntiVirus();
                _securityScoreAssessment.EventPayload.Measurements.BiosAdminPasswordSet.Grade = AssessBiosAdminPassword();
                _securityScoreAssessment.EventPayload.Measurements.BiosVerification.Grade = AssessBiosVerification();
                _securityScoreAssessment.EventPayload.Measurements.MEVerification.Grade = AssessMEVerification();
                _securityScoreAssessment.EventPayload.Measurements.DiskEncryption.Grade = AssessDiskEncryptionStatus();
                _securityScoreAssessment.EventPayload.Measurements.Firewall.Grade = AssessFirewallStatus();
                _securityScoreAssessment.EventPayload.Measurements.BiosIoaDetection.Grade = AssessIndicatorsOfAttack();
                _securityScoreAssessment.EventPayload.Measurements.Tpm.Grade = AssessTpmStatus();
                _securityScoreAssessment.EventPayload.Measurements.ScvVerification.Grade = AssessScvVerification();
                _securityScoreAssessment.EventPayload.Measurements.CveVerification.Grade = AssessCveVerification();

                // The service tag comes from the latest endpoint reading, which has no grade of
                // its own.
                _securityScoreAssessment.ServiceTag = GetServiceTag();
                _securityScoreAssessment.EventPayload.Score = SecurityScoreAlgorithm.CalculateScore(_policy, _securityScoreAssessment.EventPayload.Measurements);
                _logHelper.LogInfo("Security Assessment Score: " + _securityScoreAssessment.GetScore());

                // A DateTimeOffset built from local time still converts to UTC-based Unix seconds,
                // so the timestamp does not depend on the machine's time zone.
                _securityScoreAssessment.EventPayload.EpochTimestamp = new DateTimeOffset(DateTime.Now).ToUnixTimeSeconds();

                // Runs before UpdateReport, so whatever it applies to the payload is in place when
                // the report is published, logged and uploaded.
                CorrelationIdHelper.ProcessCorrelationId(_securityScoreAssessment.EventPayloadClass, SecurityScoreCorrelationData, SecureStorageFileName, _secureStorage, _logHelper);

                // Publishes the same event instance to the data source and signals that data is
                // available. The event log write and the upload follow, and the upload's true or
                // false result is not used here.
                _securityScoreAssessmentDataSource.UpdateReport(_securityScoreAssessment);
                _securityScoreAssessmentDataSource.NotifyDataAvailable();

                _windowsEventLogger.WriteEventLog(_logHelper, _securityScoreAssessment);

                UploadAssessment();
            }
            else
            {
                _logHelper.LogInfo("Skipping security score assessment since feature is disabled");
            }
        }

        /// <summary>
        /// Gets all the security score data applicable for the supplied
        /// security score component.
        /// </summary>
        /// <param name="component">The enum for the security score component.</param>
        /// <returns>An object containing the results for the specified component.</returns>
        public IEnumerable<object> GetComponentData(SecurityScoreComponent component)
        {
            _logHelper.LogTrace($"Retrieving Security Score data - component: {component}");
            // Every branch adds at least one entry, either the stored reading or a placeholder
            // message instead of null. Indicators of Attack is the exception: chains with a
            // Percentage of 0 are filtered out, so a reading whose chains are all at 0 yields an
            // empty list.
            List<object> componentData = new List<object>();
            switch (component)
            {
                case SecurityScoreComponent.AntiVirus:
                    if (_antiVirusStatusData != null)
                    {
                        componentData.Add(_antiVirusStatusData);
                    }
                    else
                    {
                        componentData.Add("Data unavailable for AntiVirus");
                    }

                    break;
                case SecurityScoreComponent.BiosAdminPassword:
                    componentData.Add(_biosAttributeStatus ?? (object)"Data unavailable for BIOS Admin Password");
                    break;
                case SecurityScoreComponent.BiosVerification:
                    componentData.Add(_biosVerificationData ?? (object)"Data unavailable for BIOS Verification");
                    break;
                case SecurityScoreComponent.MEVerification:
                    componentData.Add(_meVerificationData ?? (object)"Data unavailable for ME Verification");
                    break;
                case SecurityScoreComponent.DiskEncryption:
                    componentData.Add(_diskEncryptionStatusData ?? (object)"Data unavailable for Disk Encryption");
                    break;
                case SecurityScoreComponent.Firewall:
                    componentData.Add(_firewallStatusData ?? (object)"Data unavailable for Firewall");
                    break;
                case SecurityScoreComponent.IndicatorsOfAttack:
                    if (_ioAData != null &&
                        _ioAData.ChainData.Any())
                    {
                        // AddRange enumerates the filter immediately, so the list holds only the
                        // chains above 0 at the time of the call.
                        componentData.AddRange(
                            _ioAData.ChainData.Where(chain => chain.Percentage > 0));
                    }
                    else
                    {
                        componentData.Add("Data unavailable for Indicator of Attack Detection");
                    }

                    break;
                case SecurityScoreComponent.Tpm:
                    componentData.Add(_tpmStatusData ?? (object)"Data unavailable for TPM");
                    break;
                case SecurityScoreComponent.Endpoint:
                    componentData.Add(_endpointData ?? (object)"Data unavailable for Endpoint");
                    break;
                case SecurityScoreComponent.CveVerification:
                    componentData.Add(_cveVerificationData ?? (object)"Data unavailable for CVE Verification");
                    break;
                case SecurityScoreComponent.ScVerificationV2:
                    componentData.Add(_scvVerificationData ?? (object)"Data unavailable for Secured Component Verification");
                    break;
                default:
                    componentData.Add("Data unavailable for unknown data type");
                    break;
            }

            _logHelper.LogTrace($"Retrieving Security Score data - end get for: {component}");
            return componentData;
        }

        /// <summary>
        /// Assesses the current anti-virus status.
        /// </summary>
        public Grade AssessAntiVirus()
        {
            Grade avGrade;

            // Missing data or a failed collection gives Unknown rather than Bad.
            if ((_antiVirusStatusData == null) || !_antiVirusStatusData.CollectionSuccessful)
            {
                avGrade = Grade.Unknown;
            }
            else
            {
                // Starts at Bad and turns Good if any product reports ON, so an empty product list
                // stays Bad. A status string that fails to parse leaves the enum's default value.
                // For example, two products, one of which reports ON, give Good.
                avGrade = Grade.Bad;

                foreach (IWscProductStatusData productStatus in _antiVirusStatusData.ProductStatuses)
                {
                    Enum.TryParse(productStatus.ReportedStatus, out SecurityProductStatus antivirusStatus);
                    if (antivirusStatus == SecurityProductStatus.ON)
                    {
                        avGrade = Grade.Good;
                    }
                }
            }

            _logHelper.LogInfo($"Anti-Virus Status: {avGrade}");
            return avGrade;
        }

        /// <summary>
        /// Assesses the BIOS admin password protections.
        /// </summary>
        public Grade AssessBiosAdminPassword()
        {
            Grade grade;

            // A successful collection without an admin password grades Moderate, not Bad; only
            // missing data or a failed collection gives Unknown.
            if ((_biosAttributeStatus == null) || !_biosAttributeStatus.CollectionSuccessful)
            {
                grade = Grade.Unknown;
            }
            else if (_biosAttributeStatus.BiosAdminPasswordSet)
            {
                grade = Grade.Good;
            }
            else
            {
                grade = Grade.Moderate;
            }

            _logHelper.LogInfo($"Bios Admin Password: {grade}");
            return grade;
        }

        /// <summary>
        /// Assesses the current BIOS verification status.
        /// </summary>
        public Grade AssessBiosVerification()
        {
            Grade grade;

            // ReturnCode is compared with ReturnValue.DescriptiveMeaning for the listed codes.
            // Null data or code 13 gives Unknown, code 0 gives Good, and codes 11 and 14 give
            // Moderate. Any other return code grades Bad.
            if (_biosVerificationData == null || _biosVerificationData.ReturnCode == ReturnValue.DescriptiveMeaning(13))
            {
                grade = Grade.Unknown;
            }
            else if (_biosVerificationData.ReturnCode == ReturnValue.DescriptiveMeaning(0))
            {
                grade = Grade.Good;
            }
            else if (_biosVerificationData.ReturnCode == ReturnValue.DescriptiveMeaning(11) || _biosVerificationData.ReturnCode == ReturnValue.DescriptiveMeaning(14))
            {
                grade = Grade.Moderate;
            }
            else
            {
                grade = Grade.Bad;
            }

            _logHelper.LogInfo($"BIOS Verification: {grade}");
            return grade;
        }

        /// <summary>
        /// Assesses the current ME verification status.
        /// </summary>
        public Grade AssessMEVerification()
        {
            Grade grade;

            // Maps the Unknown, Good and Moderate result codes one to one; any other code grades
            // Bad, while missing data grades Unknown.
            if (_meVerificationData != null)
            {
                if (_meVerificationData.VerificationResultCode == VerificationResult.Unknown)
                {
                    grade = Grade.Unknown;
                }
                else if (_meVerificationData.VerificationResultCode == VerificationResult.Good)
                {
                    grade = Grade.Good;
                }
                else if (_meVerificationData.VerificationResultCode == VerificationResult.Moderate)
                {
                    grade = Grade.Moderate;
                }
                else
                {
                    grade = Grade.Bad;
                }
            }
            else
            {
                grade = Grade.Unknown;
            }

            _logHelper.LogInfo($"ME Verification: {grade}");
            return grade;
        }

        /// <summary>
        /// Assess the server's CVE verification result
        /// </summary>
        public Grade AssessCveVerification()
        {
            // Only a Good result code leads to payload scoring, and there a null response or null
            // payload leaves Unknown. Moderate maps to Moderate, and every other code gives
            // Unknown.
            Grade grade = Grade.Unknown;

            if (_cveVerificationData != null)
            {
                if (_cveVerificationData.VerificationResultCode == VerificationResult.Good)
                {
                    var serverResult = _cveVerificationData.ServerResponseData;
                    if (serverResult != null)
                    {
                        var payload = serverResult.Payload;
                        if (payload != null)
                        {
                            grade = AssessCveVerificationPayload(grade, payload);
                        }
                    }
                }
                else if (_cveVerificationData.VerificationResultCode == VerificationResult.Moderate)
                {
                    grade = Grade.Moderate;
                }
                else if (_cveVerificationData.VerificationResultCode == VerificationResult.Unknown)
                {
                    grade = Grade.Unknown;
                }
                else
                {
                    grade = Grade.Unknown;
                }
            }

            _logHelper.LogInfo($"CVE Verification: {grade}");
            return grade;
        }

        /// <summary>
        /// Counts every CVE entry and tracks the highest base score that parses as a float in the
        /// current culture; unparseable scores still count. For example, base scores "3.1" and
        /// "5.0" give count 2 and maximum 5.0, and a single unparseable score gives count 1 and
        /// maximum 0. A null CveInfos list gives count 0.
        /// </summary>
        private static Grade AssessCveVerificationPayload(Grade grade, CveVerificationPayload payload)
        {
            int count = 0;
            float fmax = 0;
            for (var i = 0; (payload.CveInfos != null && i < payload.CveInfos.Count); i++)
            {
                count++;
                if (float.TryParse(payload.CveInfos[i].BaseScore, out float bscore))
                {
                    if (bscore > fmax)
                    {
                        fmax = bscore;
                    }
                }
            }

            grade = AssessCveVerificationPayloadCriticality(grade, payload, count, fmax);
            return grade;
        }

        /// <summary>
        /// Grades by the highest score first, then by CVE count, then by update criticality. A
        /// maximum of 5.0 gives Bad, count 2 with a maximum of 3.1 gives Moderate, and no CVEs with
        /// criticality "recommended" gives Moderate. A criticality that matches none of the
        /// compared strings returns the grade passed in, which is Unknown when called from
        /// AssessCveVerification.
        /// </summary>
        private static Grade AssessCveVerificationPayloadCriticality(Grade grade, CveVerificationPayload payload, int count, float fmax)
        {
            if (fmax >= 4)
            {
                // CVE base score is 4.0 or greater
                grade = Grade.Bad;
            }
            else if (count > 0)
            {
                // CVEs exist with base score less than 4.0
                grade = Grade.Moderate;
            }
            else if (string.IsNullOrEmpty(payload.Criticality) ||
                    string.Equals(payload.Criticality, "optional", StringComparison.OrdinalIgnoreCase))
            {
                // No CVEs and criticality is either missing or marked "optional"
                grade = Grade.Good;
            }
            else if (string.Equals(payload.Criticality, "recommended", StringComparison.OrdinalIgnoreCase))
            {
                // No CVEs but criticality of the applicable BIOS, driver or firmware updates is "recommended"
                grade = Grade.Moderate;
            }
            else if (string.Equals(payload.Criticality, "critical", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(payload.Criticality, "urgent", StringComparison.OrdinalIgnoreCase))
            {
                // No CVEs but criticality of the applicable BIOS, driver or firmware updates is "critical" or "urgent"
                grade = Grade.Bad;
            }

            return grade;
        }

        /// <summary>
        /// Assesses the current SCV verification status.
        /// </summary>
        public Grade AssessScvVerification()
        {
            // A server payload decides the grade whatever the result code: Good, unless
            // VerificationResult is non-zero and at least one missing or unexpected hardware or
            // TPM component list is non-empty. With no payload, Moderate maps to Moderate and
            // every other code gives Unknown.
            Grade grade = Grade.Unknown;

            if (_scvVerificationData != null)
            {
                var serverResult = _scvVerificationData.ScvMeasurementsResponse?.Payload;
                if (serverResult != null)
                {
                    grade = Grade.Good;

                    // The null-conditional chains make a Count comparison true when Aberrations or
                    // a component group is null, because null differs from 0. So a non-zero
                    // VerificationResult with no Aberrations data also grades Moderate.
                    if (serverResult.VerificationResult != 0 &&
                        (serverResult.Aberrations?.MissingComponents?.HardwareComponents.Count != 0 ||
                        serverResult.Aberrations?.MissingComponents?.TpmComponents.Count != 0 ||
                        serverResult.Aberrations?.UnexpectedComponents?.HardwareComponents.Count != 0 ||
                        serverResult.Aberrations?.UnexpectedComponents?.TpmComponents.Count != 0))
                        grade = Grade.Moderate;
                }
                else if (_scvVerificationData.VerificationResultCode == VerificationResult.Moderate)
                {
                    grade = Grade.Moderate;
                }
                else if (_scvVerificationData.VerificationResultCode == VerificationResult.Unknown)
                {
                    grade = Grade.Unknown;
                }
                else
                {
                    grade = Grade.Unknown;
                }
            }

            _logHelper.LogInfo($"SCV Verification: {grade}");
            return grade;
        }

        /// <summary>
        /// Evaluates the disk encryption status for BitLocker
        /// </summary>
        /// <returns>The disk encryption grade</returns>
        private Grade EvaluateBitLockerGrade()
        {
            // Requires _diskEncryptionStatusData to be non-null, which AssessDiskEncryptionStatus
            // checks first. Returns Good only when at least one volume has ProtectionStatus 1; a
            // null or empty list, or no volume at that status, gives Moderate.
            Grade grade = Grade.Moderate;
            if (_diskEncryptionStatusData.BitlockerStatus != null && _diskEncryptionStatusData.BitlockerStatus.Any())
            {
                var foundProtectedVolume = _diskEncryptionStatusData.BitlockerStatus.Where(x => x.ProtectionStatus == 1);

                if (foundProtectedVolume != null && foundProtectedVolume.Any())
                {
                    _logHelper.LogTrace("EvaluateBitLockerGrade - BitLocker is protecting one or more volumes");
                    grade = Grade.Good;
                }
                else
                {
                    _logHelper.LogTrace("EvaluateBitLockerGrade - No BitLocker-protected volumes were detected");
                }
            }
            else
            {
                _logHelper.LogTrace("EvaluateBitLockerGrade - BitLocker is not configured for any volumes");
            }

            return grade;
        }

        /// <summary>
        /// Evaluates the disk encryption status for third-party encryption
        /// </summary>
        /// <returns>The disk encryption grade</returns>
        private Grade EvaluateThirdPartyEncryption()
        {
            // Has the same precondition as EvaluateBitLockerGrade. Any detected product at all
            // gives Good; otherwise the result is Moderate.
            Grade grade = Grade.Moderate;
            if (_diskEncryptionStatusData.DetectedProducts != null && _diskEncryptionStatusData.DetectedProducts.Any())
            {
                _logHelper.LogTrace("EvaluateThirdPartyEncryption - One or more third-party encryption products are installed");
                grade = Grade.Good;
            }
            else
            {
                _logHelper.LogTrace("EvaluateThirdPartyEncryption - No third-party encryption products were detected");
            }

            return grade;
        }

        /// <summary>
        /// Assesses the encryption status of the disk using either third-party encryption or BitLocker.
        /// </summary>
        public Grade AssessDiskEncryptionStatus()
        {
            // Unlike the other areas, missing data or a failed collection grades Moderate rather
            // than Unknown. All three checks run every time, and any one of them reporting Good
            // makes the result Good. For example, no protected BitLocker volume but one qualifying
            // file encryption driver gives Good.
            Grade grade = Grade.Moderate;
            if (_diskEncryptionStatusData == null || !_diskEncryptionStatusData.CollectionSuccessful)
            {
                _logHelper.LogTrace("AssessDiskEncryptionStatus - Status is invalid or collection was unsuccessful");
                return grade;
            }

            // Evaluate BitLocker
            if (EvaluateBitLockerGrade() == Grade.Good)
            {
                grade = Grade.Good;
            }

            // Evaluate third-party encryption
            if (EvaluateThirdPartyEncryption() == Grade.Good)
            {
                grade = Grade.Good;
            }

            if (EvaluateThirdPartyFileEncryptionByInstalledFilter() == Grade.Good)
            {
                grade = Grade.Good;
            }

            _logHelper.LogInfo($"Disk Encryption Status: {grade}");
            return grade;
        }

        /// <summary>
        /// Treats the first driver with at least one instance and an altitude other than 141100 as
        /// Good and stops looking; drivers that fail either test are traced and skipped. For
        /// example, drivers with (0 instances, altitude 200000) and (2 instances, altitude 141100)
        /// leave Moderate.
        /// </summary>
        private Grade EvaluateThirdPartyFileEncryptionByInstalledFilter()
        {
            Grade grade = Grade.Moderate;
            if (_diskEncryptionStatusData.FileEncryptionDrivers != null)
            {
                foreach (FileEncryptionProduct fileEncryption in _diskEncryptionStatusData.FileEncryptionDrivers)
                {
                    if (fileEncryption.NumberOfInstances > 0 && fileEncryption.Altitude != 141100)
                    {
                        _logHelper.LogTrace($"EvaluateThirdPartyFileEncryptionByInstalledFilter - One or more third-party file encryption products are detected by a running driver");
                        grade = Grade.Good;
                        break;
                    }
                    else
                    {
                        _logHelper.LogTrace($"{nameof(EvaluateThirdPartyFileEncryptionByInstalledFilter)} - File encryption product ignored with either no instances or is FileCrypt \"{fileEncryption.DriverName}\", {fileEncryption.Altitude}");
                    }
                }
            }
            else
            {
                _logHelper.LogTrace("EvaluateThirdPartyEncryption - No third-party file encryption products were detected by a running driver");
            }

            return grade;
        }

        /// <summary>
        /// Assesses the firewall status
        /// </summary>
        public Grade AssessFirewallStatus()
        {
            Grade grade;

            if (_firewallStatusData == null || !_firewallStatusData.CollectionSuccessful)
            {
                grade = Grade.Unknown;
            }
            else
            {
                // Starts at Bad, and a product reporting ON that is not named Windows Firewall
                // (compared case-insensitively) makes it Good. Next, all three profiles enabled
                // forces Good. If the grade is still Bad, any single enabled profile lifts it to
                // Moderate. For example, no such product and only the Domain profile enabled gives
                // Moderate, while no product and no profile gives Bad.
                grade = Grade.Bad;
                foreach (IWscProductStatusData productStatus in _firewallStatusData.ProductStatuses)
                {
                    Enum.TryParse(productStatus.ReportedStatus, out SecurityProductStatus firewallStatus);
                    if (firewallStatus == SecurityProductStatus.ON && !productStatus.ProductName.Equals("Windows Firewall", StringComparison.InvariantCultureIgnoreCase))
                    {
                        grade = Grade.Good;
                    }
                }

                if (_firewallStatusData.DomainEnabled &&
                    _firewallStatusData.PrivateEnabled &&
                    _firewallStatusData.PublicEnabled)
                {
                    //Windows Firewall is good
                    grade = Grade.Good;
                }
                else if (grade == Grade.Bad)
                {
                    if (_firewallStatusData.DomainEnabled ||
                        _firewallStatusData.PrivateEnabled ||
                        _firewallStatusData.PublicEnabled)
                    {
                        //Windows Firewall is moderate
                        grade = Grade.Moderate;
                    }
                }
            }

            _logHelper.LogInfo($"Firewall Status: {grade}");
            return grade;
        }

        /// <summary>
        /// Assesses the BIOS indicators of attack status
        /// </summary>
        public Grade AssessIndicatorsOfAttack()
        {
            Grade ioaGrade;

            // No reading or an empty chain list gives Unknown. Otherwise, any chain at exactly 100
            // or above 50 gives Moderate, and Good needs every chain at 50 or below. For example,
            // percentages 30 and 60 give Moderate, while 10 and 50 give Good.
            if (_ioAData == null || !_ioAData.ChainData.Any())
            {
                ioaGrade = Grade.Unknown;
            }
            else
            {
                int numChainsNone = 0;
                int numChainsInProgress = 0;

                foreach (IIndicatorOfAttackChainData chain in _ioAData.ChainData)
                {
                    if (chain.Percentage == 100)
                    {
                        numChainsNone++;
                    }
                    else if (chain.Percentage > 50)
                    {
                        numChainsInProgress++;
                    }
                }

                if (numChainsNone > 0)
                {
                    ioaGrade = Grade.Moderate;
                }
                else if (numChainsInProgress > 0)
                {
                    ioaGrade = Grade.Moderate;
                }
                else
                {
                    ioaGrade = Grade.Good;
                }
            }

            _logHelper.LogInfo($"Indicator of Attack Chain: {ioaGrade}");
            return ioaGrade;
        }

        /// <summary>
        /// Assesses the current TPM status.
        /// </summary>
        public Grade AssessTpmStatus()
        {
            Grade grade;

            // Present and Enabled must both be true for Good. A TPM that is present but disabled
            // grades Bad, and only missing data or a failed collection gives Unknown.
            if (_tpmStatusData == null || !_tpmStatusData.CollectionSuccessful)
            {
                grade = Grade.Unknown;
            }
            else if (_tpmStatusData.Present && _tpmStatusData.Enabled)
            {
                grade = Grade.Good;
            }
            else
            {
                grade = Grade.Bad;
            }

            _logHelper.LogInfo($"TPM Status: {grade}");
            return grade;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Selects the security score algorithm.
        /// </summary>
        private void SelectSecurityScoreAlgorithm()
        {
            // Assigns a fresh SecurityScoreAlgorithmRaw instance, which
            // PerformSecurityScoreAssessment then uses for CalculateScore.
            _ = _policy.SecurityScoreAlgorithmIndex;
            SecurityScoreAlgorithm = new Algorithms.SecurityScoreAlgorithmRaw();
        }

        /// <summary>
        /// Gets the service tag.
        /// </summary>
        /// <returns>The endpoint's service tag.</returns>
        public string GetServiceTag()
        {
            // Falls back to "UNKNOWN" when no endpoint data has arrived or its tag is null, empty
            // or whitespace. The value is stored on the event during each assessment.
            string serviceTag = "UNKNOWN";

            if (!string.IsNullOrWhiteSpace(_endpointData?.ServiceTag))
            {
                serviceTag = _endpointData.ServiceTag;
            }

            _logHelper.LogInfo("Service Tag: " + serviceTag);
            return serviceTag;
        }

        /// <summary>
        /// Uploads the assessment.
        /// </summary>
        /// <returns>True if upload was successful, false otherwise.</returns>
        public bool UploadAssessment()
        {
            // Sends the shared assessment event, wrapped as the single element of an object array,
            // through the registration wrapper with the REST provider, and returns that call's
            // result unchanged.
            return _primaryActionDeviceRegistration.PerformDeviceRegistrationAction(_restProvider, new object[] { _securityScoreAssessment }, false, DeviceValidations.None);
        }
        #endregion
    }
}
