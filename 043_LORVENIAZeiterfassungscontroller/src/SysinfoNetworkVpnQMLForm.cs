/*
 * Shows the VPN tunnel's IP address, subnet and DNS server, or a "not enabled" row when the VPN
 * connection is switched off. OnShow runs the base clearing step, then sets the header and rows,
 * starts the info timer and plays the audio. F11 stops the timer and goes home, F12 opens the
 * SysinfoMobilfunk form, and F13 opens the configuration form. This form handles no repeated keys
 * of its own.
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

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class SysinfoNetworkVpnQMLForm : SysinfoQMLForm
    {
        #region Contructor

        public SysinfoNetworkVpnQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration)
            : base(baseService, configuration, _formName)
        {
        }

        #endregion Contructor

        #region Protected Methods

        /// <summary>
        /// Navigation only; the base handler sees each key first.
        /// </summary>
        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            // keys

            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.F11:

                    DeinitTimer();
                    ShowHomeForm();

                    break;

                case EreignisTasteTypesEnum.F12:

                    CurrentBaseService.ShowForm<SysinfoMobilfunkQMLForm>();

                    break;

                case EreignisTasteTypesEnum.F13:

                    CurrentBaseService.ShowForm<SysinfoConfigurationQMLForm>();

                    break;
            }
        }
        
        protected override async void OnShow(Dictionary<string, object> para = null)
        {
            // handled

            base.OnShow(para);

            // form
            SetShowReplacement($"{_QmlIdSharedStatusClock}_visible", "false");
            SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", BLDefaultText.SysinfoNetworkVpn_Text_DeviceNetwork);
            SetShowReplacement($"{QmlId}_cellCountName", "3");
            SetShowReplacement($"{QmlId}_cellCountValue", "4");

            // Reached only when IsVpnConnectionEnabled returns true; false takes the else branch.
            if (CurrentBaseService.IsVpnConnectionEnabled() == true)
            {
                // May be null if no interface has the tunnel name. The null-conditional reads
                // below then pass null, and SetListElementReplacement turns that into an empty
                // string. The three labels still appear, each with a blank value.
                var networkVpn = CurrentBaseService.GetNetworkByName(NetworkService.VpnTunnelInterfaceName);

                SetListElementReplacement(0, BLDefaultText.SysinfoNetwork_ListEntry_Name_IpAddress, networkVpn?.FirstIpAddress);
                SetListElementReplacement(1, BLDefaultText.SysinfoNetwork_ListEntry_Name_Subnet, networkVpn?.FirstSubnet);
                SetListElementReplacement(2, BLDefaultText.SysinfoNetwork_ListEntry_Name_DnsServer, networkVpn?.FirstDnsServer);
            }
            else
            {
                // A single row; rows 1 to 6 stay blank from the base OnShow.
                SetListElementReplacement(0, 
                    BLDefaultText.SysinfoNetworkVpn_ListEntry_Name_IsConnectionEnabled,
                    BLDefaultText.SysinfoNetworkVpn_ListEntry_ConnectionNotEnabled);
            }

            // info timer
            InitTimer();

            // play audio 
            await PlayAudioAsync(BLDefaultText.SysinfoNetworkVpn_Text_DeviceNetwork);
        }

        #endregion Protected Methods

        #region Private Fields

        /// <summary>
        /// Static so it can be passed in the constructor's base(...) call.
        /// </summary>
        private static readonly string _formName = "sysinfoNetworkVpn";

        #endregion Private Fields
    }
}
