/*
 * Turns raw security-check results into user-facing text: a short status line for each feature,
 * plus tooltip fields (ToolTipMessage, ActionTextPrefix, ActionTextSuffix, ActionLink) written
 * onto a SecurityScoreDetails object. GetActionText is the entry point for results. It picks a
 * branch by feature name, chooses which return code to read (the integer BIOS code, the MEV, SCV
 * or CVE codes from SecurityScore, or the plain status string), then calls one short-text helper
 * and one tooltip helper for that feature. Feature names are matched as exact, case-sensitive
 * strings, while most return-code comparisons upper-case the code first. GetFeatureDescription,
 * GetFeatureText and SetVisibility map the same feature names to descriptions, titles and a WPF
 * Visibility. GetActionText, GetFeatureDescription and GetFeatureText catch any exception, log it
 * through the optional static Log and return an empty or partial result instead of throwing.
 */
using DaldeLix.Common;
using Torritix.TrustedDevice.Console.DefaultResources;
using Torritix.TrustedDevice.Console.Model;
using System;
using System.Globalization;
using System.Windows;

namespace Torritix.TrustedDevice.Console.Common.Common
{
    /// <summary>
    /// ConsoleCommon
    /// </summary>
    /// <remarks>
    /// Common Class to have a Common functionality defined which could be used by different applications
    /// </remarks>
    public static class ConsoleCommon
    {
        /// <summary>
        /// Gets or sets the Log
        /// </summary>
        public static ILog Log { get; set; }

        #region Get Action Text

        /// <summary>
        /// Gets the Action Text by featurename
        /// </summary>
        /// <param name="featureText">string</param>
        /// <param name="status">string</param>
        /// <param name="securityScore"> SecurityScore</param>
        /// <returns>an action text based on the feature and return code</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the action text
        /// <para>Requirements : it needs feature name and returnCode</para>
        /// </remarks>
        public static string GetActionText(string featureText, string status, SecurityScore securityScore, ref SecurityScoreDetails securityDetails)
        {
            // Stays empty unless a branch below assigns it, so an unrecognised featureText, or an
            // exception raised before any assignment, makes the method return an empty string.
            string displayText = string.Empty;
            // The catch at the end of this method also catches the ArgumentNullException raised by
            // the checks below. Callers therefore never receive these exceptions; they get a log
            // entry and whatever displayText held at that point, which is empty for the null
            // checks.
            try
            {
                // status must be non-null because the MEV, SCV and CVE branches and the six
                // general features all call Trim or ToUpper on it, directly or inside a helper.
                if (status == null)
                {
                    throw new ArgumentNullException(nameof(status), "status should not be null");
                }

                // Checked first because every path writes onto this object, beginning with
                // ToolTipMessage just below. The helpers only set its properties and never replace
                // the object.
                if (securityDetails == null)
                {
                    throw new ArgumentNullException(nameof(securityDetails), "SecurityDetails should not be null");
                }

                // securityScore supplies the BV, MEV, SCV and CVE return codes. The six general
                // features never read it, but it is still required for them.
                if (securityScore == null)
                {
                    throw new ArgumentNullException(nameof(securityScore), "SecurityScore should not be null");
                }

                // Set for every call before the switch, so even an unknown feature name leaves the
                // shared tooltip message on the details object while returning an empty display
                // text.
                securityDetails.ToolTipMessage = DefaultResource.ToolTipMessageText;
                // featureText is compared case-sensitively. A null value or an unlisted name such
                // as "tpm" matches no case, leaving displayText empty and the action fields
                // untouched.
                switch (featureText)
                {
                    case "BiosVerification":
                        // The BIOS branch ignores status and converts BVReturnCode to an int so
                        // that it can be matched against SecurityScoreCode members. If
                        // Convert.ToInt32 throws on that value, the catch logs the exception and
                        // the method returns an empty string.
                        displayText = GetBVShortDisplayText(Convert.ToInt32(securityScore.BVReturnCode));
                        // The short text and the tooltip fields come from two independent switches
                        // on the same integer code. A code that only the short-text switch knows,
                        // such as Success, yields text but no action fields.
                        GetBVToolTipText(Convert.ToInt32(securityScore.BVReturnCode), ref securityDetails);
                        break;

                    case "MEVerification":
                        // A non-empty MEVReturnCode overrides the caller's status. If it is null
                        // or empty, status is used as passed in. Reassigning this local copy does
                        // not affect the caller, but it does change the status value that the
                        // catch block logs.
                        if (!string.IsNullOrEmpty(securityScore.MEVReturnCode))
                        {
                            status = securityScore.MEVReturnCode.Trim();
                        }

                        // The short-text helper receives a trimmed code. With the override taken,
                        // status is already trimmed; without it, the caller's value is trimmed
                        // only for this call.
                        displayText = GetMEVShortDisplayText(status.Trim());
                        // This receives status without the extra Trim on the line above. It
                        // matches the short-text input only when the override was taken or the
                        // caller's status had no surrounding spaces.
                        GetMEVToolTipText(status, ref securityDetails);
                        break;

                    case "SCV":
                        // Same override rule as the MEV branch: a non-empty SCVReturnCode,
                        // trimmed, replaces the caller's status for both the short text and the
                        // tooltip.
                        if (!string.IsNullOrEmpty(securityScore.SCVReturnCode))
                        {
                            status = securityScore.SCVReturnCode.Trim();
                        }

                        // The SCV tooltip helper ends in an else branch, so after this call all
                        // three action fields are always set, whatever the code.
                        displayText = GetSCVShortDisplayText(status.Trim());
                        GetSCVToolTipText(status, ref securityDetails);
                        break;

                    case "CVE":
                        // Starts from the status-based text: PASS gives the success text, WARNING
                        // or FAIL the failure text, and anything else empty. The CVE-specific code
                        // below may replace it.
                        displayText = GetCVEShortDisplayText(status);
                        // A null CVEReturnCode, or one that begins with SUCCESS in any letter
                        // case, takes the else branch. For example, "Success: scan complete"
                        // upper-cases to "SUCCESS: SCAN COMPLETE" and goes to the else. Any other
                        // non-null code is treated as a specific CVE outcome.
                        if (securityScore.CVEReturnCode != null && !securityScore.CVEReturnCode.ToUpper().StartsWith("SUCCESS"))
                        {
                            // The warning lookup always falls back to an unknown-error message, so
                            // the result is empty only if the resource string chosen for that code
                            // is itself empty.
                            var cveWarningText = GetCVEWarningShortDisplayText(securityScore.CVEReturnCode);
                            // Only a non-empty warning text replaces the status text and drives
                            // the tooltip. Otherwise the status-based text is kept, and no action
                            // fields beyond ToolTipMessage are set on this path.
                            if (!string.IsNullOrEmpty(cveWarningText))
                            {
                                displayText = cveWarningText;
                                // The tooltip helper gets the trimmed CVE code, while the warning
                                // lookup above received it untrimmed. A code with surrounding
                                // spaces can therefore match different branches in the two
                                // helpers.
                                GetCVEToolTipText(securityScore.CVEReturnCode.Trim(), ref securityDetails);
                            }
                        }
                        else
                        {
                            // Reached when CVEReturnCode is null or reports success, so the
                            // tooltip follows status. WARNING or FAIL builds the service-tag
                            // support link; every other status still sets all three action fields
                            // through one of the helper's later branches.
                            GetCVEToolTipText(status.Trim(), ref securityDetails);
                        }

                        break;

                    // These six features share one path: the status string alone selects pass,
                    // warning or error/fail output, and securityScore is not consulted.
                    case "DiskEncryption":
                    case "IOA":
                    case "TPM":
                    case "BiosAdminPass":
                    case "AntiVirus":
                    case "Firewall":
                        displayText = GetGeneralDisplayText(status, featureText, ref securityDetails);
                        break;
                }
            }
            catch (Exception exception)
            {
                // The doubled braces leave a literal {0} in the interpolated message, with the
                // exception text passed as the next argument. The null-conditional call skips
                // logging entirely when no Log has been assigned.
                Log?.Error($"Exception occurred while retrieving the action text for {featureText} with returncode {status}, Exception details - {{0}}", exception.ToString());
            }

            // Returns the last assigned text even when an exception was logged afterwards. For
            // example, if the service-tag lookup in the CVE tooltip helper throws, the CVE short
            // text chosen before it is still returned.
            return displayText;
        }

