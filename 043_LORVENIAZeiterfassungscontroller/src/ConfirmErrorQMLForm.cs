/*
 * Shows the result of a booking on the terminal: a failure with a red icon, or a success with a
 * green icon and extra event values. OnShow branches on IsError to choose the beep count, timeout,
 * text templates, image and spoken parts. It sets the QML replacements, starts the timer and then
 * awaits the audio. Keys 1 and 2 and OnShowTimeoutElapsed go to the home form. The Info key opens
 * employee messages, but only when an employee is known. A new ident medium leads to the next
 * form. AddEventValuesToDisplayMessage appends up to two event values and a door-open line to
 * successful bookings.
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
    /// Formular für Anzeige von Fehlern in Buchungen
    /// (z. B. wenn bei der Buchung zu einem falschen Zeitpunkt, zu der ein Mitarbeiter nicht für diesen Terminal berechtigt ist)
    /// Funktionen:
    /// - Anzeige des Fehlers als Text
    /// - Fehlertext wird gesprochen (als Text-to-Speech)
    /// - Nach xx Sekunden Anzeige automatisch weiter zum HomeForm
    /// - bei ESC Taste: sofort zum HomeForm
    /// - bei Info Taste: zu den Mitarbeiternachrichten
    /// Grafische Eigenschaften im QML:
    /// - Side-Layout (Buchung/Fehler links, Zeit rechts (LayoutCurrentStatus))
    /// - Für Buchung Ereignisse: grünes Icon
    /// - Für Fehler: rotes Icon
    /// </summary>
    public class ConfirmErrorQMLForm : BLDefaultQMLForm
    {
        #region Constructors
        /// <summary>
        /// The static _formName is handed to the base, and the "confirmerror" prefix of the
        /// replacement keys in OnShow matches it.
        /// </summary>
        public ConfirmErrorQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService, configuration, _formName)
        {}
        #endregion

        #region private Properties 
        /// <summary>
        /// True only when the current identity resolves to an employee; a null identity or an
        /// identity without Mitarbeiter gives false.
        /// </summary>
        private bool _IsEnabledInfoButton => this._currentMitarbeiterIdentity?.Mitarbeiter != null;
        #endregion

        #region private Methoden

        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.Taste_1:
                case EreignisTasteTypesEnum.Taste_2:
                    DeinitTimer();
                    StopAudio();
                    ShowHomeForm();
                    return;
                case EreignisTasteTypesEnum.Info:
                    // Every Info press is logged with the flag before it is checked.
                    _logger.LORVENIADebug("OnKeyPressed Form '{0}' _IsEnabledInfoButton '{1}'", FormName, _IsEnabledInfoButton.ToString());
                    if (!_IsEnabledInfoButton)
                    {
                        // A refused Info press gives three beeps and returns without stopping the
                        // timer or audio, so the form keeps counting down.
                        CurrentBaseService.EnableBeep(3, PortAktionTypesEnum.GruenErsteSekundeGelbZiffer1bis4Dauer);
                        return;
                    }

                    DeinitTimer();
                    StopAudio();
                    // The employee messages form gets the current transponder event under
                    // _DictKey_Identmedium, in a dictionary that compares keys with
                    // _DictStringComparer.
                    CurrentBaseService.ShowForm<EmployeeMessagesQMLForm>(new Dictionary<string, object>(QMLForm._DictStringComparer)
                        {
                            { _DictKey_Identmedium, this._currentEreignisTransponder }
                        });
                    return;
            }
        }

        protected override void OnIdentmediumPresent(EreignisIdentmediumModel ereignisTransponderModel)
        {
            // Unlike the account-info form, the previous selection is not cleared before the base
            // handler runs.
            base.OnIdentmediumPresent(ereignisTransponderModel);

            DeinitTimer();
            StopAudio();
            InitSelectedMitarbeiter(ereignisTransponderModel);

            StartShowNextForm(ereignisTransponderModel, IsEnabledAutomaticmode, false);
        }

        protected override async void OnShow(Dictionary<string, object> para = null)
        {
            InitSelected(para);

            ConfirmErrorViewModel confirm = GetParaValue<ConfirmErrorViewModel>(para, QMLForm._DictKey_ConfirmErrorViewModel);
            if (confirm == null)
            {
                confirm = ConfirmErrorViewModel.Create();
            }
            // IsError alone decides which of the two branches below builds the display.
            bool isError = confirm.IsError;

            int enableBeepNr;
            string errorMessageText;
            string additionalText = null;
            string errorMessageAudioText;
            string errorMessageImage;
            List<string> audioList = new List<string>();

            SetShowReplacement($"{_QmlIdSharedStatusClock}_visible", "true");
            if (isError)
            {
                // Error path: three beeps and a fixed 5-second timeout independent of settings;
                // the message is spoken alone, without the time.
                enableBeepNr = 3;
                _TimeoutSeconds = 5;
                errorMessageText = BLDefaultText._ErrorMessage_UnknownError;
                errorMessageAudioText = BLDefaultText._ErrorMessage_UnknownError;
                if (!string.IsNullOrWhiteSpace(confirm.DisplayMessage))
                {
                    errorMessageText = confirm.DisplayMessage;
                    errorMessageAudioText = confirm.DisplayMessage;
                }
                // Uri requires ImageDirPath plus file name to form an absolute path, otherwise its
                // constructor throws; the resulting file URI string becomes the QML image source.
                errorMessageImage = new Uri(System.IO.Path.Combine(_Configuration.ZT.ImageDirPath, $"message_error_48h.png")).ToString();

                audioList.Add(errorMessageAudioText);
            }
            else
            {
                enableBeepNr = 1;
                // Success path: one beep and the configured timeout, with display text and audio
                // text each put into their own booking template.
                _TimeoutSeconds = GetOkTimeoutSeconds();
                errorMessageText = ZTResourceModelText.QML_Message_EreignisDefaultText;
                errorMessageAudioText = ZTResourceModelText.QML_Message_EreignisDefaultText;
                if (!string.IsNullOrWhiteSpace(confirm.DisplayMessage))
                {
                    errorMessageText = confirm.DisplayMessage;
                    errorMessageAudioText = confirm.DisplayMessage;
                }

                errorMessageText = string.Format(Properties.BLDefaultText.ConfirmQML_Message_Buchung, errorMessageText);
                errorMessageAudioText = string.Format(Properties.BLDefaultText.ConfirmQML_Message_Buchung_AudioText, errorMessageAudioText);
                errorMessageImage = new Uri(System.IO.Path.Combine(_Configuration.ZT.ImageDirPath, $"message_ok_48h.png")).ToString();

                audioList.Add(errorMessageAudioText);
                // Spoken after the booking message: the current time in the resource format.
                audioList.Add(string.Format(Properties.BLDefaultText._AudioText_CurrentTime, DateTimeOffset.Now.ToString(Properties.BLDefaultText._AudioText_CurrentTime_Format)));

                // Only successful bookings get event values; on the error path additionalText
                // stays null and the check below appends nothing.
                additionalText = AddEventValuesToDisplayMessage(confirm);
            }
            if (!string.IsNullOrWhiteSpace(additionalText))
            {
                errorMessageText += additionalText;
            }


            // The left status text is cleared, so no employee name is shown here, unlike the
            // account-info form.
            SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", string.Empty);
            SetShowReplacement("confirmerrorImgCalltoAction_source", errorMessageImage);
            SetShowReplacement("confirmerrorTxtMessage_text", errorMessageText);
            CurrentBaseService.EnableBeep(enableBeepNr, PortAktionTypesEnum.GruenErsteSekundeGelbZiffer1bis4Dauer);
            // The timer starts before the awaited audio, so speech and countdown run together.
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
            // Same lookup order as in the account-info form: Wert, then DefaultWert, then 5.
            var ztSetting = CurrentBaseService.GetZTConfigModel().Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.EMPLOYEE_INFO_ANZEIGESEKUNDEN.ToString());
            if (ztSetting == null)
                return fallback;

            if (!string.IsNullOrWhiteSpace(ztSetting.Wert) && int.TryParse(ztSetting.Wert, out int sec))
                return sec;

            if (!string.IsNullOrWhiteSpace(ztSetting.DefaultWert) && int.TryParse(ztSetting.DefaultWert, out int secDefault))
                return secDefault;

            return fallback;
        }

        private string AddEventValuesToDisplayMessage(ConfirmErrorViewModel confirmBookingModel)
        {
            // A null model or missing EventValuesV2 yields null, and the caller then appends
            // nothing.
            if (confirmBookingModel == null)
                return null;
            if (confirmBookingModel.ZTEventModel?.EventValuesV2 == null)
                return null;

            try
            {
                List<string> buchungValueList = new List<string>();
                // Only values with BuchungValue.Use not 0 and non-blank Value count, and only the
                // first two in list order are taken.
                foreach (var e in confirmBookingModel.ZTEventModel.EventValuesV2
                        .Where(e => e.BuchungValue.Use != 0)
                        .Where(e => !string.IsNullOrWhiteSpace(e.Value))
                        .Take(2))
                {
                    buchungValueList.Add($"{e.BuchungValue?.AnzeigeName}: {e.Value}");
                }

                // The door-open line is added whenever the relay succeeded, even if no event value
                // qualified.
                if (confirmBookingModel.IsRelaisSucceeded)
                {
                    buchungValueList.Add(Properties.BLDefaultText.ConfirmQML_Message_TuerFrei_DisplayText);
                }

                if (buchungValueList.Count > 0)
                {
                    // Example: values A=1 and B=2 give "<br><br>A: 1<br>B: 2"; the doubled leading
                    // break leaves an empty line after the booking text.
                    string retTxt = "<br>";
                    foreach (var txt in buchungValueList)
                    {
                        retTxt += $"<br>{txt}";
                    }
                    return retTxt;
                }
            }
            catch (Exception ex)
            {
                // Any exception while building is logged as fatal and null is returned, so the
                // confirmation still shows, only without extras.
                _logger.LORVENIAFatal(nameof(ConfirmErrorQMLForm) + "." + nameof(AddEventValuesToDisplayMessage), ex);
            }

            return null;
        }
        #endregion
        /// <summary>
        /// Form name handed to the base constructor and used as the prefix of this form's QML
        /// replacement keys.
        /// </summary>
        private static readonly string _formName = "confirmerror";
    }
}
