/*
 * Loads the most recent security score through an event-log helper and turns it into bindable
 * text, visibility flags, pie chart slices and two lists of per-feature rows. The constructor sets
 * up brushes, commands and static captions, then starts RetrieveSecurityScoreDetails. That method
 * reads the score on a worker task and, once it returns, fills the counts, the action summary, the
 * scan time text, the chart and the lists. The lists come from reflecting over the score's
 * properties. Rows whose value is pass go to the no-action list, and warning, fail or error rows
 * go to the action list with commands that open a detail dialog. The refresh command clears both
 * lists and runs the same load again, and the focus and key commands share ItemtemplateData to
 * decide which row to open.
 */
using DaldeLix.Common;
using Torritix.TrustedDevice.Console.Common;
using Torritix.TrustedDevice.Console.Common.Common;
using Torritix.TrustedDevice.Console.Common.Constants;
using Torritix.TrustedDevice.Console.Common.Helper;
using Torritix.TrustedDevice.Console.Common.Interface;
using Torritix.TrustedDevice.Console.DefaultResources;
using Torritix.TrustedDevice.Console.Model;
using Torritix.TrustedDevice.Console.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Torritix.TrustedDevice.Console.ViewModel
{
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows.Media;

    /// <summary>
    /// DashboardViewModel class
    /// </summary>
    public class DashBoardViewModel : ObservableObject
    {
        #region Private Fields 
        private string _todayText;
        private string _weekdayText;
        private string _monthText;
        private string _passcount;
        private string _warningcount;
        private string _failcount;
        private string _passText;
        private string _failText;
        private string _warningText;
        private string _securityScoreText;
        private string _securityScoreRangeText;
        private Visibility _showSecurityScoreSummaryNoData;
        private Visibility _showSecurityScoreSummary;
        private string _securityScoreHeadingText;
        private string _securityScoreDescriptionText;
        private string _securityScorelearnMoreLinkText;
        private string _securityScoreLatestScanText;
        private string _upToDateText;
        private string _runsDailyText;
        private string _runsSacnAgainButtonText;
        private string _noScanDataText;
        private ObservableCollection<SecurityScoreDetails> _securityDetailsList;
        private Visibility _showActionGrid;
        private ObservableCollection<SecurityScoreDetails> _securityDetailsListNoAction;
        private Visibility _showNoActionGrid;
        private List<PieChartModel> _pieChartSource;
        private string _percentage;
        private string _percentageRangeText;
        /// <summary>
        /// Pie slice brushes read from application resources in the constructor; they stay null
        /// when no Application instance exists, and the slices then get null brushes.
        /// </summary>
        private readonly LinearGradientBrush SuccessGradientColor;
        private readonly LinearGradientBrush FailureGradientColor;
        private readonly LinearGradientBrush WarningGradientColor;
        /// <summary>
        /// Source of the SecurityScore; created in the constructor before the first load, which
        /// depends on it.
        /// </summary>
        private readonly IEventLogger _eventLoggerHelper;
        /// <summary>
        /// Null when the constructor receives no log factory.
        /// </summary>
        private readonly ILog _log;
        private ICommand _torritixSSUriCommand;
        private ICommand _refreshScanCommand;
        private Visibility _scanProgressVisibility;
        /// <summary>
        /// Starts at a fixed 50 pixels while the first load runs and switches to Auto once any load
        /// finishes.
        /// </summary>
        private GridLength _progressRowHeight;
        #endregion

        /// <summary>
        /// Property holding the currently focused security score item
        /// </summary>
        public SecurityScoreDetails ItemtemplateData { get; set; }

        /// <summary>
        /// Property to bind with the today text
        /// </summary>
        public string TodayText
        {
            get { return _todayText; }
            // SetProperty raises PropertyChanged only when the new value differs from the stored
            // one, as in every property below.
            set { SetProperty(ref _todayText, value); }
        }

        /// <summary>
        /// Property to bind with the weekday text
        /// </summary>
        public string WeekDayText
        {
            get { return _weekdayText; }
            set { SetProperty(ref _weekdayText, value); }
        }

        /// <summary>
        /// Property to bind with the month text
        /// </summary>
        public string MonthText
        {
            get { return _monthText; }
            set { SetProperty(ref _monthText, value); }
        }

        /// <summary>
        /// Property to bind with the pass count text
        /// </summary>
        public string PassCount
        {
            get { return _passcount; }
            set { SetProperty(ref _passcount, value); }
        }

        /// <summary>
        /// Property to bind with the warning count text
        /// </summary>
        public string WarningCount
        {
            get { return _warningcount; }
            set { SetProperty(ref _warningcount, value); }
        }

        /// <summary>
        /// Property to bind with fail count text
        /// </summary>
        public string FailCount
        {
            get { return _failcount; }
            set { SetProperty(ref _failcount, value); }
        }

        /// <summary>
        /// Property to bind with pass text in progress bar
        /// </summary>
        public string Passtext
        {
            get { return _passText; }
            set { SetProperty(ref _passText, value); }
        }

        /// <summary>
        /// Property to bind with fail text in progress bar
        /// </summary>
        public string Failtext
        {
            get { return _failText; }
            set { SetProperty(ref _failText, value); }
        }

        /// <summary>
        /// Property to bind with warning text in progress bar
        /// </summary>
        public string Warningtext
        {
            get { return _warningText; }
            set { SetProperty(ref _warningText, value); }
        }

        /// <summary>
        /// Property to bind with the security score text
        /// </summary>
        public string SecurityScoreText
        {
            get { return _securityScoreText; }
            set { SetProperty(ref _securityScoreText, value); }
        }

        /// <summary>
        /// Property to bind with the secuirty score range text
        /// </summary>
        public string SecurityScoreRangeText
        {
            get { return _securityScoreRangeText; }
            set { SetProperty(ref _securityScoreRangeText, value); }
        }

        /// <summary>
        /// Property to bind with the show security score summary no data visibility
        /// </summary>
        public Visibility ShowSecurityScoreSummaryNoData
        {
            get { return _showSecurityScoreSummaryNoData; }
            set { SetProperty(ref _showSecurityScoreSummaryNoData, value); }
        }

        /// <summary>
        /// Property to bind with the show security score summary data visibility
        /// </summary>
        public Visibility ShowSecurityScoreSummary
        {
            get { return _showSecurityScoreSummary; }
            set { SetProperty(ref _showSecurityScoreSummary, value); }
        }

        /// <summary>
        /// Property to bind with the security score heading text
        /// </summary>
        public string SecurityScoreHeadingText
        {
            get { return _securityScoreHeadingText; }
            set { SetProperty(ref _securityScoreHeadingText, value); }
        }

        /// <summary>
        /// Property to bind with the security score description text
        /// </summary>
        public string SecurityScoreDescriptionText
        {
            get { return _securityScoreDescriptionText; }
            set { SetProperty(ref _securityScoreDescriptionText, value); }
        }

        /// <summary>
        /// Property to bind with the security score learn more link text
        /// </summary>
        public string SecurityScorelearnMoreLinkText
        {
            get { return _securityScorelearnMoreLinkText; }
            set { SetProperty(ref _securityScorelearnMoreLinkText, value); }
        }

        /// <summary>
        /// Property to bind with the security score latest scan text
        /// </summary>
        public string SecurityScoreLatestScanText
        {
            get { return _securityScoreLatestScanText; }
            set { SetProperty(ref _securityScoreLatestScanText, value); }
        }

        /// <summary>
        /// Property to bind with the UpToDate text
        /// </summary>
        public string UpToDateText
        {
            get { return _upToDateText; }
            set { SetProperty(ref _upToDateText, value); }
        }

        /// <summary>
        /// Property to bind with the runs daily text
        /// </summary>
        public string RunsDailyText
        {
            get { return _runsDailyText; }
            set { SetProperty(ref _runsDailyText, value); }
        }

        /// <summary>
        /// Property to bind with the rus scan again button text
        /// </summary>
        public string RunsSacnAgainButtonText
        {
            get { return _runsSacnAgainButtonText; }
            set { SetProperty(ref _runsSacnAgainButtonText, value); }
        }

        /// <summary>
        /// Property to bind with the hint shown when no scan result is available
        /// </summary>
        public string NoScanDataText
        {
            get { return _noScanDataText; }
            set { SetProperty(ref _noScanDataText, value); }
        }

        /// <summary>
        /// Property to bind with the collection of sceurity score details
        /// </summary>
        public ObservableCollection<SecurityScoreDetails> SecurityDetailsList
        {
            // Created once in the constructor; refresh clears it rather than replacing it, so the
            // view keeps the same instance.
            get { return _securityDetailsList; }
            set { SetProperty(ref _securityDetailsList, value); }
        }

        /// <summary>
        /// Property to bind with ShowActionGrid
        /// </summary>
        public Visibility ShowActionGrid
        {
            get { return _showActionGrid; }
            set { SetProperty(ref _showActionGrid, value); }
        }

        /// <summary>
        /// Property to bind with the collection of post data normalization for security score details
        /// </summary>
        public ObservableCollection<SecurityScoreDetails> SecurityDetailsListNoAction
        {
            get { return _securityDetailsListNoAction; }
            set { SetProperty(ref _securityDetailsListNoAction, value); }
        }

        /// <summary>
        /// Property to bind with ShowNoActionGrid
        /// </summary>
        public Visibility ShowNoActionGrid
        {
            get { return _showNoActionGrid; }
            set { SetProperty(ref _showNoActionGrid, value); }
        }

        /// <summary>
        /// Property to bind with PeiChartCollection
        /// </summary>
        public List<PieChartModel> PieChartSource
        {
            // Replaced with a new list on every load, because a plain List gives no change
            // notification when it is edited in place.
            get { return _pieChartSource; }
            set { SetProperty(ref _pieChartSource, value); }
        }

        /// <summary>
        /// Property to bind with the Percentage text
        /// </summary>
        public string Percentage
        {
            get { return _percentage; }
            set { SetProperty(ref _percentage, value); }
        }

        /// <summary>
        /// Property to bind with the PercentageRangeText text
        /// </summary>
        public string PercentageRangeText
        {
            get { return _percentageRangeText; }
            set { SetProperty(ref _percentageRangeText, value); }
        }
        /// <summary>
        /// Property to bind with the TorritixSecurityScoreUri
        /// </summary>
        public ICommand TorritixSSUriCommand
        {
            get { return _torritixSSUriCommand; }
            set { SetProperty(ref _torritixSSUriCommand, value); }
        }

        /// <summary>
        /// Property to bind with the RefreshScanCommand
        /// </summary>
        public ICommand RefreshScanCommand
        {
            get { return _refreshScanCommand; }
            set { SetProperty(ref _refreshScanCommand, value); }
        }

        /// <summary>
        /// Property to bind with the ScanProgressVisibility
        /// </summary>
        public Visibility ScanProgressVisibility
        {
            get { return _scanProgressVisibility; }
            set { SetProperty(ref _scanProgressVisibility, value); }
        }

        /// <summary>
        /// Property to bind with the ProgressRowHeight
        /// </summary>
        public GridLength ProgressRowHeight
        {
            get { return _progressRowHeight; }
            set { SetProperty(ref _progressRowHeight, value); }
        }
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public DashBoardViewModel(ILogFactory logFactory)
        {
            // The whole setup is inside one try, so an exception logs and leaves every property
            // after the failing step at its default.
            try
            {
				if (logFactory != null)
                {
                    _log = logFactory.CreateLogger(nameof(DashBoardViewModel), typeof(DashBoardViewModel));
                    _log.Info("Loading the DTD landing screen.");
                    // Publishes this logger on the static ConsoleCommon.Log so that other code
                    // reading that static field shares it.
                    Common.Common.ConsoleCommon.Log = _log;
                }
                if (Application.Current != null)
                {
                    // A missing key yields null, while a resource of another type throws
                    // InvalidCastException, which the catch below logs.
                    SuccessGradientColor = (LinearGradientBrush)Application.Current.Resources["SuccessGradientColor"];
                    FailureGradientColor = (LinearGradientBrush)Application.Current.Resources["FailureGradientColor"];
                    WarningGradientColor = (LinearGradientBrush)Application.Current.Resources["WarningGradientColor"];
                }
                // A fixed 50 pixel row while the first scan loads; RetrieveSecurityScoreDetails
                // sets it to Auto afterwards.
                ProgressRowHeight = new GridLength(50);
                // Both commands are stored straight into their backing fields, so no change
                // notification is raised.
                _torritixSSUriCommand = new RelayCommand(OnTorritixSSUriClickCommand);
                _refreshScanCommand = new RelayCommand(RefreshScanClickCommand);
                TodayText = DefaultResource.TodayText;
                // DayOfWeek.ToString gives the enum name, so this text does not follow the current
                // culture, unlike the month name below.
                WeekDayText = DateTime.Now.DayOfWeek.ToString();
                // Month name from the current culture plus the day in invariant digits; under
                // en-US on the seventh of March this gives "March 7".
                MonthText = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Now.Month) + " " + DateTime.Now.Day.ToString(CultureInfo.InvariantCulture);
                Passtext = DefaultResource.PassesText;
                Warningtext = DefaultResource.Warningstext;
                Failtext = DefaultResource.FailuresText;
                // Both lists must exist before the load below, because GetSecurityDetailsData adds
                // to them.
                SecurityDetailsList = new ObservableCollection<SecurityScoreDetails>();
                SecurityDetailsListNoAction = new ObservableCollection<SecurityScoreDetails>();
                // Must be assigned before RetrieveSecurityScoreDetails, which calls it from a
                // worker task.
                _eventLoggerHelper = new EventLoggerHelper(logFactory);
                // The two grids stay hidden until the first row of each kind is added; the summary
                // is shown and the no-data panel hidden until the load decides otherwise.
                ShowActionGrid = Visibility.Hidden;
                ShowNoActionGrid = Visibility.Hidden;
                ShowSecurityScoreSummaryNoData = Visibility.Hidden;
                ShowSecurityScoreSummary = Visibility.Visible;
                ScanProgressVisibility = Visibility.Hidden;
                // Async void with no await here: the constructor carries on and sets the captions
                // below while the read is still running, and any result is applied later.
                RetrieveSecurityScoreDetails();
                SecurityScoreHeadingText = DefaultResource.SecurityScoreText;
                SecurityScoreDescriptionText = DefaultResource.SecurityScoreDescription;
                SecurityScorelearnMoreLinkText = DefaultResource.SecurityScoreLearnText;
                SecurityScoreLatestScanText = DefaultResource.ScanResultText;
                UpToDateText = DefaultResource.UptoDateText;
                RunsSacnAgainButtonText = DefaultResource.RunScanAgainText;
                NoScanDataText = DefaultResource.RebootMachineText;
            }
            catch (Exception ex)
            {
                // Null-conditional, because _log is null when no factory was given.
                _log?.Error("Exception occurred while initiating the DTD landing screen., Exception details - {0}", ex.ToString());
            }
        }
        #endregion
        #region Command Definitions
        /// <summary>
        /// Calls when the run scan again button is clicked
        /// </summary>
        private void RefreshScanClickCommand()
        {
            // Shows the progress indicator, empties both lists so stale rows disappear, then
            // reloads; the grid visibility flags keep their previous values until rows are added
            // again.
            ScanProgressVisibility = Visibility.Visible;
            SecurityDetailsList.Clear();
            SecurityDetailsListNoAction.Clear();
            RetrieveSecurityScoreDetails();
        }

        /// <summary>
        /// Calls when the security score link is clicked
        /// </summary> 
        private void OnTorritixSSUriClickCommand()
        {
            // Opens the security score address from the resources through the shell, so the
            // system's default handler for it starts; there is no catch here, so a failure from
            // Process.Start goes back to the command's caller.
            _log.Info("Processing the request for launching security score link.");
            Process.Start(new ProcessStartInfo
            {
                FileName = DefaultResource.TorritixSSUrl,
                UseShellExecute = true
            });
        }

        #endregion

        #region Private Methods        
        /// <summary>
        /// Give the latest security score details
        /// </summary>
        private async void RetrieveSecurityScoreDetails()
        {
            // Assigned inside the worker lambda and read only after the await, once the task has
            // finished.
            SecurityScore securityScore = null;
            try
            {
                ScanProgressVisibility = Visibility.Visible;
                // Moves the event-log read off the calling thread; when the caller is the UI
                // thread the rest of the method resumes there, which the property updates and list
                // edits rely on.
                await Task.Run(() => { securityScore = _eventLoggerHelper.GetSecurityScoreEventLog(); });
                // A missing score or an empty Status is treated as no data and shows the no-data
                // panel instead of the summary.
                if (securityScore != null && !string.IsNullOrEmpty(securityScore.Status))
                {
                    PassCount = securityScore.SSPass;
                    FailCount = securityScore.SSFail;
                    WarningCount = securityScore.SSWarning;
                    Percentage = securityScore.Score;
                    // Counts arrive as strings; a null string converts to 0, and non-numeric text
                    // throws FormatException, which the catch below handles. With fail "2" and
                    // warning "1" the total is 3, giving "3 " plus the plural text; a total of 1
                    // uses the singular text, and 0 uses NoActionRequiredText.
                    var percentageRangeCount = Convert.ToInt32(FailCount, UserLocalConsole.App.CurrentCulture) + Convert.ToInt32(WarningCount, UserLocalConsole.App.CurrentCulture);
                    if (percentageRangeCount > 0)
                    {
                        PercentageRangeText = percentageRangeCount.ToString() + " ";
                        PercentageRangeText += percentageRangeCount > 1 ? DefaultResource.ActionsRequiredText : DefaultResource.ActionRequiredText;
                    }
                    else
                    {
                        PercentageRangeText = DefaultResource.NoActionRequiredText;
                    }
                    // Timestamp is nullable here; when it is null both strings are null and the
                    // format below fills its slots with empty text. A time of 14:05 gives "02:05
                    // PM", and the date uses two-digit month, day and year.
                    var timeStamp = securityScore.Timestamp?.ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    var dateStamp = securityScore.Timestamp?.ToString("MM/dd/yy", CultureInfo.InvariantCulture);
                    RunsDailyText = DefaultResource.ScanRunsDailyText;
                    // ScanRunsDailyText is a composite format string: {0} receives the time and
                    // {1} the date.
                    RunsDailyText = string.Format(UserLocalConsole.App.CurrentCulture, RunsDailyText, timeStamp, dateStamp);

                    GeneratePieChartData(securityScore);
                    ShowSecurityScoreSummaryNoData = Visibility.Hidden;
                    ShowSecurityScoreSummary = Visibility.Visible;
                    // Walks every public property of the score's runtime type. Values that are not
                    // pass, warning, fail or error, such as counts or the timestamp, add no row.
                    // Row order follows GetProperties, whose order .NET does not guarantee.
                    foreach (PropertyInfo prop in securityScore.GetType().GetProperties())
                    {
                        GetSecurityDetailsData(securityScore, prop);
                    }
                }
                else
                {
                    ShowSecurityScoreSummaryNoData = Visibility.Visible;
                    ShowSecurityScoreSummary = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the read, the conversions or the row building ends here and
                // switches to the no-data panel; rows added before the failure stay in the lists.
                _log.Error(nameof(RetrieveSecurityScoreDetails) + " - Exception caught - {0}", ex.ToString());
                ShowSecurityScoreSummaryNoData = Visibility.Visible;
                ShowSecurityScoreSummary = Visibility.Hidden;
                ScanProgressVisibility = Visibility.Hidden;
            }
            // Runs after both success and failure, because the catch does not rethrow, so the row
            // height and the progress indicator are always reset.
            ProgressRowHeight = GridLength.Auto;
            ScanProgressVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// Generate pie chart data based on security scores
        /// </summary>
        /// <param name="securityScore">Security score details</param>        
        private void GeneratePieChartData(SecurityScore securityScore)
        {
            // Three slices in fixed order Pass, Fail, Warning. Convert.ToInt32 without a provider
            // parses with the current culture and turns null into 0.
            var collection = new List<PieChartModel>();
            collection.Add(new PieChartModel()
            {
                Title = "Pass",
                Value = Convert.ToInt32(securityScore.SSPass),
                ColorBrush = SuccessGradientColor
            });
            collection.Add(new PieChartModel()
            {
                Title = "Fail",
                Value = Convert.ToInt32(securityScore.SSFail),
                ColorBrush = FailureGradientColor
            });
            collection.Add(new PieChartModel()
            {
                Title = "Warning",
                Value = Convert.ToInt32(securityScore.SSWarning),
                ColorBrush = WarningGradientColor
            });
            // Assigning a new list raises the change notification that the chart binding needs.
            PieChartSource = collection;
        }

        /// <summary>
        /// Get the security score details based on the search property
        /// </summary>
        /// <param name="securityScore">Security score details</param>
        /// <param name="prop">Search property</param>
        private void GetSecurityDetailsData(SecurityScore securityScore, PropertyInfo prop)
        {
            // Every row gets the same 200 unit message width.
            double actionListWidth = 200;
            var securityScoreDetails = new SecurityScoreDetails();
            // Reads the property through reflection; a null value adds no row.
            var propValue = prop.GetValue(securityScore, null);
            if (propValue != null)
            {
                var value = propValue.ToString();
                // Upper-casing makes the match case-insensitive, so "Pass" and "pass" both count.
                if (value.ToUpper() == "PASS")
                {
                    securityScoreDetails.FeatureText = Common.Common.ConsoleCommon.GetFeatureText(prop.Name);
                    securityScoreDetails.Status = value;
                    securityScoreDetails.FeatureDescriptionText = Common.Common.ConsoleCommon.GetFeatureDescription(prop.Name, false);
                    securityScoreDetails.FeatureToolTipText = Common.Common.ConsoleCommon.GetFeatureDescription(prop.Name, true);
                    securityScoreDetails.ShowSuccess = Visibility.Visible;
                    securityScoreDetails.ShowFailure = Visibility.Hidden;
                    securityScoreDetails.ShowWarning = Visibility.Hidden;
                    securityScoreDetails.ShowShieldIcon = Common.Common.ConsoleCommon.SetVisibility(prop.Name);
                    // The row is passed by ref, which lets the helper change it as well as
                    // returning the message text.
                    securityScoreDetails.ShortMessage = Common.Common.ConsoleCommon.GetActionText(prop.Name, value, securityScore, ref securityScoreDetails);
                    securityScoreDetails.ShortMessageWidth = actionListWidth;
                    securityScoreDetails.InfoToolTip = DefaultResource.InfoToolTipText;
                    securityScoreDetails.ShieldIconAutomationID = "ShieldIcon_" + Common.Common.ConsoleCommon.GetFeatureText(prop.Name);
                    securityScoreDetails.PassIconAutomationID = "PassIcon_" + Common.Common.ConsoleCommon.GetFeatureText(prop.Name);
                    // Pass rows get no click, focus or key commands, so they cannot open the
                    // detail dialog.
                    SecurityDetailsListNoAction.Add(securityScoreDetails);
                    ShowNoActionGrid = Visibility.Visible;
                }
                // A separate check, not an else; the word sets do not overlap, so a value lands in
                // at most one list.
                if (value.ToUpper() == "WARNING" || value.ToUpper() == "FAIL" || value.ToUpper() == "ERROR")
                {
                    securityScoreDetails.FeatureText = Common.Common.ConsoleCommon.GetFeatureText(prop.Name);
                    securityScoreDetails.Status = value;
                    securityScoreDetails.FeatureDescriptionText = Common.Common.ConsoleCommon.GetFeatureDescription(prop.Name, false);
                    securityScoreDetails.FeatureToolTipText = Common.Common.ConsoleCommon.GetFeatureDescription(prop.Name, true);
                    securityScoreDetails.ShowSuccess = Visibility.Hidden;
                    // Sets the warning or error icon flag from the raw status; ShowFailure is not
                    // set on action rows.
                    SetWarningIcon(propValue.ToString(), ref securityScoreDetails);
                    securityScoreDetails.ShowShieldIcon = Common.Common.ConsoleCommon.SetVisibility(prop.Name);
                    securityScoreDetails.ShortMessage = Common.Common.ConsoleCommon.GetActionText(prop.Name, value, securityScore, ref securityScoreDetails);
                    securityScoreDetails.ShortMessageWidth = actionListWidth;
                    // Each row gets its own command instances; the view supplies the row as the
                    // parameter, and the handlers below act on it.
                    securityScoreDetails.ShowCustomerWindowCommand = new RelayCommand<SecurityScoreDetails>(ShowCustomerWindowCommandClick);
                    securityScoreDetails.GetFocusEventCommand = new RelayCommand<SecurityScoreDetails>(GetFocusEventCommandClick);
                    securityScoreDetails.CheckKeyPressEvent = new RelayCommand<System.Windows.Input.KeyEventArgs>(CheckKeyPressEventCommand);
                    securityScoreDetails.InfoToolTip = DefaultResource.InfoToolTipText;
                    securityScoreDetails.ShieldIconAutomationID = "ShieldIcon_" + Common.Common.ConsoleCommon.GetFeatureText(prop.Name);
                    securityScoreDetails.InfoIconAutomationID = "InfoIcon_" + Common.Common.ConsoleCommon.GetFeatureText(prop.Name);
                    securityScoreDetails.MediumIconAutomationID = "MediumIcon_" + Common.Common.ConsoleCommon.GetFeatureText(prop.Name);
                    securityScoreDetails.HighIconAutomationID = "HighIcon_" + Common.Common.ConsoleCommon.GetFeatureText(prop.Name);
                    SecurityDetailsList.Add(securityScoreDetails);
                    ShowActionGrid = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Records the row that last received focus, so the key handler knows which row to open.
        /// </summary>
        private void GetFocusEventCommandClick(SecurityScoreDetails details)
        {
            ItemtemplateData = details;
        }

        /// <summary>
        /// Any key except Tab opens the dialog for the last focused row; Tab returns early so focus
        /// can move. Before any row has been focused nothing happens.
        /// </summary>
        private void CheckKeyPressEventCommand(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Tab)
            {
                return;
            }
            if (ItemtemplateData != null)
            {
                ShowCustomerWindowCommandClick(ItemtemplateData);
            }
        }
        /// <summary>
        /// Set warning icon
        /// </summary>
        /// <param name="value">Status value</param>
        /// <param name="securityDetails"></param>
        private void SetWarningIcon(string value, ref SecurityScoreDetails securityDetails)
        {
            _log.Info("Setting the icon type based on status");
            // Only warning, fail and error reach this method; any other value would leave both
            // flags at their defaults.
            switch (value.ToUpper())
            {
                case "WARNING":
                    securityDetails.ShowWarning = Visibility.Visible;
                    securityDetails.ShowError = Visibility.Hidden;
                    break;

                // Error and fail share one icon: error is shown and warning hidden.
                case "ERROR":
                case "FAIL":
                    securityDetails.ShowError = Visibility.Visible;
                    securityDetails.ShowWarning = Visibility.Hidden;
                    break;
            }
        }

        /// <summary>
        /// Calls when the detailed message link is clicked
        /// </summary>
        /// <param name="details">Specified security score feature details</param>
        private void ShowCustomerWindowCommandClick(SecurityScoreDetails details)
        {
            // Opens the detail dialog for the chosen row and passes the same logger to it.
            ConsoleHelper.ShowModalDialog(new ShowCustomerMessage(details, _log));
        }
        #endregion
    }
}
