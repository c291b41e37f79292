using System;
using System.Collections.Generic;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Enums;

namespace Torritix.TrustedDevice.Common.Constants
{
    /// <summary>
    /// Security score grades. Good, Moderate, Bad and Unknown are the assessment's names for Pass, Warning, Fail
    /// and NotMeasured.
    /// </summary>
    public static class SecurityScoreConstants
    {
        public enum Grade
        {
            NotMeasured = 0,
            Pass = 1,
            Warning = 2,
            Fail = 3,
            Unknown = NotMeasured,
            Good = Pass,
            Moderate = Warning,
            Bad = Fail
        }
    }
}

namespace Torritix.TrustedDevice.Common.Enums
{
    /// <summary>
    /// Features a registry flag can switch on or off, whatever the policy says.
    /// </summary>
    public enum FeatureFlag
    {
        SecuritySuite_SecurityScore
    }

    public enum RegistryFeatureFlagStatus
    {
        FlagNotSet,
        FlagEnabled,
        FlagDisabled
    }


    /// <summary>
    /// State of an indicator-of-attack threat chain. A state has several names: the chain raises Alert or
    /// Suspicious, the event-log writer reads Tripped or Reduced, the secure event log's records Active or Partial.
    /// </summary>
    public enum ThreatState
    {
        None,
        Initial,
        Open = None,
        Partial = 2,
        Active = 3,
        Suspicious = Partial,
        Alert = Active,
        Tripped = Active,
        Reduced = Partial,
        Clear = 4,
        Final
    }
}

namespace Torritix.TrustedDevice.Common.DataAggregator
{
    /// <summary>
    /// A consumer's position in a collected data source: data collected before the high-water mark was served.
    /// </summary>
    public class DataFilter
    {
        public DateTime HighWaterMark { get; set; }
    }

    /// <summary>
    /// Data that carries a correlation id, kept while the data stays the same.
    /// </summary>
    public interface ICorrelationId
    {
        string CorrelationId { get; set; }

        bool ShouldCorrelationIdRemainSame(ICorrelationId previousRecord);
    }
}

namespace Torritix.TrustedDevice.Common.Interfaces
{
    public interface IFeatureFlags
    {
        RegistryFeatureFlagStatus GetFlagStatus(FeatureFlag flag);
    }

    /// <summary>
    /// Feature flags from the registry: a DWORD named after the flag under the agent's FeatureFlags key, 1 on
    /// and 0 off; without the value the policy decides.
    /// </summary>
    public class RegistryFeatureFlags : IFeatureFlags
    {
        public const string FeatureFlagsKey = @"SOFTWARE\Torritix\TrustedDevice\FeatureFlags";

        public RegistryFeatureFlagStatus GetFlagStatus(FeatureFlag flag)
        {
            using (var key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(FeatureFlagsKey))
            {
                switch (key?.GetValue(flag.ToString()))
                {
                    case int value:
                        return value != 0 ? RegistryFeatureFlagStatus.FlagEnabled : RegistryFeatureFlagStatus.FlagDisabled;
                    default:
                        return RegistryFeatureFlagStatus.FlagNotSet;
                }
            }
        }
    }

    public static class WindowsEventLoggerExtensions
    {
        /// <summary>
        /// Writes an entry that carries its own source, id, data and message arguments.
        /// </summary>
        public static void WriteEventLog(this IWindowsEventLogger windowsEventLogger, ILogHelper logHelper, IWindowsEventLogEntry entry)
        {
            windowsEventLogger.WriteEventLog(entry.EventLogSource, entry.EventID, logHelper, entry.ExtraData, entry.MessageFormatArgs);
        }
    }

    /// <summary>
    /// An entry for the Windows event log: source, id, message arguments and binary data.
    /// </summary>
    public interface IWindowsEventLogEntry
    {
        EventLogSource EventLogSource { get; }

        EventId EventID { get; }

        byte[] ExtraData { get; }

        object[] MessageFormatArgs { get; }
    }

    /// <summary>
    /// Posture data that collects itself (again, once it is stale) and tells when it did.
    /// </summary>
    public interface IFilterableData
    {
        DateTime LocalCollectionTime { get; }

        bool CollectData(TimeSpan? serviceNotStartedDelay = null, System.Threading.CancellationToken? cancellationToken = null);
    }

    public interface IComponentMeasurements
    {
        SecurityScoreConstants.Grade Grade { get; set; }
    }

    public interface ISecurityScoreMeasurements
    {
        IComponentMeasurements Antivirus { get; set; }

        IComponentMeasurements Firewall { get; set; }

        IComponentMeasurements DiskEncryption { get; set; }

        IComponentMeasurements Tpm { get; set; }

