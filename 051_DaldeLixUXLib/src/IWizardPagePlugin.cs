namespace DaldeLix.UXLib
{
    /// <summary> IWizardPagePlugin is the central plugin that developers will utilize when implementing the plugin to create New Wizard page. This plugins
    /// holds EnableBackButton, EnableNextButton and EnableSkipButton method that is invoked by panel plugins to enable or disable the Wizard Buttons in Wizard page.
    /// </summary>
    public interface IWizardPagePlugin : IConsolePlugin, IAcceptsPanelPlugins
    {
        /// <summary> This method called by IWizardPanelPlugin to enable or disable Back button in Wizazed page.
        /// </summary>
        /// <param name="panel">current focused panel to switch between Back and Next.</param>
        /// <param name="bEnabled">As accompanied wiith this method indicates true - enable or false - disable Back button.</param> 
        void EnableBackButton( IWizardPanelPlugin panel, bool bEnabled );

        /// <summary> This method called by IWizardPanelPlugin to enable or disable Next button in Wizard page.
        /// </summary>
        /// <param name="panel">current focused panel to switch between Back and Next.</param>
        /// <param name="bEnabled">As accompanied wiith this method indicates true - enable or false - disable Next button.</param> 
        void EnableNextButton( IWizardPanelPlugin panel, bool bEnabled );

        /// <summary> This method called by IWizardPanelPlugin to enable or disable Skip button in Wizard page.
        /// </summary>
        /// <param name="panel">current focused panel to switch between Back and Next.</param>
        /// <param name="bEnabled">As accompanied wiith this method indicates true - enable or false - disable Skip button.</param> 
        void EnableSkipButton( IWizardPanelPlugin panel, bool bEnabled );

        /// <summary> This method called by IWizardPanelPlugin to Back action in Wizard page.
        /// </summary>
        /// <param name="panel">IWIzardPanelPlugin object as accompanied applies to this page.</param>
        void PerformBackAction( IWizardPanelPlugin panel );

        /// <summary> This method called by IWizardPanelPlugin to Cancel the Wizard.
        /// </summary>
        /// <param name="panel">IWIzardPanelPlugin object as accompanied applies to this page.</param>
        void PerformCancelAction( IWizardPanelPlugin panel );

        /// <summary> This method called by IWizardPanelPlugin to Next action in Wizard page.
        /// </summary>
        /// <param name="panel">IWIzardPanelPlugin object as accompanied applies to this page.</param>
        void PerformNextAction( IWizardPanelPlugin panel );

        /// <summary> This method called by IWizardPanelPlugin to Show Skip Button in Wizard page.
        /// </summary>
        /// <param name="panel">IWIzardPanelPlugin object as accompanied applies to this page.</param>
        void ShowSkipButton( IWizardPanelPlugin panel );
    }
}
