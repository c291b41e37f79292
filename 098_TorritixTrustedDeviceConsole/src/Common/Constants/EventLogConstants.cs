namespace Torritix.TrustedDevice.Console.Common.Constants
{
    using System.Collections.Generic;
    using Torritix.TrustedDevice.Common.Enums;

    /// <summary>
    /// Where the agent plug-ins write the results the dashboard shows: the Windows event log sources and event
    /// ids (Torritix.TrustedDevice.Common.Enums) of the security score and of the verifications behind it.
    /// </summary>
    public static class EventLogConstants
    {
        /// <summary>The log the sources are registered in when the registration cannot be read.</summary>
        public const string DefaultLogName = "Application";

        /// <summary>The security score publisher (plug-in SSDataPublisher) writes its assessment under this source.</summary>
        public static readonly string SecurityScoreSource = EventLogSource.TrustedDevice.ToString();

        /// <summary>The BIOS and ME verifications write under this source.</summary>
        public static readonly string VerificationSource = EventLogSource.TorritixTrustedDevice.ToString();

        /// <summary>The SCV plug-in writes under this source.</summary>
        public static readonly string ScvSource = EventLogSource.PresAgent.ToString();

        /// <summary>The CVE verification plug-in writes under this source.</summary>
        public static readonly string CveSource = EventLogSource.CVEVerification.ToString();

        /// <summary>Security score assessments (message argument 0 is the assessment text).</summary>
        public static readonly IReadOnlyCollection<long> SecurityScoreEventIds = Ids(EventId.SecurityScoreSuccess, EventId.SecurityScoreFailure, EventId.SecurityScoreWarning);

        /// <summary>BIOS verification results (arguments: "BIOS Verification", return code, meaning, ...).</summary>
        public static readonly IReadOnlyCollection<long> BiosVerificationEventIds = Ids(
            EventId.CalderaUpdateSuccess, EventId.CalderaUpdateError, EventId.CalderaUpdateWarning,
            EventId.CalderaUpdateSuccess_Telemetry, EventId.CalderaUpdateError_Telemetry, EventId.CalderaUpdateWarning_Telemetry);

        /// <summary>ME verification results ("ME verification for service tag … at …: RESULT").</summary>
        public static readonly IReadOnlyCollection<long> MeVerificationEventIds = Ids(EventId.GoodRemote, EventId.FailRemote, EventId.ErrRemote);

        /// <summary>SCV results ("Secured component verification for service tag … at …: RESULT").</summary>
        public static readonly IReadOnlyCollection<long> ScvEventIds = Ids(EventId.SCVPass, EventId.SCVNotPerformedError, EventId.SCVNotPerformedUnsupported);

        /// <summary>CVE verification results ("CVE verification for service tag … at …:" and the result lines).</summary>
        public static readonly IReadOnlyCollection<long> CveEventIds = Ids(EventId.CVEVERIFIED_SUCCESSFULLY_CALLED, EventId.CVEVERIFIED_NOT_SUCCESSFULLY_CALLED);

        /// <summary>The CVE event id of a successful verification.</summary>
        public const long CveSuccessEventId = (long)EventId.CVEVERIFIED_SUCCESSFULLY_CALLED;

        /// <summary>The result code the dashboard uses for a successful CVE verification.</summary>
        public const string CveSuccessCode = "SUCCESS";

        private static IReadOnlyCollection<long> Ids(params EventId[] ids)
        {
            var list = new List<long>();
            foreach (var id in ids)
            {
                list.Add((long)id);
            }

            return list.AsReadOnly();
        }
    }
}
