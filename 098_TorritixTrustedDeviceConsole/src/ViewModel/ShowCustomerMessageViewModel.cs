using DaldeLix.Common;
using Torritix.TrustedDevice.Console.Common.Constants;
using Torritix.TrustedDevice.Console.Model;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace Torritix.TrustedDevice.Console.ViewModel
{
    /// <summary>
    /// Backs the detail popup for one failing or warning check and opens its remediation link.
    /// </summary>
    public class ShowCustomerMessageViewModel : ObservableObject
    {
        private string _shortMessage;
        private string _actionTextPrefix;
        private string _actionLinkText;
        private string _openUrl;
        private ICommand _openRemediationLink;
        private Visibility _showFailure;
        private Visibility _showSuccess;
        private Visibility _showWarning;
        private Visibility _showError;

        /// <summary>
        /// ILogger class instance for logging purpose
        /// </summary>
        private readonly ILog _log;

        /// <summary>
        ///  Property to bind with the Short message text
        /// </summary>
        public string ShortMessage
        {
            get { return _shortMessage; }
            set { SetProperty(ref _shortMessage, value); }
        }

        /// <summary>
        /// Property to bind with the Action text Prefix
        /// </summary>
        public string ActionTextPrefix
        {
            get { return _actionTextPrefix; }
            set { SetProperty(ref _actionTextPrefix, value); }
        }

        /// <summary>
        /// Property to bind with the Action link text
        /// </summary>
        public string ActionLinkText
        {
            get { return _actionLinkText; }
            set { SetProperty(ref _actionLinkText, value); }
        }

        /// <summary>
        /// Property to bind with the Open URL
        /// </summary>
        public string OpenUrl
        {
            get { return _openUrl; }
            set { SetProperty(ref _openUrl, value); }
        }

        /// <summary>
        /// Property to bind with the action link text
        /// </summary>
        public ICommand OpenRemediationLink
        {
            get { return _openRemediationLink; }
            set { SetProperty(ref _openRemediationLink, value); }
        }

        /// <summary>
        /// Property to bind with Show failure visibility
        /// </summary>
        public Visibility ShowFailure
        {
            get { return _showFailure; }
            set { SetProperty(ref _showFailure, value); }
        }

        /// <summary>
        /// Property to bind with Show success visibility
        /// </summary>
        public Visibility ShowSuccess
        {
            get { return _showSuccess; }
            set { SetProperty(ref _showSuccess, value); }
        }

        /// <summary>
        /// Property to bind with Show warning visibility
        /// </summary>
        public Visibility ShowWarning
        {
            get { return _showWarning; }
            set { SetProperty(ref _showWarning, value); }
        }

        /// <summary>
        /// Property to bind with Show error visibility
        /// </summary>
        public Visibility ShowError
        {
            get { return _showError; }
            set { SetProperty(ref _showError, value); }
        }

        #region Constructors

        /// <summary>
        /// Constructor to initiate  the  ShowCustomerMessage window
        /// </summary>
        /// <param name="securityScoreDetails">Security score details instance</param>
        /// <param name="log">ILog class instance for creating instance for log functionality</param>        
        public ShowCustomerMessageViewModel(SecurityScoreDetails securityScoreDetails, ILog log)
        {
            try
            {
                if (log == null)
                {
                    // Both argument checks throw into the catch below, which only logs, so a bad
                    // argument leaves an empty popup instead of a failed dialog.
                    throw new ArgumentNullException("log", "log should not be null");
                }
                if (securityScoreDetails == null)
                {
                    throw new ArgumentNullException("securityScoreDetails", "securityScoreDetails should not be null");
                }
                _log = log;
                // Only error and warning visibility are copied; ShowFailure and ShowSuccess keep
                // their default value Visible.
                ShowError = securityScoreDetails.ShowError;
                ShowWarning = securityScoreDetails.ShowWarning;
                ShortMessage = securityScoreDetails.ShortMessage;
                ActionTextPrefix = securityScoreDetails.ActionTextPrefix;
                // Link text and suffix are joined with a space even when either part is empty.
                ActionLinkText = securityScoreDetails.ActionLinkText + " " + securityScoreDetails.ActionTextSuffix;
                OpenUrl = securityScoreDetails.ActionLink;
                // The command is only created when both arguments were valid, so the link does
                // nothing otherwise.
                OpenRemediationLink = new RelayCommand(OpenRemediationLinkCommand);
            }
            catch (Exception ex)
            {
                if (log != null)
                {
                    log.Error("Exception occurred while initiating the detailed message popup - {0}", ex.ToString());
                }
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Calls when the OnOpenRemediationLinkCommand is clicked
        /// </summary>
        private void OpenRemediationLinkCommand()
        {
            // Any launch failure, including a null or empty OpenUrl, is caught and logged so the
            // popup stays open.
            try
            {
                // Create the process
                Process.Start(new ProcessStartInfo
                {
                    FileName = OpenUrl,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                if (_log != null)
                {
                    _log.Error("Exception occurred while open the remediation link - {0}", ex.ToString());
                }
            }
        }
        #endregion
    }
}
