namespace DaldeLix.UXLib
{
    /// <summary>IWizardPanelPlugin is a panel hosted by a wizard page. The wizard page calls it to let it handle
    /// the Back, Next and Skip buttons and the cancelling of the wizard.
    /// </summary>
    public interface IWizardPanelPlugin : IConsolePanelPlugin
    {
        /// <summary> Allows the plugin  to handle back button click action of Wizard page.
        /// </summary>
        /// <returns> Whether the Wizard should switch to next page.</returns>
        bool OnBackButtonClicked();

        /// <summary> Allows the plugin  to handle next button click action of Wizard page.
        /// </summary>
        /// <returns> whether the Wizard should switch to next page.</returns>
        bool OnNextButtonClicked();

        /// <summary> Allows the plugin  to handle skip button click action of Wizard page.
        /// </summary>
        void OnSkipButtonClicked();

        /// <summary>
        /// Runs the wizard's work. summaryInfo and errorInfo are ref parameters so the panel can
        /// hand text back to the page, and the bool reports the outcome.
        /// </summary>
        bool OnPerformWizard( ref string summaryInfo, ref string errorInfo );

        /// <summary> Invoked when user cancel the Wizard.
        /// </summary>
        void OnWizardCanceled();
    }
}
