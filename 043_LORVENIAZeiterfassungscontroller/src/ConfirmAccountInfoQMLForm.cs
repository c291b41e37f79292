/*
 * Shows a booking confirmation together with an account-info message for the employee, then speaks
 * it. OnShow takes the confirmation view model and the account message from the parameter
 * dictionary and builds HTML display text from them. It sets the QML replacements, beeps once,
 * starts the timer and then plays the audio. Keys 1 and 2 and OnShowTimeoutElapsed return to the
 * home form. A newly presented ident medium stops the timer and audio and hands over to the next
 * form for that employee.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.ViewModels;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using System.IO;
using _interfaces = LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    /// <summary>
    /// Formular für Anzeige von Accountinfo:
    /// - Buchungsbestätigung mit Accountinfo anzeigen
    /// - Weiter: zum passenden Formular
    /// </summary>
    public class ConfirmAccountInfoQMLForm : BLDefaultQMLForm
    {
        #region Constructors
        /// <summary>
        /// The static _formName is handed to the base as the form name, and the replacement keys
        /// set in OnShow share its "employeeMessages" prefix.
        /// </summary>
        public ConfirmAccountInfoQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService, configuration, _formName)
        { }
        #endregion

        #region private Methoden

        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            // Base handling runs for every key first; only keys 1 and 2 are acted on here, and any
            // other key leaves the timer and audio running.
            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.Taste_1:
                case EreignisTasteTypesEnum.Taste_2:
                    // Timer and audio are stopped before ShowHomeForm, the same teardown that is
                    // used when a new ident medium arrives.
                    DeinitTimer();
                    StopAudio();
                    ShowHomeForm();
                    return;
            }
        }

        protected override void OnIdentmediumPresent(EreignisIdentmediumModel ereignisTransponderModel)
        {
            // The previous selection is cleared before the base handler sees the new medium; the
            // error form skips this step and calls the base handler directly.
            DeinitSelected();
            base.OnIdentmediumPresent(ereignisTransponderModel);

            DeinitTimer();
            StopAudio();
            InitSelectedMitarbeiter(ereignisTransponderModel);

            // The next form is chosen for the new medium, passing on the automatic-mode flag with
            // the third argument fixed to false.
            StartShowNextForm(ereignisTransponderModel, IsEnabledAutomaticmode, false);
        }

        protected override async void OnShow(Dictionary<string, object> para = null)
        {
            // InitSelected runs before the name lookup below, which reads
            // _currentMitarbeiterIdentity and _currentEreignisTransponder.
            InitSelected(para);

            ConfirmErrorViewModel confirm = GetParaValue<ConfirmErrorViewModel>(para, QMLForm._DictKey_ConfirmErrorViewModel);
            if (confirm == null)
            {
                // Without a view model in the parameters, Create() supplies one; a blank
                // DisplayMessage then keeps the default event text.
                confirm = ConfirmErrorViewModel.Create();
            }


            ZTMessageModel accountInfoMessageModel = GetParaValue<ZTMessageModel>(para, BLDefaultQMLForm._DictKey_AccountInfoMessageModel);
            // This has to be set before InitTimer at the end of OnShow.
            _TimeoutSeconds = GetOkTimeoutSeconds();

            string errorMessageText = ZTResourceModelText.QML_Message_EreignisDefaultText;
            string errorMessageAudioText = ZTResourceModelText.QML_Message_EreignisDefaultText;
            if (!string.IsNullOrWhiteSpace(confirm.DisplayMessage))
            {
                errorMessageText = confirm.DisplayMessage;
                errorMessageAudioText = confirm.DisplayMessage;
            }
            // Example: DisplayMessage "Kommen" is formatted into the booking template and wrapped
            // in <h3>, while the audio text stays the bare message for its own audio template
            // below.
            errorMessageText = $"<h3>{string.Format(Properties.BLDefaultText.ConfirmQML_Message_Buchung, errorMessageText)}</h3>";

            string mitarbeiterName = GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity,_currentEreignisTransponder.IdentMedium);
            if (!string.IsNullOrWhiteSpace(accountInfoMessageModel?.Message))
            {
                // The account info is added as a paragraph under the heading only when it has
                // non-blank text; it is shown as is and is not spoken.
                errorMessageText += $"<p>{accountInfoMessageModel.Message}</p>";
            }

            // The shared status clock is hidden here, whereas the error form shows it; the left
            // status line carries the employee name instead.
            SetShowReplacement($"{_QmlIdSharedStatusClock}_visible", "false");
            SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", mitarbeiterName);

            SetShowReplacement("employeeMessagesMessageTime_text", string.Empty);
            SetShowReplacement("employeeMessagesStatusRight_text", string.Empty);
            SetShowReplacement("employeeMessagesTxtMessage_text", errorMessageText);
            // One beep here; the error form uses three for failures.
            CurrentBaseService.EnableBeep(1, PortAktionTypesEnum.GruenErsteSekundeGelbZiffer1bis4Dauer);

            List<string> audioList = new List<string>() {
                string.Format(Properties.BLDefaultText.ConfirmQML_Message_Buchung_AudioText, errorMessageAudioText)
                , string.Format(Properties.BLDefaultText._AudioText_CurrentTime, DateTimeOffset.Now.ToString(Properties.BLDefaultText._AudioText_CurrentTime_Format))
            };
            // The timer starts before the audio is awaited, so the timeout counts down while
            // speech plays.
            InitTimer();
            await PlayAudiosAsync(audioList.ToArray()).ConfigureAwait(false);
        }

        protected override void OnShowTimeoutElapsed()
        {
            ShowHomeForm();
        }

        private int GetOkTimeoutSeconds()
        {
            int fallback = 5;
            // The first setting whose Name equals the enum name is used, and any later duplicate
            // is ignored.
            var ztSetting = CurrentBaseService.GetZTConfigModel().Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.EMPLOYEE_INFO_ANZEIGESEKUNDEN.ToString());
            if (ztSetting == null)
                return fallback;

            // Order: Wert, then DefaultWert, then 5. Example: Wert "abc" with DefaultWert "8"
            // gives 8, and both blank gives 5; parsed values such as "0" or "-2" are returned
            // unchanged.
            if (!string.IsNullOrWhiteSpace(ztSetting.Wert) && int.TryParse(ztSetting.Wert, out int sec))
                return sec;

            if (!string.IsNullOrWhiteSpace(ztSetting.DefaultWert) && int.TryParse(ztSetting.DefaultWert, out int secDefault))
                return secDefault;

            return fallback;
        }
        #endregion
        private static readonly string _formName = "employeeMessages";
    }
}
