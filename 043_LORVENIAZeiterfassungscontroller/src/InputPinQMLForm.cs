/*
 * Shows the "inputpin" form for entering a PIN. OnShow reads the manual-booking flag from the
 * parameters, sends the PIN length limits and prompt texts to QML, then starts the form timer. A
 * timeout beeps and plays the timeout message before returning home. A Siegelbruch_geschlossen key
 * also returns home. A presented ident medium goes to StartShowNextForm with the flag read in
 * OnShow.
 */
using System.Collections.Generic;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    /// <summary>
    /// QMLForm um das Input-Medium Pin zu erfassen
    /// </summary>
    public class InputPinQMLForm : BLDefaultQMLForm
    {
        static readonly string _formName = "inputpin";

        public InputPinQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService, configuration, _formName)
        {
            // Set in the constructor, so it is in place before OnShow starts the timer with a null
            // argument.
            _TimeoutSeconds = 30;
        }

        protected override void OnShow(Dictionary<string, object>? para = null)
        {
            // The flag is kept here because OnIdentmediumPresent later passes it to
            // StartShowNextForm.
            _IsManualBookingModeRequested = GetParaValue<bool>(para, _DictKey_IsManualBookingModeRequested);

            (int minPinValue, int maxPinValue) = GetPinIdentificationLength();

            SetShowReplacement("inputpin_Min", minPinValue.ToString());
            SetShowReplacement("inputpin_Max", maxPinValue.ToString());

            SetShowReplacement("inputPinCallToAction_text", BLDefaultText.InputPinQML_CallToAction_BittePin);
            SetShowReplacement("inputPinTxtMessage_text", BLDefaultText.InputPinQML_TextMessage_BittePin);

            // Vorbelegung wir die Statuszeile links nicht ueber QML angezeigt
            SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text", string.Empty);

            InitTimer(null);
        }

        protected override async void OnShowTimeoutElapsed()
        {
            _logger.LORVENIADebug("ShowTimeoutElpased override Form '{0}'", this.FormName);
            base.CurrentBaseService.EnableBeep(3, PortAktionTypesEnum.AUF_AUS2);
            // ShowHomeForm runs only after the timeout audio finishes, so the message is not cut
            // off by the form change.
            await base.PlayAudioAsync(BLDefaultText.BookingDoubleQuestionQML_Message_Timeout).ConfigureAwait(false);
            ShowHomeForm(null);
        }

        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            base.OnKeyPressed(ereignisTasteModel);

            // Other keys get only the base handling and leave the PIN form open.
            if (ereignisTasteModel.TastenTyp == EreignisTasteTypesEnum.Siegelbruch_geschlossen)
            {
                // Zurück zur Home Seite

                StopAudio();

                ShowHomeForm();
            }
        }


        protected override void OnIdentmediumPresent(EreignisIdentmediumModel ereignisIdentmediumModel)
        {
            base.OnIdentmediumPresent(ereignisIdentmediumModel);

            StartShowNextForm(ereignisIdentmediumModel, IsEnabledAutomaticmode, _IsManualBookingModeRequested);
        }
    }
}
