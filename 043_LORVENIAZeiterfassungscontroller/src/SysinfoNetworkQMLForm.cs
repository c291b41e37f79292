/*
 * Shows the main network interface's address, subnet, gateway, DNS and link status on a sysinfo
 * screen, and lets function keys move between sysinfo forms. OnShow first runs the shared base
 * step, which turns on the busy indicator and blanks list rows 0 to 6. It then sets the header
 * texts and fills up to six rows from the interface looked up by NetworkService.MainInterfaceName.
 * After that it starts the info timer and plays the audio. Holding F10 restarts the network; F11
 * stops the timer and goes home.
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
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class SysinfoNetworkQMLForm : SysinfoQMLForm
    {
        #region Contructor

        public SysinfoNetworkQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration)
            : base(baseService, configuration, _formName)
        {
        }

        #endregion Contructor

        #region Protected Methods

        /// <summary>
        /// F12 and F13 open the identity and WLAN sysinfo forms; other keys are left to the base
        /// handler, which runs first.
        /// </summary>
        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            // keys

            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.F11:

                    // Stops the timer started by InitTimer in OnShow before leaving for the home
                    // form.
                    DeinitTimer();
                    ShowHomeForm();

                    break;

                case EreignisTasteTypesEnum.F12:

                    CurrentBaseService.ShowForm<SysinfoIdentityQMLForm>();

                    break;

                case EreignisTasteTypesEnum.F13:

                    CurrentBaseService.ShowForm<SysinfoNetworkWlanQMLForm>();

                    break;
            }
        }

        /// <summary>
        /// In this class F10 reacts only as a repeated (held) key, so a single short press does not
        /// restart the network.
        /// </summary>
        protected override void OnKeyRepeated(EreignisTasteModel ereignisTasteModel)
        {
            // keys

            base.OnKeyRepeated(ereignisTasteModel);

            if (ereignisTasteModel.TastenTyp == EreignisTasteTypesEnum.F10)
            {
                // The inner finally clears the busy indicator whether or not RestartNetwork
                // throws. The outer catch then logs the failure and shows the error form, so the
                // busy state is already off when the error appears.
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

        }

        /// <summary>
        /// async void: the caller does not wait for the audio, and an exception thrown after the
        /// await is not returned to it. The form content is all set before the await.
        /// </summary>
        protected override async void OnShow(Dictionary<string, object> para = null)
        {
            // handled

            base.OnShow(para);

            // custom info
            var networkMain = CurrentBaseService.GetNetworkByName(NetworkService.MainInterfaceName);

            // form
            SetShowReplacement($"{_QmlIdSharedStatusClock}_visible", "false");
            SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", BLDefaultText.SysinfoNetwork_Text_DeviceNetwork);
            SetShowReplacement($"{QmlId}_cellCountName", "3");
            SetShowReplacement($"{QmlId}_cellCountValue", "4");

            // When no interface matches the name, only row 0 is written. Rows 1 to 6 stay as the
            // base OnShow blanked them.
            if (networkMain == null)
            {
                SetListElementReplacement(0, BLDefaultText.SysinfoNetwork_ListEntry_Name_IsHardwareAvailable, BLDefaultText.SysinfoNetwork_ListEntry_HardwareNotAvailable);
            }
            else
            {
                SetListElementReplacement(0, BLDefaultText.SysinfoNetwork_ListEntry_Name_MacAddress, networkMain.FormattedMacAddress);
                SetListElementReplacement(1, BLDefaultText.SysinfoNetwork_ListEntry_Name_IpAddress, networkMain.FirstIpAddress);
                SetListElementReplacement(2, BLDefaultText.SysinfoNetwork_ListEntry_Name_Subnet, networkMain.FirstSubnet);
                SetListElementReplacement(3, BLDefaultText.SysinfoNetwork_ListEntry_Name_Gateway, networkMain.FirstGateway);
                SetListElementReplacement(4, BLDefaultText.SysinfoNetwork_ListEntry_Name_DnsServer, networkMain.FirstDnsServer);

                // Only OperationalStatus.Up counts as connected. Down, Dormant, Unknown and every
                // other status show the disconnected text.
                if (networkMain.OperationalStatus == OperationalStatus.Up)
                {
                    SetListElementReplacement(5, BLDefaultText.SysinfoNetwork_ListEntry_Name_OperationalStatus, BLDefaultText.SysinfoNetwork_ListEntry_OperationalStatusConnected);
                }
                else
                {
                    SetListElementReplacement(5, BLDefaultText.SysinfoNetwork_ListEntry_Name_OperationalStatus, BLDefaultText.SysinfoNetwork_ListEntry_OperationalStatusDisconnected);
                }
            }

            // info timer
            InitTimer();

            // play audio 
            await PlayAudioAsync(BLDefaultText.SysinfoNetwork_Text_DeviceNetwork).ConfigureAwait(false);
        }

        #endregion Protected Methods

        #region Private Fields

        /// <summary>
        /// Static because it is passed in the constructor's base(...) call, where instance members
        /// cannot yet be used.
        /// </summary>
        private static readonly string _formName = "sysinfoNetwork";

        #endregion Private Fields
    }
}
