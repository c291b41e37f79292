namespace DaldeLix.UXLib
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The texts of the UX library (Resources.resx); the images and fonts are in Resources.Images.cs.
    /// </summary>
    internal static partial class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager => resourceMan ??= new ResourceManager("DaldeLix.UXLib.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string strButtonApply => ResourceManager.GetString("strButtonApply", Culture);

        internal static string strButtonBack => ResourceManager.GetString("strButtonBack", Culture);

        internal static string strButtonDefaults => ResourceManager.GetString("strButtonDefaults", Culture);

        internal static string strButtonNext => ResourceManager.GetString("strButtonNext", Culture);

        internal static string strButtonSkip => ResourceManager.GetString("strButtonSkip", Culture);

        internal static string strConsoleMultiInstanceError => ResourceManager.GetString("strConsoleMultiInstanceError", Culture);

        internal static string strDisabled => ResourceManager.GetString("strDisabled", Culture);

        internal static string strEnabled => ResourceManager.GetString("strEnabled", Culture);

        internal static string strMessageBoxButtonAbort => ResourceManager.GetString("strMessageBoxButtonAbort", Culture);

        internal static string strMessageBoxButtonCancel => ResourceManager.GetString("strMessageBoxButtonCancel", Culture);

        internal static string strMessageBoxButtonIgnore => ResourceManager.GetString("strMessageBoxButtonIgnore", Culture);

        internal static string strMessageBoxButtonNo => ResourceManager.GetString("strMessageBoxButtonNo", Culture);

        internal static string strMessageBoxButtonOK => ResourceManager.GetString("strMessageBoxButtonOK", Culture);

        internal static string strMessageBoxButtonRetry => ResourceManager.GetString("strMessageBoxButtonRetry", Culture);

        internal static string strMessageBoxButtonYes => ResourceManager.GetString("strMessageBoxButtonYes", Culture);

        internal static string strNo => ResourceManager.GetString("strNo", Culture);

        internal static string strOff => ResourceManager.GetString("strOff", Culture);

        internal static string strOn => ResourceManager.GetString("strOn", Culture);

        internal static string strRebootDialogButtonDelay => ResourceManager.GetString("strRebootDialogButtonDelay", Culture);

        internal static string strRebootDialogButtonRestart => ResourceManager.GetString("strRebootDialogButtonRestart", Culture);

        internal static string strRebootDialogButtonShutdown => ResourceManager.GetString("strRebootDialogButtonShutdown", Culture);

        internal static string strRebootDialogHeaderRestart => ResourceManager.GetString("strRebootDialogHeaderRestart", Culture);

        internal static string strRebootDialogHeaderShutdown => ResourceManager.GetString("strRebootDialogHeaderShutdown", Culture);

        internal static string strRebootDialogRestartNow => ResourceManager.GetString("strRebootDialogRestartNow", Culture);

        internal static string strRebootDialogRestartStatusMsg => ResourceManager.GetString("strRebootDialogRestartStatusMsg", Culture);

        internal static string strRebootDialogShutdownNow => ResourceManager.GetString("strRebootDialogShutdownNow", Culture);

        internal static string strRebootDialogShutdownStatusMsg => ResourceManager.GetString("strRebootDialogShutdownStatusMsg", Culture);

        internal static string strShowPasswordChars => ResourceManager.GetString("strShowPasswordChars", Culture);

        internal static string strSystemLockDialogButtonLockNow => ResourceManager.GetString("strSystemLockDialogButtonLockNow", Culture);

        internal static string strSystemLockDialogHeader => ResourceManager.GetString("strSystemLockDialogHeader", Culture);

        internal static string strSystemLockDialogStatusMsg => ResourceManager.GetString("strSystemLockDialogStatusMsg", Culture);

        internal static string strWindowControlsToolTipClose => ResourceManager.GetString("strWindowControlsToolTipClose", Culture);

        internal static string strWindowControlsToolTipGears => ResourceManager.GetString("strWindowControlsToolTipGears", Culture);

        internal static string strWindowControlsToolTipHelp => ResourceManager.GetString("strWindowControlsToolTipHelp", Culture);

        internal static string strWindowControlsToolTipMaximize => ResourceManager.GetString("strWindowControlsToolTipMaximize", Culture);

        internal static string strWindowControlsToolTipMinimize => ResourceManager.GetString("strWindowControlsToolTipMinimize", Culture);

        internal static string strWindowControlsToolTipRestore => ResourceManager.GetString("strWindowControlsToolTipRestore", Culture);

        internal static string strWizardConfirmCancel => ResourceManager.GetString("strWizardConfirmCancel", Culture);

        internal static string strYes => ResourceManager.GetString("strYes", Culture);
    }
}
