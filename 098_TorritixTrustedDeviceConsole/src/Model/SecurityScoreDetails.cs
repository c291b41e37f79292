namespace Torritix.TrustedDevice.Console.Model
{
    using System.Windows;
    using System.Windows.Input;
    using CommunityToolkit.Mvvm.ComponentModel;

    /// <summary>
    /// Security status details of a feature.
    /// </summary>
    public class SecurityScoreDetails : ObservableObject
    {
        /// <summary>
        /// This is the backing field for ShortMessageWidth, the only property here that raises
        /// change notifications.
        /// </summary>
        private double _shortMessageWidth;

        /// <summary>
        /// Gets or sets FeatureText.
        /// </summary>
        public string FeatureText
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ShowShieldIcon.
        /// </summary>
        public Visibility ShowShieldIcon
        {
            // An unset Visibility keeps the enum default, Visible. Every icon flag therefore shows
            // unless it is set explicitly.
            get; set;
        }

        /// <summary>
        /// Gets or sets FeatureDescriptionText.
        /// </summary>
        public string FeatureDescriptionText
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ShowFailure.
        /// </summary>
        public Visibility ShowFailure
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ShowSuccess.
        /// </summary>
        public Visibility ShowSuccess
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ShowWarning.
        /// </summary>
        public Visibility ShowWarning
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ShowError.
        /// </summary>
        public Visibility ShowError
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ShortMessage.
        /// </summary>
        public string ShortMessage
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ActionTextPrefix.
        /// </summary>
        public string ActionTextPrefix
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ActionLinkText.
        /// </summary>
        public string ActionLinkText
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ActionTextSuffix.
        /// </summary>
        public string ActionTextSuffix
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ToolTipMessage.
        /// </summary>
        public string ToolTipMessage
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ActionLink.
        /// </summary>
        public string ActionLink
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        public string Status
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ShowCustomerWindowCommand.
        /// </summary>
        public ICommand ShowCustomerWindowCommand
        {
            // Each command stays null unless assigned, and a binding to a null command does
            // nothing.
            get; set;
        }

        /// <summary>
        /// Gets or sets OpenRemediationLink.
        /// </summary>
        public ICommand OpenRemediationLink
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets CheckKeyPressEvent.
        /// </summary>
        public ICommand CheckKeyPressEvent
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets GetFocusEventCommand.
        /// </summary>
        public ICommand GetFocusEventCommand
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets FeatureToolTipText.
        /// </summary>
        public string FeatureToolTipText
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ShortMessageWidth.
        /// </summary>
        public double ShortMessageWidth
        {
            get
            {
                return this._shortMessageWidth;
            }

            set
            {
                // SetProperty stores the value and raises PropertyChanged only when it differs
                // from the current one. The other properties are plain auto-properties, so a bound
                // view sees only the values they held when it first read them. Changing one of
                // them later does not update the view.
                this.SetProperty(ref this._shortMessageWidth, value);
            }
        }

        /// <summary>
        /// Gets or sets InfoToolTip.
        /// </summary>
        public string InfoToolTip
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets ShieldIconAutomationID.
        /// </summary>
        public string ShieldIconAutomationID
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets InfoIconAutomationID.
        /// </summary>
        public string InfoIconAutomationID
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets HighIconAutomationID.
        /// </summary>
        public string HighIconAutomationID
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets MediumIconAutomationID.
        /// </summary>
        public string MediumIconAutomationID
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets PassIconAutomationID.
        /// </summary>
        public string PassIconAutomationID
        {
            get; set;
        }
    }
}
