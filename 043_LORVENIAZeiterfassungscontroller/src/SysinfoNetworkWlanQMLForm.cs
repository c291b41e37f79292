/*
 * Shows the WLAN interface status and can switch into a scan mode that lists nearby SSIDs instead.
 * The static flag _IsRunningConnectionAssistant ties the methods together. OnShow clears it,
 * InitScan sets it, and DeinitScan clears it again. While it is set, F12/F13 navigation and
 * network restart do nothing, and F11 leaves the scan by reopening this form rather than going
 * home. Holding F14 starts a scan and holding F10 restarts the network. Each scan clears the list,
 * fills it with results, refreshes the form and restarts the timer.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class SysinfoNetworkWlanQMLForm : SysinfoQMLForm
    {
        #region Public Constructors

        public SysinfoNetworkWlanQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration)
                    : base(baseService, configuration, _formName)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// F11 acts as a two-level back key: the first press ends a running scan, and a later press
        /// goes home.
        /// </summary>
        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            // keys

            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.F11:

                    if (_IsRunningConnectionAssistant == true)
                    {
                        DeinitScan();

                        // Reopens this form in place of the scan results rather than leaving the
                        // WLAN screen.
                        CurrentBaseService.ShowForm<SysinfoNetworkWlanQMLForm>();
                    }
                    else
                    {
                        DeinitTimer();
                        ShowHomeForm();
                    }

                    break;

                case EreignisTasteTypesEnum.F12:

                    if (_IsRunningConnectionAssistant == true)
                    {
                        // return instead of break; nothing follows the switch, so the only effect
                        // is that the key is ignored during a scan.
                        return;
                    }

                    CurrentBaseService.ShowForm<SysinfoNetworkQMLForm>();

                    break;

                case EreignisTasteTypesEnum.F13:

                    if (_IsRunningConnectionAssistant == true)
                    {
                        return;
                    }

                    CurrentBaseService.ShowForm<SysinfoMobilfunkQMLForm>();

                    break;
            }
        }

        /// <summary>
        /// F10 and F14 react only as held keys. RestartNetwork and InitScan each return early while
        /// a scan is running.
        /// </summary>
        protected override void OnKeyRepeated(EreignisTasteModel ereignisTasteModel)
        {
            // keys

            base.OnKeyRepeated(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.F10:

                    // restart network

                    RestartNetwork();

                    break;

                case EreignisTasteTypesEnum.F14:

                    //scan wlan

                    InitScan();

                    break;
            }
        }

        protected override async void OnShow(Dictionary<string, object> para = null)
        {
            // handled

            base.OnShow(para);

            // The flag is static and shared by every instance, so it is reset on each show.
            // Otherwise a scan left running would keep blocking keys.
            _IsRunningConnectionAssistant = false;

            // custom info
            SetShowReplacement($"{_QmlIdSharedStatusClock}_visible", "false");
            SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", BLDefaultText.SysinfoNetworkWlan_Text_DeviceNetwork);
            SetShowReplacement($"{QmlId}_cellCountName", "3");
            SetShowReplacement($"{QmlId}_cellCountValue", "4");

            // Checked in order: missing hardware, then a disabled connection, then a failed
            // interface lookup. Only the first matching case writes row 0; all other rows stay
            // blank.
            if (CurrentBaseService.IsWirelessLanHardwareAvailable() == false)
            {
                SetListElementReplacement(0, BLDefaultText.SysinfoNetworkWlan_ListEntry_Name_IsHardwareAvailable, BLDefaultText.SysinfoNetworkWlan_ListEntry_HardwareNotAvailable);
            }
            else if (CurrentBaseService.IsWlanConnectionEnabled() == false)
            {
                SetListElementReplacement(0, BLDefaultText.SysinfoNetworkWlan_ListEntry_Name_IsConnectionEnabled, BLDefaultText.SysinfoNetworkWlan_ListEntry_ConnectionNotEnabled);
            }
            else
            {
                var networkWlan = CurrentBaseService.GetNetworkByName(NetworkService.WlanInterfaceName);

                if (networkWlan == null)
                {
                    SetListElementReplacement(0, BLDefaultText.SysinfoNetworkWlan_ListEntry_Name_IsHardwareAvailable, BLDefaultText.SysinfoNetworkWlan_ListEntry_HardwareNotAvailable);
                }
                else
                {
                    SetListElementReplacement(0, BLDefaultText.SysinfoNetwork_ListEntry_Name_MacAddress, networkWlan.FormattedMacAddress);
                    SetListElementReplacement(1, BLDefaultText.SysinfoNetwork_ListEntry_Name_IpAddress, networkWlan.FirstIpAddress);
                    SetListElementReplacement(2, BLDefaultText.SysinfoNetwork_ListEntry_Name_Subnet, networkWlan.FirstSubnet);
                    SetListElementReplacement(3, BLDefaultText.SysinfoNetwork_ListEntry_Name_Gateway, networkWlan.FirstGateway);
                    SetListElementReplacement(4, BLDefaultText.SysinfoNetwork_ListEntry_Name_DnsServer, networkWlan.FirstDnsServer);

                    // Only an Up link triggers the IsInternetAvailable check. Dormant and all
                    // other statuses write "internet not available" to row 6 without checking. Row
                    // 6 reuses the SysinfoMobilfunk texts.
                    if (networkWlan.OperationalStatus == OperationalStatus.Up)
                    {
                        SetListElementReplacement(5, BLDefaultText.SysinfoNetwork_ListEntry_Name_OperationalStatus, BLDefaultText.SysinfoNetwork_ListEntry_OperationalStatusConnected);

                        if (CurrentBaseService.IsInternetAvailable() == true)
                        {
                            SetListElementReplacement(6, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_IsInternetAvailable, BLDefaultText.SysinfoMobilfunk_ListEntry_InternetAvailable);
                        }
                        else
                        {
                            SetListElementReplacement(6, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_IsInternetAvailable, BLDefaultText.SysinfoMobilfunk_ListEntry_InternetNotAvailable);
                        }
                    }
                    else if(networkWlan.OperationalStatus == OperationalStatus.Dormant)
                    {
                        SetListElementReplacement(5, BLDefaultText.SysinfoNetwork_ListEntry_Name_OperationalStatus, BLDefaultText.SysinfoNetwork_ListEntry_OperationalStatusDormant);
                        SetListElementReplacement(6, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_IsInternetAvailable, BLDefaultText.SysinfoMobilfunk_ListEntry_InternetNotAvailable);
                    }
                    else
                    {
                        SetListElementReplacement(5, BLDefaultText.SysinfoNetwork_ListEntry_Name_OperationalStatus, BLDefaultText.SysinfoNetworkWlan_ListEntry_OperationalStatusDisconnected);
                        SetListElementReplacement(6, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_IsInternetAvailable, BLDefaultText.SysinfoMobilfunk_ListEntry_InternetNotAvailable);
                    }
                }
            }

            // info timer
            InitTimer();

            // play audio 
            await PlayAudioAsync(BLDefaultText.SysinfoNetworkWlan_Text_DeviceNetwork);

            // Logged only after the audio task completes.
            _logger.LORVENIADebug("OnShow form '{0}' completed", FormName);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Starts scan mode and runs one scan at once. It returns without doing anything if a scan
        /// is already marked as running or if there is no WLAN hardware.
        /// </summary>
        private void InitScan()
        {
            if (_IsRunningConnectionAssistant == true)
            {
                // scan already running
                return;
            }

            if (CurrentBaseService.IsWirelessLanHardwareAvailable() == false)
            {
                // hardware is not available
                return;
            }

            _logger.LORVENIADebug("InitConnectionAssistant form '{0}' starte wlan scan ...", FormName);

            // Set before the scan runs, so further F14 repeats stop at the first check and
            // F10/F12/F13 are blocked.
            _IsRunningConnectionAssistant = true;

            DeinitTimer();

            // Replaces the header text set in OnShow to show that scan results are on screen.
            SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", BLDefaultText.SysinfoNetworkWlan_Text_WlanScan);

            ExecuteScan();
        }

        /// <summary>
        /// Ends scan mode by stopping the timer and clearing the shared flag; the caller reopens
        /// the form afterwards.
        /// </summary>
        private void DeinitScan()
        {
            DeinitTimer();
            _IsRunningConnectionAssistant = false;

            _logger.LORVENIADebug("DeinitConnectionAssistant form '{0}' beende wlan scan", FormName);
        }

        /// <summary>
        /// Runs one synchronous scan and lays the results over list rows 0 to 6. It then refreshes
        /// the form, clears the busy state and restarts the timer.
        /// </summary>
        private void ExecuteScan()
        {
            _logger.LORVENIADebug("UpdateConnectionAssistant form '{0}' wlan scan ...", FormName);

            ShowIsBusy(true);

            // Blanks all seven rows first, so rows left over from the status view or a longer
            // earlier result do not stay visible.
            SetListElementReplacement(0, string.Empty, string.Empty);
            SetListElementReplacement(1, string.Empty, string.Empty);
            SetListElementReplacement(2, string.Empty, string.Empty);
            SetListElementReplacement(3, string.Empty, string.Empty);
            SetListElementReplacement(4, string.Empty, string.Empty);
            SetListElementReplacement(5, string.Empty, string.Empty);
            SetListElementReplacement(6, string.Empty, string.Empty);

            WirelessLanAccesspointInformationModel[] accesspoints = CurrentBaseService.ScanWlan();

            if (accesspoints == null || accesspoints.Length == 0)
            {
                SetListElementReplacement(0, BLDefaultText.SysinfoNetworkWlan_ListEntry_Name_Wlan, BLDefaultText.SysinfoNetworkWlan_ListEntry_NoWlanFound);

                _logger.LORVENIADebug("UpdateConnectionAssistant form '{0}' wlan scan no ssid found", FormName);
            }
            else
            {
                _logger.LORVENIADebug("UpdateConnectionAssistant form '{0}' wlan scan found '{1} ssids'", FormName, accesspoints?.Length.ToString());

                // Sorted by SSID, so the quality ordering only affects entries that share an SSID.
                // Distinct then removes repeated names. The query is deferred, so each Count() and
                // ElementAt call below runs it again over the array.
                var ssids = accesspoints
                    .OrderBy(s => s.SSID)
                    .ThenBy(s => s.QualityPercent)
                    .Select(s => s.SSID)
                    .Distinct();

                // max 7 items
                var count = Math.Min(ssids.Count(), 7);

                for (int i = 0; i < count; i++)
                {
                    SetListElementReplacement(i, BLDefaultText.SysinfoNetworkWlan_ListEntry_Name_Ssid, ssids.ElementAt(i));
                }

                // Row 6 gets a summary when there are more than seven distinct SSIDs, and only six
                // names stay visible. For example, 10 SSIDs fill rows 0 to 5 with names and row 6
                // reads "weitere 4 gefunden ..." (10 − 6).
                if (ssids.Count() > count)
                {
                    SetListElementReplacement(6, BLDefaultText.SysinfoNetworkWlan_ListEntry_Name_Ssid, $"weitere {ssids.Count() - 6} gefunden ...");
                }
            }

            // Called after every row is written, so the form is redrawn with the complete list
            // before the busy indicator is cleared.
            CurrentBaseService.RefreshForm();

            ShowIsBusy(false);

            InitTimer();
        }

        /// <summary>
        /// Restarts the network unless a scan is running. The inner finally always clears the busy
        /// state, and the outer catch logs the failure and shows the error form.
        /// </summary>
        private void RestartNetwork()
        {
            if (_IsRunningConnectionAssistant == true)
            {
                return;
            }

            try
            {
                try
                {
                    ShowIsBusy(true);

                    _logger.LORVENIAInfo("OnKeyRepeated Form '{0}' RestartNetwork ...", FormName);

                    CurrentBaseService.RestartNetwork();
                }
                finally
                {
                    ShowIsBusy(false);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("OnKeyRepeated Form '{0}' RestartNetwork", ex, FormName);

                ShowErrorForm(BLDefaultText._ErrorMessage_ErrorRestartNetwork);
            }
        }

        #endregion Private Methods

        #region Private Fields

        private static readonly string _formName = "sysinfoNetworkWlan";
        /// <summary>
        /// Static: shared by every instance of this form and kept across showings until OnShow or
        /// DeinitScan resets it.
        /// </summary>
        private static bool _IsRunningConnectionAssistant = false;

        #endregion Private Fields
    }
}