        /// <summary>
        /// Get Action Text by featurename
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <param name="featureName">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the action text
        /// <para>Requirements : it needs feature name and returnCode</para>
        /// </remarks>
        private static string GetGeneralDisplayText(string returnCode, string featureName, ref SecurityScoreDetails securityScoreDetails)
        {
            // Upper-casing makes the match case-insensitive. "Warning" becomes "WARNING" and
            // reaches GetDisplayText. Any other value, such as an empty string or "UNKNOWN",
            // matches nothing, returns empty and writes no action fields.
            string displayText = string.Empty;
            switch (returnCode.ToUpper())
            {
                // A pass produces only the feature's success text. ActionTextPrefix,
                // ActionTextSuffix and ActionLink are left as they were on the details object.
                case "PASS":
                    displayText = GetPassDisplayText(featureName);
                    break;
                // WARNING, ERROR and FAIL share one call. Each feature's helpers tell warning
                // apart from error/fail on their own, and most map ERROR and FAIL to the same
                // text.
                case "WARNING":
                case "ERROR":
                case "FAIL":
                    // Passes the original returnCode, not the upper-cased copy. Every helper
                    // reached from here upper-cases it again before matching.
                    displayText = GetDisplayText(featureName, returnCode, ref securityScoreDetails);
                    break;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the Action Text by featurename
        /// </summary>
        /// <param name="featureName">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters return Pass short message
        /// <para>Requirements : it needs feature name</para>
        /// </remarks>
        private static string GetPassDisplayText(string featureName)
        {
            // Maps the six general features to their success text. Other names, including the four
            // features with dedicated branches in GetActionText, return empty.
            string displayText = string.Empty;
            switch (featureName)
            {
                case "IOA":
                    displayText = DefaultResource.IoASuccessText;
                    break;
                case "BiosAdminPass":
                    displayText = DefaultResource.BAPSSuccesstext;
                    break;
                case "AntiVirus":
                    displayText = DefaultResource.AntiVirusSuccessText;
                    break;
                case "TPM":
                    displayText = DefaultResource.TPMSuccessText;
                    break;
                case "DiskEncryption":
                    displayText = DefaultResource.DiskEncryptionSuccessText;
                    break;
                case "Firewall":
                    displayText = DefaultResource.FirewallSuccesstext;
                    break;
                default:
                    break;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the Action Text by featurename
        /// </summary>
        /// <param name="featureName">string</param>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters return Pass short message
        /// <para>Requirements : it needs feature name</para>
        /// </remarks>
        private static string GetDisplayText(string featureName, string returnCode, ref SecurityScoreDetails securityScoreDetails)
        {
            // Each feature produces a short message plus action text. IOA, AntiVirus,
            // DiskEncryption and Firewall assign only ActionTextPrefix, leaving ActionTextSuffix
            // and ActionLink as the details object already had them. BiosAdminPass and TPM set the
            // fields through their own helpers.
            string displayText = string.Empty;
            switch (featureName)
            {
                case "IOA":
                    // The short message and the tooltip prefix come from two helpers that switch
                    // on the same upper-cased code. Since this path is reached only for WARNING,
                    // ERROR or FAIL, both always find a match.
                    displayText = GetIoAShortMessage(returnCode);
                    securityScoreDetails.ActionTextPrefix = GetIoAToolTipText(returnCode);
                    break;

                case "BiosAdminPass":
                    // For BiosAdminPass, a warning sets a reset link, while error or fail sets
                    // prefix and suffix but no link.
                    displayText = GetBAPShortMessage(returnCode);
                    GetBAPToolTipText(returnCode, ref securityScoreDetails);
                    break;

                case "AntiVirus":
                    displayText = GetAntiVirusShortMessage(returnCode);
                    securityScoreDetails.ActionTextPrefix = GetAntiVirusToolTipText(returnCode);
                    break;

                case "TPM":
                    // Both TPM outcomes set all three fields, pointing to the TPM support link.
                    displayText = GetTPMShortMessage(returnCode);
                    GetTPMToolTipText(returnCode, ref securityScoreDetails);
                    break;

                case "DiskEncryption":
                    displayText = GetDiskEncryptionShortMessage(returnCode);
                    // Disk encryption returns the same tooltip text for warning and error/fail;
                    // only the short message distinguishes them.
                    securityScoreDetails.ActionTextPrefix = GetDiskEncrptionToolTipText(returnCode);
                    break;

                case "Firewall":
                    displayText = GetFirewallShortMessage(returnCode);
                    securityScoreDetails.ActionTextPrefix = GetFirewallTooltipText(returnCode);

                    break;
                // Reached for PASS-only features or unknown names. Nothing is written and the
                // empty string is returned.
                default:
                    break;
            }

            return displayText;
        }

        #endregion Get Action Text

        #region ToolTip Text Helper Methods

        /// <summary>
        /// Gets the Bios Verification ToolTip Text
        /// </summary>
        /// <param name="returnCode">int</param>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static void GetBVToolTipText(int returnCode, ref SecurityScoreDetails securityScoreDetails)
        {
            // Matches the integer code against SecurityScoreCode members cast to int. Each listed
            // failure code sets prefix, suffix and link together. Success and any unlisted code
            // hit default and leave all three fields unchanged.
            switch (returnCode)
            {
                // Three codes point to the BIOS support link with update-BIOS wording: tampering,
                // verification failure and unsupported request version. The remaining error codes
                // point to the installer support page.
                case (int)SecurityScoreCode.BVServerFileIsTamperedError:
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BVTamperedActionText;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.UpdateYourBIOSText;
                    securityScoreDetails.ActionLink = DefaultResource.BIOSSupportLink;
                    break;
                case (int)SecurityScoreCode.BVVerificationFailure:
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BVFailedActionText;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.UpdateYourBIOSText;
                    securityScoreDetails.ActionLink = DefaultResource.BIOSSupportLink;
                    break;
                // Unknown, internal, driver, server-response and data-verification errors share
                // the upgrade suffix and installer link and differ only in prefix.
                case (int)SecurityScoreCode.BVUnknownError:
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BVUnknownErrorActionText;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.UpgradeText;
                    securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
                    break;
                case (int)SecurityScoreCode.BVInternalError:
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BVInternalErrorActionText;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.UpgradeText;
                    securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
                    break;
                case (int)SecurityScoreCode.BVDriverError:
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BVDriverErrorActionText;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.UpgradeText;
                    securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
                    break;
                case (int)SecurityScoreCode.BVServerResponseError:
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BVServerResponseErrorActionText;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.UpgradeText;
                    securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
                    break;
                // The platform-unsupported and network codes carry their own suffix resources
                // instead of the shared upgrade text.
                case (int)SecurityScoreCode.BVPlatformNotSupportedError:
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BVPlatformNotSupportedErrorActionText;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.BVPlatformNotSupportedErrorActionTextSuffix;
                    securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
                    break;
                case (int)SecurityScoreCode.BVNetworkConnectivityError:
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BVNetworkConnectivityErrorActionText;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.BVNetworkConnectivityErrorActionTextSuffix;
                    securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
                    break;
                // An unsupported request version is grouped with the BIOS-update outcomes rather
                // than the installer-page ones.
                case (int)SecurityScoreCode.BVServerDoesNotSupportRequestVersion:
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BVVersionNotSupportedErrorActionTextPrefix;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.UpdateYourBIOSText;
                    securityScoreDetails.ActionLink = DefaultResource.BIOSSupportLink;
                    break;
                case (int)SecurityScoreCode.BVDataVerificationFailure:
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BVInvalidBiosDataErrorActionText;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.UpgradeText;
                    securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Gets the Intel MEV Tool Tip Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static void GetMEVToolTipText(string returnCode, ref SecurityScoreDetails securityScoreDetails)
        {
            // Only the first comparison upper-cases returnCode; the later ones compare it exactly
            // as passed, so letter case matters for them. The chain has no final else, so a code
            // matching none of these leaves the action fields as they were.
            if (Resources.MEVerificationFailure == returnCode.ToUpper())
            {
                securityScoreDetails.ActionTextPrefix = DefaultResource.MEVFailedActionText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.UpdateYourBIOSText;
                securityScoreDetails.ActionLink = DefaultResource.BIOSSupportLink;
            }
            else if (Resources.UnsupportedPlatform == returnCode)
            {
                // The platform-unsupported suffix set here is reused by the SCV and CVE helpers
                // for their platform cases.
                securityScoreDetails.ActionTextPrefix = DefaultResource.MEVPlatformNotSupportedActionTextPrefix;
                securityScoreDetails.ActionTextSuffix = DefaultResource.MEVPlatformNotSupportedActionTextSuffix;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else if (Resources.NetworkError == returnCode)
            {
                // The network branch reuses the BIOS network suffix, so the MEV and BIOS network
                // tooltips end with the same text.
                securityScoreDetails.ActionTextPrefix = DefaultResource.MEVNetworkConnectivityActionText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.BVNetworkConnectivityErrorActionTextSuffix;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else if (Resources.MEVServerInternalError == returnCode)
            {
                securityScoreDetails.ActionTextPrefix = DefaultResource.MEVInternalErrorActionText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.UpgradeText;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else if (Resources.MEVUnknownError == returnCode)
            {
                securityScoreDetails.ActionTextPrefix = DefaultResource.MEVUnknownErrorActionText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.UpgradeText;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else if (Resources.MEVDriverError == returnCode)
            {
                securityScoreDetails.ActionTextPrefix = DefaultResource.MEVDriverErrorActionText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.UpgradeText;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else if (Resources.MEVTamperingDetected == returnCode)
            {
                // Tampering is grouped with verification failure: both point to the BIOS support
                // link with update-BIOS wording.
                securityScoreDetails.ActionTextPrefix = DefaultResource.MEVTamperedActionText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.UpdateYourBIOSText;
                securityScoreDetails.ActionLink = DefaultResource.BIOSSupportLink;
            }
        }

        /// <summary>
        /// Gets the SCV Tool Tip Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <remarks>
        /// Description : based on the input parameters gets the tooltip message
        /// <para>Requirements : it needs return code and Action text</para>
        /// </remarks>
        private static void GetSCVToolTipText(string returnCode, ref SecurityScoreDetails securityScoreDetails)
        {
            // Like the MEV helper, the failure check upper-cases and the others are exact. Unlike
            // it, this chain ends in an else, so every code not matched above gets the
            // unknown-error prefix and rescan/upgrade suffix, and all three fields are always set.
            if (Resources.SCVFailure == returnCode.ToUpper())
            {
                securityScoreDetails.ActionTextPrefix = DefaultResource.SCVFailureActionText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.SCVFailureActionSuffixText;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else if (Resources.UnsupportedPlatform == returnCode)
            {
                // Uses the MEV platform suffix resource for the SCV platform case.
                securityScoreDetails.ActionTextPrefix = DefaultResource.SCVPlatformNotSupportedText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.MEVPlatformNotSupportedActionTextSuffix;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else if (Resources.MEVTamperingDetected == returnCode)
            {
                // The tamper comparison uses the MEV tamper constant, the same value the SCV
                // short-text helper checks, so the short text and the tooltip agree on tampering.
                securityScoreDetails.ActionTextPrefix = DefaultResource.SCVTamperedActionText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.ReScanUpgradeText;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else
            {
                // The SCV failure-suffix resource appears only in the failure branch; all other
                // SCV outcomes end with the rescan/upgrade text.
                securityScoreDetails.ActionTextPrefix = DefaultResource.SCVUnknownErrorText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.ReScanUpgradeText;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
        }

        /// <summary>
        /// Gets the CVE Tool Tip Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <remarks>
        /// Description : based on the input parameters gets the tooltip message
        /// <para>Requirements : it needs return code and Action text</para>
        /// </remarks>
        private static void GetCVEToolTipText(string returnCode, ref SecurityScoreDetails securityScoreDetails)
        {
            returnCode.ToUpper();
            // WARNING and FAIL, in any case, build a support link specific to this machine. Every
            // branch of this chain, including the final else, sets prefix, suffix and link, so
            // after this call all three fields always hold CVE values.
            if ("WARNING" == returnCode.ToUpper() || "FAIL" == returnCode.ToUpper())
            {
                // A new WMI helper is created on each call, and GetServiceTag runs only for
                // warning or fail codes. Any exception from it propagates to GetActionText's catch
                // after the display text has already been chosen.
                var wmiHelper = new Console.Common.Helper.WmiConsoleHelper();
                // CVESupportLink is used as a format string, with the service tag as its only
                // argument, formatted with the invariant culture so the link does not vary with
                // the user's locale settings.
                var cveLinkWithURI = string.Format(CultureInfo.InvariantCulture, DefaultResource.CVESupportLink, wmiHelper.GetServiceTag());

                securityScoreDetails.ActionTextPrefix = DefaultResource.CVEWarningPopupText;
                securityScoreDetails.ActionTextSuffix = DefaultResource.UpdateYourBIOSText;
                securityScoreDetails.ActionLink = cveLinkWithURI;
            }
            else if (Resources.CveEventLogMessagePlatformUnsupported.ToUpper() == returnCode.ToUpper())
            {
                // The platform, network and internal-error comparisons upper-case both the
                // resource constant and the code, so letter case on either side does not matter.
                securityScoreDetails.ActionTextPrefix = DefaultResource.CVEPlatformUnSupported;
                securityScoreDetails.ActionTextSuffix = DefaultResource.MEVPlatformNotSupportedActionTextSuffix;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else if (Resources.CveEventLogMessageNetworkConnectionError.ToUpper() == returnCode.ToUpper())
            {
                securityScoreDetails.ActionTextPrefix = DefaultResource.CVENetworkError;
                securityScoreDetails.ActionTextSuffix = DefaultResource.BVNetworkConnectivityErrorActionTextSuffix;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else if (Resources.CveEventLogMessageServerInternalError.ToUpper() == returnCode.ToUpper())
            {
                securityScoreDetails.ActionTextPrefix = DefaultResource.CVEInternalError;
                securityScoreDetails.ActionTextSuffix = DefaultResource.ReScanUpgradeText;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else if (Convert.ToString(Resources.MEVTamperingDetected).ToUpper() == returnCode.ToUpper())
            {
                // The tamper check here also ignores case, converting the constant with
                // Convert.ToString before upper-casing it. The CVE warning short-text helper
                // compares the same constant exactly.
                securityScoreDetails.ActionTextPrefix = DefaultResource.CVETampered;
                securityScoreDetails.ActionTextSuffix = DefaultResource.ReScanUpgradeText;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
            else
            {
                // Every code not matched above lands here, for example a status such as ERROR that
                // reaches this helper from GetActionText's else path.
                securityScoreDetails.ActionTextPrefix = DefaultResource.CVEUnknownerror;
                securityScoreDetails.ActionTextSuffix = DefaultResource.ReScanUpgradeText;
                securityScoreDetails.ActionLink = DefaultResource.DTDSupportPageInstaller;
            }
        }

        /// <summary>
        /// Gets the IoA ToolTip Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the tooltip message
        /// <para>Requirements : it needs Action text</para>
        /// </remarks>
        private static string GetIoAToolTipText(string returnCode)
        {
            // Returns the warning text for WARNING, the failed text for ERROR or FAIL, and empty
            // otherwise. The caller stores the result directly as ActionTextPrefix.
            string actionText = string.Empty;
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    actionText = DefaultResource.IoAWarningText;
                    break;
                case "ERROR":
                case "FAIL":
                    actionText = DefaultResource.IoAFailedText;
                    break;
            }

            return actionText;
        }

        /// <summary>
        /// Gets the AntiVirus ToolTip Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the tooltip message
        /// <para>Requirements : it needs Action text</para>
        /// </remarks>
        private static string GetAntiVirusToolTipText(string returnCode)
        {
            // Same mapping as the IoA helper: warning text for WARNING, failed text for ERROR or
            // FAIL, and empty for anything else.
            string actionText = string.Empty;
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    actionText = DefaultResource.AntiVirusWarningText;
                    break;
                case "ERROR":
                case "FAIL":
                    actionText = DefaultResource.AntiVirusFailedText;
                    break;
            }

            return actionText;
        }

        /// <summary>
        /// Gets the BAP ToolTip Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <remarks>
        /// Description : based on the input parameters gets the tooltip message
        /// <para>Requirements : it needs Action text</para>
        /// </remarks>
        private static void GetBAPToolTipText(string returnCode, ref SecurityScoreDetails securityScoreDetails)
        {
            // WARNING sets all three fields, including the reset link. ERROR and FAIL set the
            // failed prefix and the same warning suffix but no ActionLink, so any link already on
            // the details object stays in place.
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BAPSActionWarningTextPrefix;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.BAPSActionWarningTextSuffix;
                    securityScoreDetails.ActionLink = DefaultResource.BAPResetLink;
                    break;
                case "ERROR":
                case "FAIL":
                    securityScoreDetails.ActionTextPrefix = DefaultResource.BAPSActionFailedTextPrefix;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.BAPSActionWarningTextSuffix;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Gets the Firewall ToolTip Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the tooltip message
        /// <para>Requirements : it needs Action text</para>
        /// </remarks>
        private static string GetFirewallTooltipText(string returnCode)
        {
            // Returns the firewall warning or failed text according to the upper-cased code, or
            // empty for any other value. The caller stores it as ActionTextPrefix.
            string actionText = string.Empty;
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    actionText = DefaultResource.FirewallWarningText;
                    break;
                case "ERROR":
                case "FAIL":
                    actionText = DefaultResource.FirewallFailedText;
                    break;
            }

            return actionText;
        }

        /// <summary>
        /// Gets the TPM ToolTip Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <remarks>
        /// Description : based on the input parameters gets the tooltip message
        /// <para>Requirements : it needs Action text</para>
        /// </remarks>
        private static void GetTPMToolTipText(string returnCode, ref SecurityScoreDetails securityScoreDetails)
        {
            // Warning and error/fail both set all three fields and share the TPM support link;
            // they differ only in prefix and suffix text.
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    securityScoreDetails.ActionTextPrefix = DefaultResource.TPMWarningActionTextPrefix;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.TPMWarningActionTextSuffix;
                    securityScoreDetails.ActionLink = DefaultResource.TPMSupportLink;
                    break;
                case "ERROR":
                case "FAIL":
                    securityScoreDetails.ActionTextPrefix = DefaultResource.TPMFailedActionTextPrefix;
                    securityScoreDetails.ActionTextSuffix = DefaultResource.TPMFailedActionTextSuffix;
                    securityScoreDetails.ActionLink = DefaultResource.TPMSupportLink;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Gets the Disk Encryption ToolTip Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the tooltip message
        /// <para>Requirements : it needs Action text</para>
        /// </remarks>
        private static string GetDiskEncrptionToolTipText(string returnCode)
        {
            // Both branches return the same resource, so the disk-encryption tooltip reads the
            // same for a warning and a failure. Any other code returns empty.
            string actionText = string.Empty;
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    actionText = DefaultResource.DiskEncryptionFailWarningtext;
                    break;
                case "ERROR":
                case "FAIL":
                    actionText = DefaultResource.DiskEncryptionFailWarningtext;
                    break;
            }

            return actionText;
        }

        /// <summary>
        /// Gets the Bios Verification Action Text
        /// </summary>
        /// <param name="returnCode">int</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetBVShortDisplayText(int returnCode)
        {
            // Unlike the BIOS tooltip switch, this one includes Success, so a passing BIOS check
            // gets a short message with no action fields. Unmatched codes, including 0 if that is
            // not a listed member, return empty.
            string displayText = string.Empty;
            switch (returnCode)
            {
                case (int)SecurityScoreCode.Success:
                    displayText = DefaultResource.BVSuccessShortMessageText;
                    break;
                case (int)SecurityScoreCode.BVServerFileIsTamperedError:
                    displayText = DefaultResource.BVTamperedShortMessageText;
                    break;
                case (int)SecurityScoreCode.BVVerificationFailure:
                    displayText = DefaultResource.BVFailureShortMessageText;
                    break;
                case (int)SecurityScoreCode.BVUnknownError:
                    displayText = DefaultResource.BVUnknownErrorShortMessageText;
                    break;
                case (int)SecurityScoreCode.BVInternalError:
                    displayText = DefaultResource.BVInternalErrorShortMessageText;
                    break;
                case (int)SecurityScoreCode.BVDriverError:
                    displayText = DefaultResource.BVDriverErrorShortMessageText;
                    break;
                case (int)SecurityScoreCode.BVServerResponseError:
                    displayText = DefaultResource.BVServerResponseErrorShortMessageText;
                    break;
                case (int)SecurityScoreCode.BVPlatformNotSupportedError:
                    displayText = DefaultResource.BVPlatformNotSupportedShortMessageText;
                    break;
                case (int)SecurityScoreCode.BVNetworkConnectivityError:
                    displayText = DefaultResource.BVNetworkErrorShortMessageText;
                    break;
                case (int)SecurityScoreCode.BVServerDoesNotSupportRequestVersion:
                    displayText = DefaultResource.BVVersionNotSupportedShortMessageText;
                    break;
                case (int)SecurityScoreCode.BVDataVerificationFailure:
                    displayText = DefaultResource.BVInvalidBiosShortMessageText;
                    break;
                default:
                    break;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the Intel MEV Action Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetMEVShortDisplayText(string returnCode)
        {
            // Order matters. Failure is tested first against the upper-cased code. Success accepts
            // the MEV success constant or PASS in any case. The platform, network, internal,
            // unknown, driver and tamper checks are exact. Anything unmatched gets the
            // unknown-error text rather than an empty string.
            string displayText;
            if (Resources.MEVerificationFailure == returnCode.ToUpper())
            {
                displayText = DefaultResource.MVFailedShortMessageText;
            }
            else if (Resources.UnsupportedPlatform == returnCode)
            {
                displayText = DefaultResource.MVPlatformNotSupportedShortMessageText;
            }
            else if (Resources.NetworkError == returnCode)
            {
                displayText = DefaultResource.MVNetworkErrorShortMessageText;
            }
            else if (Resources.MEVServerInternalError == returnCode)
            {
                displayText = DefaultResource.MVInternalErrorShortMessageText;
            }
            else if (Resources.MEVUnknownError == returnCode)
            {
                displayText = DefaultResource.MVUnknownErrorShortMessageText;
            }
            else if (Resources.MEVDriverError == returnCode)
            {
                displayText = DefaultResource.MVDriverErrorShortMessageText;
            }
            else if (Resources.MEVerificationSuccess == returnCode.ToUpper() || "PASS" == returnCode.ToUpper())
            {
                displayText = DefaultResource.MVSuccessShortMessageText;
            }
            else if (Resources.MEVTamperingDetected == returnCode)
            {
                displayText = DefaultResource.MVTamperedShortMessageText;
            }
            else
            {
                displayText = DefaultResource.MVUnknownErrorShortMessageText;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the CVE Action Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetCVEShortDisplayText(string returnCode)
        {
            // Only PASS, WARNING and FAIL, in any case, produce text; WARNING and FAIL share the
            // failure text. ERROR and any other value return empty, which GetActionText may then
            // replace with CVE-specific text.
            string displayText = string.Empty;
            if ("PASS" == returnCode.ToUpper())
            {
                displayText = DefaultResource.CVESuccessText;
            }
            else if ("WARNING" == returnCode.ToUpper() || "FAIL" == returnCode.ToUpper())
            {
                displayText = DefaultResource.CVEFailureText;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the CVE Warning Action Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetCVEWarningShortDisplayText(string returnCode)
        {
            // Called only with a non-null CVEReturnCode that does not start with SUCCESS. The
            // unknown-error, platform, network and internal-error checks ignore case, while the
            // tamper check is exact. Anything else falls back to the unknown-error text, so the
            // result is always one of these resources.
            string displayText;
            if (Resources.CveEventLogMessageUnknownError.ToUpper() == returnCode.ToUpper())
            {
                // The CVE unknown-error, network and internal-error outcomes reuse the MV
                // short-message resources, so they read the same as the matching MEV results.
                displayText = DefaultResource.MVUnknownErrorShortMessageText;
            }
            else if (Resources.CveEventLogMessagePlatformUnsupported.ToUpper() == returnCode.ToUpper())
            {
                // The platform case uses the shared unsupported-platform text that the SCV short
                // text also uses.
                displayText = DefaultResource.PlatformUnSupportedText;
            }
            else if (Resources.CveEventLogMessageNetworkConnectionError.ToUpper() == returnCode.ToUpper())
            {
                displayText = DefaultResource.MVNetworkErrorShortMessageText;
            }
            else if (Resources.CveEventLogMessageServerInternalError.ToUpper() == returnCode.ToUpper())
            {
                displayText = DefaultResource.MVInternalErrorShortMessageText;
            }
            else if (Resources.MEVTamperingDetected == returnCode)
            {
                displayText = DefaultResource.CVETamperedShortText;
            }
            else
            {
                displayText = DefaultResource.MVUnknownErrorShortMessageText;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the Firewall Action Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetFirewallShortMessage(string returnCode)
        {
            // Upper-cased match: WARNING gives the firewall warning message, ERROR or FAIL the
            // error message, and any other code, such as PASS, returns empty.
            string displayText = string.Empty;
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    displayText = DefaultResource.FirewallWarningShortMessageText;
                    break;
                case "ERROR":
                case "FAIL":
                    displayText = DefaultResource.FirewallErrorShortMessageText;
                    break;
                default:
                    break;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the TPM Action Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetTPMShortMessage(string returnCode)
        {
            // Same three-way mapping for TPM: "warning" in any case gives the warning message,
            // ERROR or FAIL the error message, and everything else returns empty.
            string displayText = string.Empty;
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    displayText = DefaultResource.TPMWarningShortMessagetext;
                    break;
                case "ERROR":
                case "FAIL":
                    displayText = DefaultResource.TPMErrorShortMessageText;
                    break;
                default:
                    break;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the BAP Action Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetBAPShortMessage(string returnCode)
        {
            // BIOS admin password short text: warning or error message by upper-cased code, and
            // empty for anything else.
            string displayText = string.Empty;
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    displayText = DefaultResource.BAPWarningShortMessageText;
                    break;
                case "ERROR":
                case "FAIL":
                    displayText = DefaultResource.BAPErrorShortMessageText;
                    break;
                default:
                    break;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the AntiVirus Action Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetAntiVirusShortMessage(string returnCode)
        {
            // WARNING maps to the antivirus warning message and ERROR or FAIL to the error
            // message; other codes return empty.
            string displayText = string.Empty;
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    displayText = DefaultResource.AnitvirusWarningShortMesssageText;
                    break;
                case "ERROR":
                case "FAIL":
                    displayText = DefaultResource.AntiVirusErrorShortMesssageText;
                    break;
                default:
                    break;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the IoA Action Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetIoAShortMessage(string returnCode)
        {
            // FAIL and ERROR share the IoA error message and WARNING gets the warning message. The
            // order of the case labels has no effect on the result.
            string displayText = string.Empty;
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    displayText = DefaultResource.IoAWarningShortMessageText;
                    break;
                case "FAIL":
                case "ERROR":
                    displayText = DefaultResource.IoAErrorShortMessageText;
                    break;
                default:
                    break;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the Disk Encryption Action Text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Short Message</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetDiskEncryptionShortMessage(string returnCode)
        {
            // Unlike its tooltip counterpart, this helper distinguishes a disk-encryption warning
            // from an error or failure; any other code returns empty.
            string displayText = string.Empty;
            switch (returnCode.ToUpper())
            {
                case "WARNING":
                    displayText = DefaultResource.DiskEncryptionWarningShortMessageText;
                    break;
                case "ERROR":
                case "FAIL":
                    displayText = DefaultResource.DiskEncryptionErrorShortMessageText;
                    break;
                default:
                    break;
            }

            return displayText;
        }

        /// <summary>
        /// Gets the SCV short display text
        /// </summary>
        /// <param name="returnCode">string</param>
        /// <returns>Action Text</returns>
        /// <remarks>
        /// Description : based on the input parameters gets the short message
        /// <para>Requirements : it needs returnCode</para>
        /// </remarks>
        private static string GetSCVShortDisplayText(string returnCode)
        {
            // The failure and success checks upper-case the code, and success also accepts PASS.
            // The platform and tamper checks are exact. Unmatched codes get the MEV unknown-error
            // text, which is shared with the MEV and CVE helpers.
            string displayText;
            if (Resources.SCVFailure == returnCode.ToUpper())
            {
                displayText = DefaultResource.SCVFailureText;
            }
            else if (Resources.UnsupportedPlatform == returnCode)
            {
                displayText = DefaultResource.PlatformUnSupportedText;
            }
            else if (Resources.SCVSuccess == returnCode.ToUpper() || "PASS" == returnCode.ToUpper())
            {
                displayText = DefaultResource.SCVSuccessText;
            }
            else if (Resources.MEVTamperingDetected == returnCode)
            {
                displayText = DefaultResource.SCVTamperedText;
            }
            else
            {
                displayText = DefaultResource.MVUnknownErrorShortMessageText;
            }

            return displayText;
        }

        /// <summary>
        /// Get feature Description
        /// </summary>
        /// <param name="featureName">string</param>
        /// <param name="IsFullDescription">bool</param>
        /// <returns>Info message as string</returns>
        /// <remarks>
        /// Description : Gets the information message by feature name
        /// <para>Requirements : to call this function need feature name </para>
        /// </remarks>
        public static string GetFeatureDescription(string featureName, bool IsFullDescription = false)
        {
            // The flag chooses between the long info message (true) and the short subtitle (false,
            // the default). Both lookups return empty for unknown or null names.
            string message = string.Empty;
            try
            {
                if (IsFullDescription)
                {
                    message = GetFeatureInfoMessage(featureName);
                }
                else
                {
                    message = GetFeatureSubtitle(featureName);
                }
            }
            catch (Exception ex)
            {
                // Logs any exception raised while reading the resource and returns the empty
                // message, so callers always get a string.
                Log?.Error($"Exception occurred while retrieving the feature description for {featureName}, Exception details - {{0}}", ex.ToString());
            }

            return message;
        }

        /// <summary>
        /// Get feature information message
        /// </summary>
        /// <param name="featureName">string</param>
        /// <returns>Info message as string</returns>
        /// <remarks>
        /// Description : Gets the information message by feature name
        /// <para>Requirements : to call this function need feature name </para>
        /// </remarks>
        private static string GetFeatureInfoMessage(string featureName)
        {
            // Covers the same ten feature names that GetActionText handles. The CVE full
            // description comes from its tooltip-text resource rather than a dedicated
            // full-description one.
            string message = string.Empty;
            switch (featureName)
            {
                case "BiosVerification":
                    message = DefaultResource.BVFullDescriptionText;
                    break;
                case "MEVerification":
                    message = DefaultResource.MEVFullDescriptionText;
                    break;
                case "IOA":
                    message = DefaultResource.IoAFullDescriptionText;
                    break;
                case "BiosAdminPass":
                    message = DefaultResource.BiosAdminPasswordFDText;
                    break;
                case "AntiVirus":
                    message = DefaultResource.AntiVirusFullDescriptiontext;
                    break;
                case "TPM":
                    message = DefaultResource.TPMFullDescriptionText;
                    break;
                case "DiskEncryption":
                    message = DefaultResource.DiskEncryptionFullDescriptionText;
                    break;
                case "Firewall":
                    message = DefaultResource.FirewallFullDescriptiontext;
                    break;
                case "SCV":
                    message = DefaultResource.SCVFullDescriptionText;
                    break;
                case "CVE":
                    message = DefaultResource.CVEToolTipText;
                    break;
                default:
                    break;
            }

            return message;
        }

        /// <summary>
        /// Get feature subtitle message
        /// </summary>
        /// <param name="featureName">string</param>
        /// <returns>Info subtitle message as string</returns>
        /// <remarks>
        /// Description : Gets the information subtitle message by feature name
        /// <para>Requirements : to call this function need feature name </para>
        /// </remarks>
        private static string GetFeatureSubtitle(string featureName)
        {
            // Same ten names as the full-description switch, mapped to shorter subtitle resources.
            // The CVE entry uses its subtitle resource.
            string message = string.Empty;
            switch (featureName)
            {
                case "BiosVerification":
                    message = DefaultResource.BVDescription;
                    break;
                case "MEVerification":
                    message = DefaultResource.MEDescription;
                    break;
                case "IOA":
                    message = DefaultResource.IoADescription;
                    break;
                case "BiosAdminPass":
                    message = DefaultResource.BiosAdminPasswordDescription;
                    break;
                case "AntiVirus":
                    message = DefaultResource.AntiVirusDescription;
                    break;
                case "TPM":
                    message = DefaultResource.TPMDescription;
                    break;
                case "DiskEncryption":
                    message = DefaultResource.DiskEncryptionDescription;
                    break;
                case "Firewall":
                    message = DefaultResource.FirewallDescription;
                    break;
                case "SCV":
                    message = DefaultResource.SCVDescription;
                    break;
                case "CVE":
                    message = DefaultResource.CVESubTitleText;
                    break;
                default:
                    break;
            }

            return message;
        }

        /// <summary>
        /// Get feature text
        /// </summary>
        /// <param name="featureName">string</param>
        /// <returns>feature text as string</returns>
        /// <remarks>
        /// Description : Gets the feature text by feature name
        /// <para>Requirements : to call this function need feature name </para>
        /// </remarks>
        public static string GetFeatureText(string featureName)
        {
            try
            {
                // Each case returns immediately. An unknown or null name falls out of the switch
                // and reaches the empty return below.
                switch (featureName)
                {
                    case "BiosVerification":
                        return DefaultResource.BIOSVerificationText;
                    case "MEVerification":
                        return DefaultResource.IntelMEVerificationText;
                    case "DiskEncryption":
                        return DefaultResource.DiskEncryptionText;
                    case "Firewall":
                        return DefaultResource.FirewallSolutionEnabledText;
                    case "IOA":
                        return DefaultResource.IndicatorsofAttackText;
                    case "TPM":
                        return DefaultResource.TPMEnabledText;
                    case "AntiVirus":
                        return DefaultResource.AntivirusDetectedEnabledText;
                    case "BiosAdminPass":
                        return DefaultResource.BIOSAdminPasswordSetText;
                    case "SCV":
                        return DefaultResource.SecuredComponentVerificationText;
                    case "CVE":
                        return DefaultResource.CVEFeatureText;
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                // Logged with the same doubled-brace pattern as the other public methods; the
                // method then returns an empty title.
                Log?.Error($"Exception occurred while retrieving the feature text for {featureName}, Exception details - {{0}}", exception.ToString());
            }

            // Shared by unknown names and the exception path, so an empty result does not tell the
            // caller which one occurred.
            return string.Empty;
        }

        /// <summary>
        /// Set Visibility for more information
        /// </summary>
        /// <param name="featureName">string</param>
        /// <returns>Visibility with the used feature name</returns>
        /// <remarks>
        /// Description : based on the input parameters visibile or not in storyboard
        /// <para>Requirements : it needs feature name </para>
        /// </remarks>
        public static Visibility SetVisibility(string featureName)
        {
            // Exact, case-sensitive match on five names: the four features with dedicated
            // GetActionText branches, plus IOA. The other five general features, and any other
            // value, are hidden.
            if (featureName == "BiosVerification" ||
                featureName == "MEVerification" ||
                featureName == "IOA" ||
                featureName == "SCV" ||
                featureName == "CVE")
            {
                return Visibility.Visible;
            }
            else
            {
                // Hidden rather than Collapsed, so the element keeps its layout space while
                // invisible. A null or misspelled name also ends up here.
                return Visibility.Hidden;
            }
        }

        #endregion ToolTip Text Helper Methods
    }
}
