/*
 * Renders the device-identity page of the system-information screens. OnShow reads the system info
 * model and fills six rows: manufacturer, device type, reader type, serial number, firmware and
 * host name. It then starts the page timer and speaks the page title. F4 returns home, F5 opens
 * the transponder page and F6 opens the network page. Holding F3 long enough to produce a key
 * repeat stops the timer and asks the base service to reboot. A failed reboot is logged as fatal
 * and shows an error form.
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
    /// <summary>
    /// Page with no fields of its own. Navigation and reboot are handled entirely through the key
    /// overrides.
    /// </summary>
    public class SysinfoIdentityQMLForm : SysinfoQMLForm
    {
        #region Properties

        private static readonly string _formName = "sysinfoIdentity";

        #endregion

        #region Constructors and Destructors

        public SysinfoIdentityQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration)
            : base(baseService, configuration, _formName)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Unlike the configuration page, F4 here goes home without calling DeinitTimer first.
        /// </summary>
        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.F4:
                    ShowHomeForm();
                    break;
                case EreignisTasteTypesEnum.F5:
                    CurrentBaseService.ShowForm<SysinfoTransponderQMLForm>();
                    break;
                case EreignisTasteTypesEnum.F6:
                    CurrentBaseService.ShowForm<SysinfoNetworkQMLForm>();
                    break;
            }
        }

        /// <summary>
        /// Reboot is bound to a repeated key event and not a single press, so it needs F3 to be
        /// held down.
        /// </summary>
        protected override void OnKeyRepeated(EreignisTasteModel ereignisTasteModel)
        {
            base.OnKeyRepeated(ereignisTasteModel);

            // Every repeated key other than F3 ends here, after the base handling has run.
            if (ereignisTasteModel.TastenTyp != EreignisTasteTypesEnum.F3)
            {
                return;
            }

            // The busy indicator is shown before the reboot call, so it is visible while the
            // reboot is in progress.
            ShowIsBusy();

            try
            {
                // The page timer is stopped first, so a timeout cannot navigate away during the
                // reboot.
                DeinitTimer();

                _logger.LORVENIAInfo("OnKeyRepeated Form '{0}' Reboot ...", FormName);
                CurrentBaseService.Reboot();
            }
            catch (Exception ex)
            {
                // A failure to reboot does not propagate: it is logged with the exception, then
                // replaced by the error form.
                _logger.LORVENIAFatal("OnKeyRepeated Form '{0}' Reboot", ex, FormName);
                ShowErrorForm(BLDefaultText._ErrorMessage_ErrorReboot);
            }
        }

        protected override async void OnShow(Dictionary<string, object> para = null)
        {
            base.OnShow(para);

            // Every row below reads from this model through null-conditionals. If the model or its
            // DeviceIdentity is missing, the affected rows get null values and no exception is
            // thrown.
            var info = CurrentBaseService.GetSystemInfoModel();

            SetShowReplacement($"{_QmlIdSharedStatusClock}_visible", "false");
            SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", BLDefaultText.SysinfoIdentity_Text_DeviceIdentity);

            // Both counts are passed to the QML as strings, keyed by this form's QmlId.
            SetShowReplacement($"{QmlId}_cellCountName", "3");
            SetShowReplacement($"{QmlId}_cellCountValue", "4");

            SetListElementReplacement(index: 0, name: BLDefaultText._DisplayText_Hersteller,     value: info?.HerstellerInfo);
            SetListElementReplacement(index: 1, name: BLDefaultText.SysinfoIdentity_ListEntry_Name_DeviceType, value: info?.DeviceIdentity?.DeviceType);
            SetListElementReplacement(index: 2, name: BLDefaultText.SysinfoIdentity_ListEntry_Name_ReaderType, value: info?.DeviceIdentity?.ReaderType);
            SetListElementReplacement(index: 3, name: BLDefaultText._DisplayText_Seriennummer, value: info?.DeviceIdentity?.SerialNumber);
            SetListElementReplacement(index: 4, name: BLDefaultText._DisplayText_Firmware,     value: info?.FirmwareVersion);
            SetListElementReplacement(index: 5, name: BLDefaultText.SysinfoIdentity_ListEntry_Name_HostName,   value: info?.Hostname);

            // The timer starts after the rows are set, and the title audio follows.
            InitTimer();
            await PlayAudioAsync(BLDefaultText.SysinfoIdentity_Text_DeviceIdentity)
                .ConfigureAwait(false);
        }

        #endregion
    }
}
