/*
 * Renders the configuration page of the system-information screens. OnShow reads the
 * register-device model and the system model once, sets the status bar text and the two cell
 * counts, then fills up to five name/value rows, starts the page timer and plays the page title as
 * audio. If the device is not registered, only the first row is filled, with a not-registered
 * text. Key presses move between pages: F4 stops the timer and returns home, F5 opens the VPN page
 * and F6 opens the state page.
 */
using System.Collections.Generic;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    /// <summary>
    /// One page in the chain of SysinfoQMLForm pages. It keeps no state of its own: everything it
    /// shows is read again on each OnShow.
    /// </summary>
    public class SysinfoConfigurationQMLForm : SysinfoQMLForm
    {
        #region Properties

        /// <summary>
        /// Static, so every instance hands the same form name to the base constructor.
        /// </summary>
        private static readonly string _formName = "sysinfoConfiguration";

        #endregion

        #region Constructors and Destructors

        public SysinfoConfigurationQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration)
            : base(baseService, configuration, _formName)
        {
        }

        #endregion

        #region Methods

        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            // The base handling runs first, so the switch below only adds page navigation on top
            // of it.
            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                // The timer is stopped before leaving for the home form, so it cannot fire for
                // this page after the switch.
                case EreignisTasteTypesEnum.F4:
                    DeinitTimer();
                    ShowHomeForm();
                    break;
                case EreignisTasteTypesEnum.F5:
                    CurrentBaseService.ShowForm<SysinfoNetworkVpnQMLForm>();
                    break;
                case EreignisTasteTypesEnum.F6:
                    CurrentBaseService.ShowForm<SysinfoStateQMLForm>();
                    break;
            }
        }

        /// <summary>
        /// async void, so callers cannot await or observe it. Everything before the audio call runs
        /// synchronously, which means the rows are set before the first await.
        /// </summary>
        protected override async void OnShow(Dictionary<string, object> para = null)
        {
            base.OnShow(para);

            // The register-device model is read into a local named error. The rows below take
            // their values from it.
            var error         = CurrentBaseService.GetRegisterDeviceModel();
            var systemModel = CurrentBaseService.GetSystemModel();

            SetShowReplacement($"{_QmlIdSharedStatusClock}_visible", "false");

            SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", BLDefaultText.SysinfoConfiguration_Text_Configuration);

            // Both counts are passed to the QML as strings under keys built from this form's
            // QmlId.
            SetShowReplacement($"{QmlId}_cellCountName", "2");
            SetShowReplacement($"{QmlId}_cellCountValue", "5");

            // Any state other than NotRegistered, including partial states, shows the full
            // five-row list.
            if (error.RegisterDeviceState != EnumRegisterDeviceState.NotRegistered)
            {
                SetListElementReplacement(index: 0, name: BLDefaultText.SysinfoConfiguration_ListEntry_Name_IDMUrl,        value: error.ServiceUrl);
                SetListElementReplacement(index: 1, name: BLDefaultText.SysinfoConfiguration_ListEntry_Name_Mandant,       value: error.MandantName);
                // The null-conditional passes null as the device name when no system model is
                // returned.
                SetListElementReplacement(index: 2, name: BLDefaultText.SysinfoConfiguration_ListEntry_Name_Device,        value: systemModel?.DeviceNameZT);
                // The boolean flag becomes one of two localized texts. For example,
                // IsActiveSendDataHubEvent = false shows the "deactivated" text.
                SetListElementReplacement(
                    index: 3,
                    name: BLDefaultText.SysinfoConfiguration_ListEntry_Name_UploadEvents,
                    value: error.IsActiveSendDataHubEvent ? BLDefaultText.SysinfoConfiguration_ListEntry_Value_activated : BLDefaultText.SysinfoConfiguration_ListEntry_Value_deactivated);
                SetListElementReplacement(
                    index: 4,
                    name: BLDefaultText.SysinfoConfiguration_ListEntry_Name_DownloadPersons,
                    value: error.IsActiveGetDataFromManagement ? BLDefaultText.SysinfoConfiguration_ListEntry_Value_activated : BLDefaultText.SysinfoConfiguration_ListEntry_Value_deactivated);
            }
            else
            {
                // Only row 0 is written here, and the not-registered text goes into its value
                // column.
                SetListElementReplacement(index: 0, BLDefaultText.SysinfoConfiguration_ListEntry_Name_IDMUrl, BLDefaultText.SysinfoConfiguration_ListEntry_Value_IdmNotRegistered);
            }

            // The timer starts before the audio plays, so the timeout counts from display and not
            // from the end of playback.
            InitTimer();
            await PlayAudioAsync(BLDefaultText.SysinfoConfiguration_Text_Configuration)
                .ConfigureAwait(false);
        }

        #endregion
    }
}
