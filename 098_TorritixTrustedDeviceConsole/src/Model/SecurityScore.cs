namespace Torritix.TrustedDevice.Console.Model
{
    using System;

    /// <summary>
    /// The latest security score of the device as the agent wrote it to the Windows event log (see
    /// <see cref="Common.Helper.EventLoggerHelper"/>): the grade of each check and, for the verifications, the
    /// result code behind the grade.
    /// </summary>
    /// <remarks>
    /// Only the grades are public properties: the dashboard makes one row of every public property whose value is
    /// PASS, WARNING, FAIL or ERROR, and the property name is the feature name ConsoleCommon looks up. The summary
    /// values and result codes are internal so they never become rows (an ME result code is "FAIL", for example).
    /// </remarks>
    public class SecurityScore
    {
        /// <summary>Grade of the BIOS verification (PASS, WARNING, FAIL, ERROR; anything else is not shown).</summary>
        public string BiosVerification { get; set; }

        /// <summary>Grade of the Intel ME verification.</summary>
        public string MEVerification { get; set; }

        /// <summary>Grade of the indicators of attack check.</summary>
        public string IOA { get; set; }

        /// <summary>Grade of the Secured Component Verification.</summary>
        public string SCV { get; set; }

        /// <summary>Grade of the CVE verification.</summary>
        public string CVE { get; set; }

        /// <summary>Grade of the disk encryption check.</summary>
        public string DiskEncryption { get; set; }

        /// <summary>Grade of the BIOS admin password check.</summary>
        public string BiosAdminPass { get; set; }

        /// <summary>Grade of the antivirus check.</summary>
        public string AntiVirus { get; set; }

        /// <summary>Grade of the TPM check.</summary>
        public string TPM { get; set; }

        /// <summary>Grade of the firewall check.</summary>
        public string Firewall { get; set; }

        /// <summary>Overall result of the scan ("PASSED", "PASSED, with warnings", "FAILED"); empty when there is no scan.</summary>
        internal string Status { get; set; }

        /// <summary>The score 0..100, or "Unavailable".</summary>
        internal string Score { get; set; }

        /// <summary>Number of passed checks.</summary>
        internal string SSPass { get; set; }

        /// <summary>Number of failed checks.</summary>
        internal string SSFail { get; set; }

        /// <summary>Number of checks with a warning.</summary>
        internal string SSWarning { get; set; }

        /// <summary>When the scan was written to the event log (local time).</summary>
        internal DateTime? Timestamp { get; set; }

        /// <summary>The BIOS verification return code (Torritix.TrustedDevice.Common.CommandLine.BiosReturnCodes, see <see cref="Common.SecurityScoreCode"/>).</summary>
        internal string BVReturnCode { get; set; }

        /// <summary>The ME verification result (Torritix.TrustedDevice.Resources MEV* texts, e.g. "TAMPERING DETECTED").</summary>
        internal string MEVReturnCode { get; set; }

        /// <summary>The SCV result (Torritix.TrustedDevice.Resources SCV* texts).</summary>
        internal string SCVReturnCode { get; set; }

        /// <summary>The CVE verification result: "SUCCESS" or the error (Torritix.TrustedDevice.Resources CveEventLogMessage* texts).</summary>
        internal string CVEReturnCode { get; set; }
    }
}
