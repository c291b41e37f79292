/*
 * Grades three measurements of a new assessment event and checks the text that GetAssessment
 * writes. Good appears as PASS, Moderate as WARNING and Bad as FAIL, each on a line that starts
 * with a dash and ends with a newline.
 */
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data;
using Grade = Torritix.TrustedDevice.Common.Constants.SecurityScoreConstants.Grade;

namespace Security.Tests.Net48.TrustedDevice.SecurityScore
{
    /// <summary>
    /// The security score publisher's assessment text (033), which the console reads back.
    /// </summary>
    public class AssessmentTextTests
    {
        [Fact]
        public void Each_grade_is_written_by_the_name_its_counts_use()
        {
            var assessment = new SecurityScoreAssessmentEvent();
            var measurements = assessment.EventPayload.Measurements;
            measurements.Antivirus.Grade = Grade.Good;
            measurements.Firewall.Grade = Grade.Moderate;
            measurements.Tpm.Grade = Grade.Bad;

            var text = assessment.GetAssessment();

            Assert.Contains("- Antivirus solution detected and enabled: PASS\n", text);
            Assert.Contains("- Firewall solution detected and enabled: WARNING\n", text);
            Assert.Contains("- TPM enabled: FAIL\n", text);
            // The CVE measurement is never graded, so its default grade is written as NOTMEASURED.
            Assert.Contains("- CVE Verification: NOTMEASURED\n", text);
        }
    }
}
