namespace Torritix.TrustedDevice.Console.Common.Helper
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using DaldeLix.Common;
    using Torritix.TrustedDevice.Common.Constants;
    using Torritix.TrustedDevice.Console.Common.Constants;
    using Torritix.TrustedDevice.Console.Common.Interface;
    using Torritix.TrustedDevice.Console.Model;

    /// <summary>
    /// Reads the latest security score from the Windows event log: the assessment the security score publisher
    /// wrote (source TrustedDevice, events 500-502), and, for the verifications it graded, the latest result of
    /// the BIOS, ME, SCV and CVE verification plug-ins (see <see cref="EventLogConstants"/>).
    /// </summary>
    public class EventLoggerHelper : IEventLogger
    {
        private readonly ILog _log;
        private readonly Func<IEnumerable<EventRecord>> _readEntries;

        public EventLoggerHelper(ILogFactory logFactory)
            : this(logFactory, null)
        {
        }

        /// <summary>
        /// With <paramref name="readEntries"/> the entries come from there instead of the Windows event log.
        /// </summary>
        internal EventLoggerHelper(ILogFactory logFactory, Func<IEnumerable<EventRecord>> readEntries)
        {
            _log = logFactory?.CreateLogger(nameof(EventLoggerHelper), typeof(EventLoggerHelper));
            _readEntries = readEntries ?? ReadWindowsEventLog;
        }

        /// <inheritdoc />
        public SecurityScore GetSecurityScoreEventLog()
        {
            try
            {
                // Newest first, so the first match of each kind is the latest result.
                var entries = _readEntries().OrderByDescending(e => e.TimeGenerated).ToList();
                var scoreEntry = entries.FirstOrDefault(e => Is(e, EventLogConstants.SecurityScoreSource, EventLogConstants.SecurityScoreEventIds));
                if (scoreEntry == null)
                {
                    _log?.Info("No security score in the event log yet.");
                    return null;
                }

                var score = SecurityScoreEventParser.ParseAssessment(Argument(scoreEntry, 0));
                score.Timestamp = scoreEntry.TimeGenerated;

                var bv = entries.FirstOrDefault(e => Is(e, EventLogConstants.VerificationSource, EventLogConstants.BiosVerificationEventIds));
                score.BVReturnCode = bv == null ? null : Argument(bv, 1).Trim();

                var me = entries.FirstOrDefault(e => Is(e, EventLogConstants.VerificationSource, EventLogConstants.MeVerificationEventIds)
                                                     && SecurityScoreEventParser.IsVerificationMessage(Argument(e, 0), "ME verification"));
                score.MEVReturnCode = me == null ? null : SecurityScoreEventParser.ParseVerificationResult(Argument(me, 0));

                var scv = entries.FirstOrDefault(e => Is(e, EventLogConstants.ScvSource, EventLogConstants.ScvEventIds));
                score.SCVReturnCode = scv == null ? null : SecurityScoreEventParser.ParseVerificationResult(Argument(scv, 0));

                var cve = entries.FirstOrDefault(e => Is(e, EventLogConstants.CveSource, EventLogConstants.CveEventIds));
                if (cve != null)
                {
                    score.CVEReturnCode = cve.InstanceId == EventLogConstants.CveSuccessEventId
                        ? EventLogConstants.CveSuccessCode
                        : SecurityScoreEventParser.ParseVerificationResult(Argument(cve, 0));
                }

                return score;
            }
            catch (Exception ex)
            {
                _log?.Error("Reading the security score from the event log failed - {0}", ex.ToString());
                return null;
            }
        }

        private static bool Is(EventRecord entry, string source, IReadOnlyCollection<long> ids) =>
            string.Equals(entry.Source, source, StringComparison.OrdinalIgnoreCase) && ids.Contains(entry.InstanceId);

        private static string Argument(EventRecord entry, int index) =>
            entry.Arguments != null && entry.Arguments.Length > index ? entry.Arguments[index] ?? string.Empty : string.Empty;

        /// <summary>
        /// The entries of the logs the result sources are registered in.
        /// </summary>
        private IEnumerable<EventRecord> ReadWindowsEventLog()
        {
            var sources = new[] { EventLogConstants.SecurityScoreSource, EventLogConstants.VerificationSource, EventLogConstants.ScvSource, EventLogConstants.CveSource };
            var logNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var source in sources)
            {
                try
                {
                    logNames.Add(EventLog.SourceExists(source) ? EventLog.LogNameFromSourceName(source, ".") : EventLogConstants.DefaultLogName);
                }
                catch (Exception ex)
                {
                    // Reading the registration needs access to all logs; fall back to the usual one.
                    _log?.Warning($"The log of event source {source} is unknown ({ex.Message})");
                    logNames.Add(EventLogConstants.DefaultLogName);
                }
            }

            var records = new List<EventRecord>();
            foreach (var logName in logNames.Where(n => !string.IsNullOrEmpty(n)))
            {
                using (var log = new EventLog(logName))
                {
                    foreach (EventLogEntry entry in log.Entries)
                    {
                        if (sources.Contains(entry.Source, StringComparer.OrdinalIgnoreCase))
                        {
                            records.Add(new EventRecord(entry.Source, entry.InstanceId & 0xFFFF, entry.TimeGenerated, entry.ReplacementStrings));
                        }
                    }
                }
            }

            return records;
        }

        /// <summary>
        /// One event: its source, id, time and message arguments.
        /// </summary>
        internal sealed class EventRecord
        {
            public EventRecord(string source, long instanceId, DateTime timeGenerated, string[] arguments)
            {
                Source = source;
                InstanceId = instanceId;
                TimeGenerated = timeGenerated;
                Arguments = arguments;
            }

            public string Source { get; }

            public long InstanceId { get; }

            public DateTime TimeGenerated { get; }

            public string[] Arguments { get; }
        }
    }

    /// <summary>
    /// Reads the texts the agent plug-ins write: the security score assessment and the verification results.
    /// </summary>
    internal static class SecurityScoreEventParser
    {
        /// <summary>
        /// The lines of the assessment ("- &lt;label&gt;: GRADE") and the SecurityScore property each grades.
        /// </summary>
        private static readonly KeyValuePair<string, string>[] FeatureLabels =
        {
            new KeyValuePair<string, string>("Antivirus solution detected and enabled", nameof(SecurityScore.AntiVirus)),
            new KeyValuePair<string, string>("BIOS Admin Password set", nameof(SecurityScore.BiosAdminPass)),
            new KeyValuePair<string, string>("BIOS Verification", nameof(SecurityScore.BiosVerification)),
            new KeyValuePair<string, string>("ME Verification", nameof(SecurityScore.MEVerification)),
            new KeyValuePair<string, string>("Disk Encryption", nameof(SecurityScore.DiskEncryption)),
            new KeyValuePair<string, string>("Firewall solution detected and enabled", nameof(SecurityScore.Firewall)),
            new KeyValuePair<string, string>("Indicators of Attack detected", nameof(SecurityScore.IOA)),
            new KeyValuePair<string, string>("CVE Verification", nameof(SecurityScore.CVE)),
            new KeyValuePair<string, string>("Secured Component Verification", nameof(SecurityScore.SCV)),
            new KeyValuePair<string, string>("TPM enabled", nameof(SecurityScore.TPM)),
        };

        private static readonly Regex ResultLine = new Regex(@"^Result:\s*(?<v>.+)$", RegexOptions.Multiline);
        private static readonly Regex ScoreLine = new Regex(@"^Score:\s*(?<v>.+)$", RegexOptions.Multiline);
        private static readonly Regex CountsLine = new Regex(@"\(Passed:\s*(?<p>\d+),\s*Warning:\s*(?<w>\d+),\s*Fail:\s*(?<f>\d+)\)");
        private static readonly Regex FeatureLine = new Regex(@"^-\s*(?<label>.+?):\s*(?<grade>[A-Za-z]+)\s*$", RegexOptions.Multiline);

        /// <summary>
        /// "... at 03/07/2024 02:05 PM: RESULT" (the verification plug-ins write the time in this invariant form).
        /// </summary>
        private static readonly Regex VerificationResult = new Regex(@"\d{2}/\d{2}/\d{4} \d{2}:\d{2} [AP]M:[ \t]*(?<v>[^\r\n]*)");

        private const string ErrorPrefix = "Error: ";

        /// <summary>
        /// The assessment of the security score publisher: "Result: …", "Score: …", "(Passed: p, Warning: w,
        /// Fail: f)" and one "- &lt;check&gt;: GRADE" line per check.
        /// </summary>
        public static SecurityScore ParseAssessment(string text)
        {
            var score = new SecurityScore();
            text = (text ?? string.Empty).Replace("\r\n", "\n");
            score.Status = Match(ResultLine, text);
            score.Score = Match(ScoreLine, text);
            var counts = CountsLine.Match(text);
            if (counts.Success)
            {
                score.SSPass = counts.Groups["p"].Value;
                score.SSWarning = counts.Groups["w"].Value;
                score.SSFail = counts.Groups["f"].Value;
            }

            foreach (Match line in FeatureLine.Matches(text))
            {
                var label = line.Groups["label"].Value.Trim();
                var property = FeatureLabels.FirstOrDefault(f => string.Equals(f.Key, label, StringComparison.OrdinalIgnoreCase)).Value;
                if (property != null)
                {
                    typeof(SecurityScore).GetProperty(property).SetValue(score, GradeName(line.Groups["grade"].Value));
                }
            }

            return score;
        }

        /// <summary>
        /// PASS, WARNING, FAIL or NOTMEASURED. The publisher writes Grade.ToString(), and the grade enum has two
        /// names for each value (Pass/Good, Warning/Moderate, Fail/Bad, NotMeasured/Unknown), so either name may be
        /// written.
        /// </summary>
        public static string GradeName(string grade)
        {
            if (Enum.TryParse(grade, true, out SecurityScoreConstants.Grade value))
            {
                switch (value)
                {
                    case SecurityScoreConstants.Grade.Pass:
                        return "PASS";
                    case SecurityScoreConstants.Grade.Warning:
                        return "WARNING";
                    case SecurityScoreConstants.Grade.Fail:
                        return "FAIL";
                    case SecurityScoreConstants.Grade.NotMeasured:
                        return "NOTMEASURED";
                }
            }

            return (grade ?? string.Empty).ToUpper(CultureInfo.InvariantCulture);
        }

        public static bool IsVerificationMessage(string text, string prefix) =>
            (text ?? string.Empty).TrimStart().StartsWith(prefix, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The result after the time of a verification message (its first non-empty line), without the "Error: "
        /// prefix the SCV plug-in puts before errors.
        /// </summary>
        public static string ParseVerificationResult(string text)
        {
            text = text ?? string.Empty;
            var match = VerificationResult.Match(text);
            if (!match.Success)
            {
                return null;
            }

            var result = match.Groups["v"].Value.Trim();
            if (result.Length == 0)
            {
                // The CVE message puts its result on the lines after the header.
                var rest = text.Substring(match.Index + match.Length);
                result = rest.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? string.Empty;
            }

            if (result.StartsWith(ErrorPrefix, StringComparison.OrdinalIgnoreCase))
            {
                result = result.Substring(ErrorPrefix.Length).Trim();
            }

            return result;
        }

        private static string Match(Regex regex, string text)
        {
            var match = regex.Match(text);
            return match.Success ? match.Groups["v"].Value.Trim() : null;
        }
    }
}
