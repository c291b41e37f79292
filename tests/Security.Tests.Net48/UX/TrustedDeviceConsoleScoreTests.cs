using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Console.Common;
using Torritix.TrustedDevice.Console.Common.Constants;
using Torritix.TrustedDevice.Console.Common.Helper;
using DtdResources = Torritix.TrustedDevice.Resources;
using Score = Torritix.TrustedDevice.Console.Model.SecurityScore;

namespace Security.Tests.Net48.UX
{
    /// <summary>
    /// The WPF trusted-device console (098) cannot run here, but the data behind its home page can: the dashboard
    /// reads the latest security score from the event entries the agent plug-ins write (098's EventLoggerHelper and
    /// SecurityScore, compiled into this project). These entries are made with the writers' own texts (033's
    /// assessment, 052's result messages, the BIOS return codes). The summary and the result codes are internal
    /// to the console: the dashboard makes rows of the public properties only.
    /// </summary>
    public class TrustedDeviceConsoleScoreTests
    {
        private static readonly DateTime ScanTime = new DateTime(2024, 3, 7, 14, 5, 0);
        private const string ServiceTag = "ABC1234";

        /// <summary>"03/07/2024 02:05 PM", the time as the verification plug-ins write it.</summary>
        private static string PluginTime => ScanTime.ToString("MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture);

        [Fact]
        public void TheDashboardGetsTheGradesAndResultCodesOfTheLatestScan()
        {
            var assessment = new SecurityScoreAssessmentEvent { ServiceTag = ServiceTag };
            var measurements = assessment.EventPayload.Measurements;
            measurements.Antivirus.Grade = SecurityScoreConstants.Grade.Pass;
            measurements.Firewall.Grade = SecurityScoreConstants.Grade.Pass;
            measurements.DiskEncryption.Grade = SecurityScoreConstants.Grade.Warning;
            measurements.Tpm.Grade = SecurityScoreConstants.Grade.Pass;
            measurements.BiosVerification.Grade = SecurityScoreConstants.Grade.Fail;
            measurements.MEVerification.Grade = SecurityScoreConstants.Grade.Fail;
            measurements.BiosIoaDetection.Grade = SecurityScoreConstants.Grade.Pass;
            measurements.BiosAdminPasswordSet.Grade = SecurityScoreConstants.Grade.Warning;
            measurements.CveVerification.Grade = SecurityScoreConstants.Grade.Warning;
            measurements.ScvVerification.Grade = SecurityScoreConstants.Grade.NotMeasured;
            assessment.EventPayload.Score = 62;
            assessment.EventPayload.EpochTimestamp = new DateTimeOffset(ScanTime.ToUniversalTime()).ToUnixTimeSeconds();

            var older = ScanTime.AddDays(-1);
            var entries = new List<EventLoggerHelper.EventRecord>
            {
                // The security score publisher: id by the worst grade, the assessment as argument 0.
                Entry(EventLogConstants.SecurityScoreSource, assessment.EventID, ScanTime, (string)assessment.MessageFormatArgs[0]),
                Entry(EventLogConstants.SecurityScoreSource, EventId.SecurityScoreSuccess, older, "Result: PASSED"),
                // The BIOS plug-in: "BIOS Verification", return code, meaning (an older success is ignored).
                Entry(EventLogConstants.VerificationSource, EventId.CalderaUpdateError, ScanTime.AddMinutes(-3), "BIOS Verification", "7", "stage 3 error"),
                Entry(EventLogConstants.VerificationSource, EventId.CalderaUpdateSuccess, older, "BIOS Verification", "0", "BIOS verification passed"),
                // The ME plug-in: its log message with the result text.
                Entry(EventLogConstants.VerificationSource, EventId.FailRemote, ScanTime.AddMinutes(-2),
                    string.Format(CultureInfo.InvariantCulture, DtdResources.MEVLogMessage, ServiceTag, PluginTime, DtdResources.MEVTamperingDetected)),
                // The SCV plug-in: errors carry its "Error: " prefix.
                Entry(EventLogConstants.ScvSource, EventId.SCVNotPerformedUnsupported, ScanTime.AddMinutes(-2),
                    string.Format(CultureInfo.InvariantCulture, DtdResources.SCVLogMessage, ServiceTag, PluginTime, DtdResources.SCVErrorPrefix + DtdResources.UnsupportedPlatform)),
                // The CVE plug-in: the header line, then the result.
                Entry(EventLogConstants.CveSource, EventId.CVEVERIFIED_NOT_SUCCESSFULLY_CALLED, ScanTime.AddMinutes(-1),
                    string.Format(CultureInfo.InvariantCulture, DtdResources.CveEventLogMessageHeader, ServiceTag, PluginTime) + DtdResources.CveEventLogMessageNetworkConnectionError),
                // Other events of the same sources are not results.
                Entry(EventLogConstants.SecurityScoreSource, EventId.ERROR, ScanTime.AddMinutes(1), "Could not open event queue 'x'"),
            };

            var score = new EventLoggerHelper(null, () => entries).GetSecurityScoreEventLog();

            Assert.Equal("FAILED", score.Status);
            Assert.Equal("62", score.Score);
            Assert.Equal(("4", "3", "2"), (score.SSPass, score.SSWarning, score.SSFail));
            Assert.Equal(ScanTime, score.Timestamp);
            Assert.Equal((int)SecurityScoreCode.BVServerFileIsTamperedError, Convert.ToInt32(score.BVReturnCode, CultureInfo.InvariantCulture));
            Assert.Equal(DtdResources.MEVTamperingDetected, score.MEVReturnCode);
            Assert.Equal(DtdResources.UnsupportedPlatform, score.SCVReturnCode);
            Assert.Equal(DtdResources.CveEventLogMessageNetworkConnectionError, score.CVEReturnCode);

            // The dashboard makes a row of each public property that holds a grade, named by the feature.
            var rows = typeof(Score).GetProperties()
                .Select(p => (Feature: p.Name, Grade: (string)p.GetValue(score)))
                .Where(r => new[] { "PASS", "WARNING", "FAIL", "ERROR" }.Contains(r.Grade))
                .OrderBy(r => r.Feature)
                .ToList();
            Assert.Equal(new[]
            {
                ("AntiVirus", "PASS"), ("BiosAdminPass", "WARNING"), ("BiosVerification", "FAIL"), ("CVE", "WARNING"),
                ("DiskEncryption", "WARNING"), ("Firewall", "PASS"), ("IOA", "PASS"), ("MEVerification", "FAIL"), ("TPM", "PASS"),
            }, rows);
        }

        [Fact]
        public void ASuccessfulCveVerificationAndNoScanAtAll()
        {
            var entries = new List<EventLoggerHelper.EventRecord>
            {
                Entry(EventLogConstants.SecurityScoreSource, EventId.SecurityScoreSuccess, ScanTime, "Result: PASSED\n\nScore: 100\n\n(Passed: 1, Warning: 0, Fail: 0)\n- CVE Verification: PASS\n"),
                Entry(EventLogConstants.CveSource, EventId.CVEVERIFIED_SUCCESSFULLY_CALLED, ScanTime,
                    string.Format(CultureInfo.InvariantCulture, DtdResources.CveEventLogMessageHeader, ServiceTag, PluginTime) + DtdResources.CveEventLogMessageAccepted),
            };

            var score = new EventLoggerHelper(null, () => entries).GetSecurityScoreEventLog();
            Assert.Equal("PASSED", score.Status);
            Assert.Equal("PASS", score.CVE);
            Assert.Equal(EventLogConstants.CveSuccessCode, score.CVEReturnCode);
            Assert.Null(score.BVReturnCode);

            // No assessment yet: the dashboard shows its no-data panel.
            Assert.Null(new EventLoggerHelper(null, () => entries.Skip(1)).GetSecurityScoreEventLog());
        }

        private static EventLoggerHelper.EventRecord Entry(string source, EventId id, DateTime time, params string[] arguments) =>
            new EventLoggerHelper.EventRecord(source, (long)id, time, arguments);
    }
}
