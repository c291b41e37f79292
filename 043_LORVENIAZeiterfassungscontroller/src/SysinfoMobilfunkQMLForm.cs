/*
 * Renders the mobile-radio page of the system-information screens, in two modes. In normal mode,
 * OnShow checks whether the connection is enabled and the hardware is present. If both hold, it
 * loads one connection-information snapshot and shows page 1 of two in-form pages. F5 and F6 step
 * through those pages and leave for the WLAN or VPN form past either end. In assistant mode,
 * started by holding F7, the page timer becomes a two-second polling loop: each timeout calls
 * UpdateConnectionAssistant, which reads RSSI information, rewrites the rows and re-arms the
 * timer. F4 ends assistant mode by reopening this form. Holding F3 triggers a mobile reconnect.
 */
using System;
using System.Collections.Generic;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class SysinfoMobilfunkQMLForm : SysinfoQMLForm
    {
        #region Properties

        private static readonly string _formName = "sysinfoMobilfunk";
        /// <summary>
        /// Static, so the flag is shared by all instances of this form. OnShow resets it to false,
        /// and the key handlers and the timeout read it to choose between assistant and page
        /// behaviour.
        /// </summary>
        private static          bool   _IsRunningConnectionAssistant = false;

        /// <summary>
        /// Set by DeinitConnectionAssistant. UpdateConnectionAssistant checks it several times, so
        /// an update already in progress stops without re-arming the timer.
        /// </summary>
        private bool _IsCanceled;
        /// <summary>
        /// 0 means no page is shown yet. 1 and 2 are the pages drawn by ShowInFormPage. OnShow,
        /// OnHide and the F5/F6 handlers keep it in step with the page on screen.
        /// </summary>
        private int  _InFormPageIndex;

        /// <summary>
        /// The snapshot shown on both pages. It is read once in OnShow, and paging never fetches it
        /// again.
        /// </summary>
        private MobilfunkConnectionInformationModel _CurrentConnectionInfo;
        /// <summary>
        /// Upper bound for page navigation and for ShowInFormPage.
        /// </summary>
        private int                                 _MaxInFormPages = 2;

        #endregion

        #region Constructors and Destructors

        public SysinfoMobilfunkQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration)
            : base(baseService, configuration, _formName)
        {
        }

        #endregion

        #region Methods

        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.F4:
                    // In assistant mode, F4 does not go home. It stops the assistant and shows
                    // this form again, so OnShow resets all state and redraws the normal view.
                    if (_IsRunningConnectionAssistant)
                    {
                        DeinitConnectionAssistant();
                        CurrentBaseService.ShowForm<SysinfoMobilfunkQMLForm>();
                    }
                    else
                    {
                        DeinitTimer();
                        ShowHomeForm();
                    }

                    break;
                case EreignisTasteTypesEnum.F5:

                    // While the assistant runs, F5 and F6 do nothing, so the RSSI rows are not
                    // overwritten by page content.
                    if (_IsRunningConnectionAssistant)
                    {
                        break;
                    }

                    // The index is decremented before the check. From page 1 it drops to 0, which
                    // fails the > 0 test and leaves for the WLAN form. From page 2 it returns to
                    // page 1.
                    _InFormPageIndex--;

                    if (_CurrentConnectionInfo != null && _InFormPageIndex > 0)
                    {
                        ShowInFormPage(_InFormPageIndex);
                        InitTimer();
                    }
                    else
                    {
                        CurrentBaseService.ShowForm<SysinfoNetworkWlanQMLForm>();
                    }

                    break;
                case EreignisTasteTypesEnum.F6:

                    if (_IsRunningConnectionAssistant)
                    {
                        break;
                    }

                    // From page 1 the index becomes 2 and page 2 is shown. From page 2 it becomes
                    // 3, which exceeds _MaxInFormPages, so the VPN form opens. With no snapshot
                    // loaded, F6 always leaves.
                    _InFormPageIndex++;

                    if (_CurrentConnectionInfo != null && _InFormPageIndex <= _MaxInFormPages)
                    {
                        ShowInFormPage(_InFormPageIndex);
                        InitTimer();
                    }
                    else
                    {
                        CurrentBaseService.ShowForm<SysinfoNetworkVpnQMLForm>();
                    }

                    break;
            }
        }

        /// <summary>
        /// Both F3 and F7 act only on repeated key events, so the key has to be held. Both are
        /// ignored while the assistant is running.
        /// </summary>
        protected override void OnKeyRepeated(EreignisTasteModel ereignisTasteModel)
        {
            base.OnKeyRepeated(ereignisTasteModel);

            if (ereignisTasteModel.TastenTyp == EreignisTasteTypesEnum.F3)
            {
                if (_IsRunningConnectionAssistant)
                {
                    return;
                }

                // Dialog immer anzeigen, da der Reconnect auch für Hanging-Connects ist
                ShowIsBusy();
                CurrentBaseService.ReconnectMobilfunk();
                // ReconnectMobilfunk is called synchronously, so the busy indicator stays up until
                // it returns.
                ShowIsBusy(false);
            }

            if (ereignisTasteModel.TastenTyp == EreignisTasteTypesEnum.F7)
            {
                if (_IsRunningConnectionAssistant)
                {
                    return;
                }

                // The checks inside InitConnectionAssistant can still refuse to start, for example
                // when the connection is disabled.
                InitConnectionAssistant();
            }
        }

        protected override async void OnShow(Dictionary<string, object> para = null)
        {
            base.OnShow(para);

            // The static assistant flag is cleared here as well, so reopening the form from F4
            // always lands in normal mode.
            _IsRunningConnectionAssistant = false;
            _IsCanceled         = false;
            _InFormPageIndex    = 0;
            _CurrentConnectionInfo = null;

            SetShowReplacement($"{_QmlIdSharedStatusClock}_visible", "false");
            SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", BLDefaultText.SysinfoMobilfunk_Text_DeviceMobilfunk);

            SetShowReplacement($"{QmlId}_cellCountName", "3");
            SetShowReplacement($"{QmlId}_cellCountValue", "4");

            var isConnectionEnabled = CurrentBaseService.IsMobileConnectionEnabled();

            // Three outcomes. With the connection disabled and no hardware, row 0 says the
            // hardware is missing. With hardware present but the connection disabled, row 0 says
            // the connection is not enabled. Only an enabled connection loads the snapshot.
            if (!isConnectionEnabled && !CurrentBaseService.IsMobileHardwareAvailable())
            {
                SetListElementReplacement(index: 0, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_IsHardwareAvailable, BLDefaultText.SysinfoMobilfunk_ListEntry_HardwareNotAvailable);
            }
            else if (!isConnectionEnabled)
            {
                SetListElementReplacement(index: 0, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_IsConnectionEnabled, BLDefaultText.SysinfoMobilfunk_ListEntry_ConnectionNotEnabled);
            }
            else
            {
                _CurrentConnectionInfo = CurrentBaseService.GetMobilfunkConnectionInformation();
                if (_CurrentConnectionInfo != null)
                {
                    // The index goes from 0 to 1, so the first view is page 1.
                    _InFormPageIndex++;
                    ShowInFormPage(_InFormPageIndex);
                }
                else
                {
                    SetListElementReplacement(index: 0, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_ConnectionInformationStatus, BLDefaultText.SysinfoMobilfunk_ListEntry_ConnectionInformationNotAvailable);
                }
            }

            InitTimer();
            // There is no ConfigureAwait here. The call is the last statement in the method, so no
            // code runs after it either way.
            await PlayAudioAsync(BLDefaultText.SysinfoMobilfunk_Text_DeviceMobilfunk);
        }

        protected override void OnHide(Dictionary<string, string> para = null, bool isStop = false)
        {
            base.OnHide(para, isStop);

            // Leaving the form drops the snapshot and the page index, so a later show starts from
            // page 1 with fresh data.
            _CurrentConnectionInfo = null;
            _InFormPageIndex = 0;
        }

        /// <summary>
        /// In normal mode the base timeout behaviour runs. In assistant mode the timeout is the
        /// polling tick instead, and the base handler is skipped.
        /// </summary>
        protected override void OnShowTimeoutElapsed()
        {
            if (!_IsRunningConnectionAssistant)
            {
                base.OnShowTimeoutElapsed();
                return;
            }

            UpdateConnectionAssistant();
        }

        private void ShowInFormPage(int pageIndex)
        {
            // Out-of-range requests return without touching the rows. Page 0 is included in the
            // check but matches neither branch below, so it only clears the rows.
            if (pageIndex < 0 || pageIndex > _MaxInFormPages)
            {
                return;
            }

            // Clear all list elements

            for (var i = 0; i < 7; i++)
            {
                SetListElementReplacement(index: i, name: string.Empty, value: string.Empty);
            }

            // Set Page-1 elements

            var page1Index = 0;
            // Page 1 has six rows, or seven when an error code is present, because the error row
            // shifts every later row down by one.
            if (pageIndex == 1)
            {
                SetListElementReplacement(index: page1Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_ConnectionState, _CurrentConnectionInfo.ConnectionState?.ToString());
                page1Index++;
                if (_CurrentConnectionInfo.ErrorCode != MobilfunkConnectionErrorCodeEnum.None)
                {
                    SetListElementReplacement(index: page1Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_ErrorCode, _CurrentConnectionInfo.ErrorCodeDescription);
                    page1Index++;
                }

                SetListElementReplacement(index: page1Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_ConnectionQuality, _CurrentConnectionInfo.ConnectionQualityDescription);
                page1Index++;

                var isActiveDataConnection = false;
                // The internet check runs only when ConnectionState equals Connected, ignoring
                // case. Any other state, or a blank one, shows "not available" without asking the
                // service.
                if (!string.IsNullOrWhiteSpace(_CurrentConnectionInfo.ConnectionState))
                {
                    if (_CurrentConnectionInfo.ConnectionState.Equals(MobilfunkConnectionStateEnum.Connected.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        isActiveDataConnection = CurrentBaseService.IsInternetAvailable();
                    }
                 
                }

                if (isActiveDataConnection)
                {
                    SetListElementReplacement(index: page1Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_IsInternetAvailable, BLDefaultText.SysinfoMobilfunk_ListEntry_InternetAvailable);
                }
                else
                {
                    SetListElementReplacement(index: page1Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_IsInternetAvailable, BLDefaultText.SysinfoMobilfunk_ListEntry_InternetNotAvailable);
                }

                page1Index++;

                // Netzwerktyp inkl. Betreiber
                SetListElementReplacement(index: page1Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_NetworkState, _CurrentConnectionInfo.NetworkStateDescription);
                page1Index++;

                SetListElementReplacement(index: page1Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_CountryNetworkDescription, _CurrentConnectionInfo.CountryNetworkDescription);
                page1Index++;

                SetListElementReplacement(index: page1Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_ConnectionBandAcT, _CurrentConnectionInfo.ConnectionBandAcTDescription);
                page1Index++;

                // The return keeps page 1 from falling through to the page-2 block.
                CurrentBaseService.RefreshForm();
                return;
            }

            // Set Page-2 elements

            var page2Index = 0;
            // Page 2 always fills rows 0 to 5 and leaves row 6 empty from the clearing loop.
            if (pageIndex == 2)
            {
                // Funkzelle
                SetListElementReplacement(index: page2Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_Cell, _CurrentConnectionInfo.ConnectionCell);
                page2Index++;

                SetListElementReplacement(index: page2Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_PublicIP, _CurrentConnectionInfo.PublicIpDescription);
                page2Index++;

                // Fehler
                SetListElementReplacement(index: page2Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_MessageError, _CurrentConnectionInfo.MessageError);
                page2Index++;

                // SIM-Kartennummer
                SetListElementReplacement(index: page2Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_SimImei, _CurrentConnectionInfo.SimImei);
                page2Index++;

                // SIM-Status
                SetListElementReplacement(index: page2Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_SimState, _CurrentConnectionInfo.SimState);
                page2Index++;

                // SIM-Seriennummer
                SetListElementReplacement(index: page2Index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_SimSerial, _CurrentConnectionInfo.SimSerialnumber);
                page2Index++;

                CurrentBaseService.RefreshForm();
            }
        }

        private void InitConnectionAssistant()
        {
            // Returns when the assistant is already running, so a second F7 repeat cannot start a
            // second polling loop.
            if (_IsRunningConnectionAssistant)
            {
                return;
            }

            // The assistant needs both an enabled connection and available hardware.
            if (!CurrentBaseService.IsMobileConnectionEnabled() || !CurrentBaseService.IsMobileHardwareAvailable())
            {
                return;
            }

            _logger.LORVENIADebug("InitConnectionAssistant Form '{0}' Starte Mobilfunk Ausrichteassistent ...", FormName);
 
            SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", BLDefaultText.SysinfoMobilfunk_Text_DeviceMobilfunkAssistant);

            _IsCanceled = false;
            // The cancel flag is reset before the running flag is set, so the first update is not
            // stopped by an earlier cancel.
            _IsRunningConnectionAssistant = true;

            // The first update runs at once. Every later update comes from the two-second timer
            // re-armed inside it.
            UpdateConnectionAssistant();
        }

        private void DeinitConnectionAssistant()
        {
            // Stopping the timer and setting _IsCanceled covers both cases: an update that is
            // waiting for its tick, and one that is already inside GetMobilfunkRssiInformation.
            DeinitTimer();
            _IsCanceled = true;
            _IsRunningConnectionAssistant = false;
            ShowIsBusy(false);
            _logger.LORVENIADebug("DeinitConnectionAssistant Form '{0}' Mobilfunk Ausrichteassistent beendet.", FormName);
        }

        private void UpdateConnectionAssistant()
        {
            if (!_IsRunningConnectionAssistant)
            {
                return;
            }

            // The timer is stopped during the update, so no tick can start a second update while
            // the RSSI read blocks.
            DeinitTimer();

            try
            {
                if (_IsCanceled)
                {
                    _logger.LORVENIADebug("OnShowTimeoutElapsed Form '{0}' canceled", FormName);
                    return;
                }

                _logger.LORVENIADebug("UpdateConnectionAssistant Form '{0}' Aktualisiere Mobilfunk Ausrichteassistent ...", FormName);

                ShowIsBusy();

                var rssiInfo = CurrentBaseService.GetMobilfunkRssiInformation();
                // Checked again after the blocking read, because the assistant may have been
                // stopped while waiting for it.
                if (_IsCanceled)
                {
                    return;
                }

                if (rssiInfo == null)
                {
                    // Without RSSI data, row 0 states that, and rows 1 to 6 are blanked.
                    SetListElementReplacement(index: 0, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_RssiInformationStatus, BLDefaultText.SysinfoMobilfunk_ListEntry_RssiInformationNotAvailable);
                    SetListElementReplacement(index: 1, name: string.Empty, value: string.Empty);
                    SetListElementReplacement(index: 2, name: string.Empty, value: string.Empty);
                    SetListElementReplacement(index: 3, name: string.Empty, value: string.Empty);
                    SetListElementReplacement(index: 4, name: string.Empty, value: string.Empty);
                    SetListElementReplacement(index: 5, name: string.Empty, value: string.Empty);
                    SetListElementReplacement(index: 6, name: string.Empty, value: string.Empty);
                }
                else
                {
                    var index = 0;

                    SetListElementReplacement(index: index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_ConnectionState, rssiInfo.ConnectionState);
                    index++;

                    if (rssiInfo.ErrorCode != MobilfunkConnectionErrorCodeEnum.None)
                    {
                        SetListElementReplacement(index: index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_ErrorCode, rssiInfo.ErrorCodeDescription);
                        index++;
                    }

                    SetListElementReplacement(index: index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_ConnectionQuality, rssiInfo.ConnectionQualityDescription);
                    index++;

                    SetListElementReplacement(index: index, BLDefaultText.SysinfoMobilfunk_ListEntry_Name_Message, rssiInfo.MessageError);
                    index++;

                    // After the four data rows, three blanks are written. Without an error row,
                    // index ends at 6 and row 6 is blanked below. With one, rows 0 to 6 are
                    // already written, index is 7 and the check skips.
                    SetListElementReplacement(index: index, name: string.Empty, value: string.Empty);
                    index++;

                    SetListElementReplacement(index: index, name: string.Empty, value: string.Empty);
                    index++;

                    SetListElementReplacement(index: index, name: string.Empty, value: string.Empty);
                    index++;

                    if (index <= 6)
                    {
                        SetListElementReplacement(index: index, name: string.Empty, value: string.Empty);
                    }
                }

                CurrentBaseService.RefreshForm();
                // A cancel that arrived during the refresh stops the loop here, before the timer
                // is re-armed.
                if (_IsCanceled)
                {
                    return;
                }

                // Re-arming with a two-second timeout is what keeps the loop going: each expiry
                // reaches UpdateConnectionAssistant through OnShowTimeoutElapsed.
                InitTimer(timeoutSecounds: 2);

                _logger.LORVENIADebug("UpdateConnectionAssistant Form '{0}' Mobilfunk Ausrichteassistent aktualisiert. ConnectionState '{1}'", FormName, rssiInfo?.ConnectionState);
            }
            finally
            {
                // The busy indicator is cleared on every exit, including the early returns on
                // cancel.
                ShowIsBusy(false);
            }
        }

        #endregion
    }
}