        IComponentMeasurements BiosVerification { get; set; }

        IComponentMeasurements MEVerification { get; set; }

        IComponentMeasurements BiosIoaDetection { get; set; }

        IComponentMeasurements BiosAdminPasswordSet { get; set; }

        IComponentMeasurements CveVerification { get; set; }

        IComponentMeasurements ScvVerification { get; set; }
    }

    public interface ISecurityScoreAssessment
    {
        ISecurityScoreMeasurements Measurements { get; set; }

        int? Score { get; set; }

        long EpochTimestamp { get; set; }

        string CorrelationId { get; set; }
    }

    /// <summary>
    /// A security score assessment as it is published and uploaded.
    /// </summary>
    public interface ISecurityScoreAssessmentEvent
    {
        string ServiceTag { get; set; }

        string EventType { get; set; }

        ISecurityScoreAssessment EventPayload { get; set; }
    }

    public interface ISecurityScoreAssessmentCalculator
    {
        string EventType { get; }

        ISecurityScoreAssessment EventPayload { get; }

        EventId EventID { get; }

        string GetAssessment();

        string GetScore();
    }

    /// <summary>
    /// State of a security product (anti-virus, firewall) as the security center reports it. The collector (032)
    /// names a product that is on OnInvalidRealtimeSecurityAgent, the score (033) asks for ON: one state.
    /// </summary>
    public enum SecurityProductStatus
    {
        Unknown,
        ON,
        Off,
        Snoozed,
        Expired,
        OnInvalidRealtimeSecurityAgent = ON
    }

    /// <summary>
    /// Whether a security product's signatures are current.
    /// </summary>
    public enum SecurityProductSignatureStatus
    {
        UpToDate,
        OutOfDate
    }

    /// <summary>
    /// A security product as the security center lists it.
    /// </summary>
    public interface IWscProductStatusData
    {
        string ProductName { get; }

        string ProductGuid { get; }

        string ReportedStatus { get; }
    }

    /// <summary>
    /// The security products of one kind (anti-virus, firewall) found on the device.
    /// </summary>
    public interface IProductStatusData
    {
        bool CollectionSuccessful { get; }

        List<IWscProductStatusData> ProductStatuses { get; }
    }

    public interface IFirewallStatusData : IProductStatusData
    {
        bool DomainEnabled { get; }

        bool PrivateEnabled { get; }

        bool PublicEnabled { get; }
    }

    public interface ITpmStatusData
    {
        bool CollectionSuccessful { get; }

        bool Present { get; }

        bool Enabled { get; }
    }

    public interface IBiosAttributeStatusData
    {
        bool CollectionSuccessful { get; }

        bool BiosAdminPasswordSet { get; }
    }

    /// <summary>
    /// What the endpoint data plug-in collects about the device.
    /// </summary>
    public interface IEndpointDataInfo
    {
        DateTime LocalTimeStamp { get; }

        string ServiceTag { get; }

        string BiosVersion { get; }

        string ImageId { get; }

        string ModelId { get; }

        string OperatingSystemGeoLocation { get; }

        string OperatingSystemVersion { get; }

        /// <summary>
        /// Collects the data anew.
        /// </summary>
        void CollectData();
    }

    /// <summary>
    /// An event that moved a threat chain.
    /// </summary>
    public class ThreatEventInfo
    {
        public string Event { get; set; }

        public string UpdatedValue { get; set; }

        public string CorrelationId { get; set; }

        public DateTime Timestamp { get; set; }
    }

    /// <summary>
    /// The state of one indicator-of-attack threat chain.
    /// </summary>
    public interface IIndicatorOfAttackChainData
    {
        string Category { get; set; }

        string ChainName { get; set; }

        ThreatState TriggerType { get; set; }

        int Percentage { get; set; }

        DateTime LastUpdated { get; set; }

        Dictionary<string, bool> ThreatCriteria { get; set; }

        Dictionary<string, ThreatEventInfo> ThreatCriteriaEvents { get; set; }

        string CorrelationId { get; set; }
    }

    /// <summary>
    /// The SIEM integration plug-in as the IPC plug-in calls it.
    /// </summary>
    public interface ISiemIntegrationPlugin
    {
        void PerformSiemReporting();
    }

    /// <summary>
    /// What the SIEM integration reports about itself as telemetry.
    /// </summary>
    public interface ISiemIntegrationTelemetry
    {
        int NumSiemDataConnectionsEnabled { get; set; }

        long EpochTimestamp { get; set; }
    }

    /// <summary>
    /// The threat chains of the indicator-of-attack engine.
    /// </summary>
    public interface IIoAData
    {
        string CorrelationId { get; set; }

        List<IIndicatorOfAttackChainData> ChainData { get; }
    }
}
