/*
 * Shows an employee's messages one at a time on a terminal screen after their badge is read,
 * paging with the page keys and returning home on cancel or timeout. OnShow first lets
 * InitSelected build the whole message list, then checks the badge and employee. The list holds
 * stored messages with AccountInfo entries first, then a working-time summary and then
 * booking-history pages. NextEmployeeMessage and PreviousEmployeeMessage move the shared
 * _DisplayedMessageIndex with wrap-around, and SetEmployeeMessageReplacements writes the selected
 * entry into the QML replacement keys. Each page change refreshes the form and restarts the timer.
 */
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class EmployeeMessagesQMLForm : BLDefaultQMLForm
    {
        private static readonly string _formName = "employeeMessages";

        /// <summary>
        /// Rebuilt by DeinitSelectedMitarbeiterMessages on every selection, so it is an empty list
        /// rather than null once InitSelected has run.
        /// </summary>
        private List<ZTMessageModel> _EmployeeMessages;
        /// <summary>
        /// -1 means no message has been selected yet; both stepping methods treat it as a start
        /// position rather than as a real index.
        /// </summary>
        private int _DisplayedMessageIndex = -1;

        public EmployeeMessagesQMLForm(BusinessLayerBaseService baseService
            , global::LORVENIA.Interfaces.BusinessLayer.Interfaces.IModelConfiguration configuration)
            : base(baseService, configuration, _formName)
        {
            // Idle seconds before OnShowTimeoutElapsed sends the terminal back to the home form;
            // paging restarts this countdown.
            _TimeoutSeconds = 30;
        }

        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            base.OnKeyPressed(ereignisTasteModel);
            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.__103_FilialPageUp:
                    ShowPreviousEmployeeMessage();
                    break;
                case EreignisTasteTypesEnum.__104_FilialPageDown:
                    ShowNextEmployeeMessage();
                    break;
                case EreignisTasteTypesEnum.__102_FilialCancel:
                    // The timer is stopped before leaving so it does not also fire ShowHomeForm
                    // after the user has cancelled.
                    DeinitTimer();
                    ShowHomeForm();
                    break;
            }
        }


        protected override void OnShow(Dictionary<string, object> para = null)
        {
            // Runs before the badge checks below, so the message list is already built, and reset,
            // even when an error form is shown instead.
            InitSelected(para);

            // An empty or missing ident medium means the badge could not be read; the employee
            // lookup is not checked in that case.
            if (string.IsNullOrWhiteSpace(_currentEreignisTransponder?.IdentMedium))
            {
                _logger.LORVENIAError("OnShow Form '{0}' {1}", null, FormName, BLDefaultText._ErrorMessage_AusweisNotReadable);
                ShowErrorForm(BLDefaultText._ErrorMessage_AusweisNotReadable);
                return;
            }
            if (_currentMitarbeiterIdentity == null)
            {
                _logger.LORVENIAWarn("OnShow Form '{0}' {1}", FormName, BLDefaultText._ErrorMessage_AusweisUnbekannt);
                ShowErrorForm(BLDefaultText._ErrorMessage_AusweisUnbekannt, GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity, _currentEreignisTransponder?.IdentMedium));
                return;
            }

            string employeeName = GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity, _currentEreignisTransponder.IdentMedium);
            // The status clock is hidden so the left status text can carry the employee name.
            SetShowReplacement(_QmlIdSharedStatusClock + "_visible", "false");
            SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text", employeeName);

            // Starting from index -1 this selects entry 0, or the no-message placeholder when the
            // list is empty.
            NextEmployeeMessage();

            InitTimer();

            _logger.LORVENIADebug("OnShow Form '{0}' Identmedium '{1}' Mitarbeiter '{2}' Messages {3}."
                , FormName, _currentEreignisTransponder.IdentMedium, employeeName, _EmployeeMessages.Count.ToString());
        }
        protected override void OnShowTimeoutElapsed()
        {
            ShowHomeForm();
        }

        private void ShowNextEmployeeMessage()
        {
            // With zero or one message paging would show the same entry again, so the form is
            // neither refreshed nor is its timer restarted.
            if (_EmployeeMessages.Count <= 1)
            {
                _logger.LORVENIADebug("{0} keine weiteren Nachrichten", nameof(ShowNextEmployeeMessage));
                return;
            }

            NextEmployeeMessage();
            // Replacements set by NextEmployeeMessage only reach the screen after this refresh.
            CurrentBaseService.RefreshForm();

            InitTimer();
        }
        private void ShowPreviousEmployeeMessage()
        {
            if (_EmployeeMessages.Count <= 1)
            {
                _logger.LORVENIADebug("{0} keine weiteren Nachrichten", nameof(ShowPreviousEmployeeMessage));
                return;
            }

            PreviousEmployeeMessage();
            CurrentBaseService.RefreshForm();

            InitTimer();
        }
        private void NextEmployeeMessage()
        {
            // Example with 3 messages: -1 becomes 0, then 1, then 2, and 3 wraps back to 0. With
            // an empty list -1 becomes 0, which is left as is because 0 >= 0 resets it to 0.
            _DisplayedMessageIndex = _DisplayedMessageIndex < 0 ? 0 : _DisplayedMessageIndex + 1;
            if (_DisplayedMessageIndex >= _EmployeeMessages.Count)
            {
                _DisplayedMessageIndex = 0;
            }

            _logger.LORVENIADebug("{0} Form '{1}' Message {2}/{3} Identmedium '{4}'"
                , nameof(NextEmployeeMessage), FormName, _DisplayedMessageIndex.ToString(), _EmployeeMessages.Count.ToString(), _currentEreignisTransponder.IdentMedium.ToString());
            SetEmployeeMessageReplacements();
        }
        private void PreviousEmployeeMessage()
        {
            // Example with 3 messages: from -1 the last entry, index 2, is shown; from 0 the step
            // gives -1, which wraps to 2.
            _DisplayedMessageIndex = _DisplayedMessageIndex < 0 ? _EmployeeMessages.Count - 1 : _DisplayedMessageIndex - 1;
            if (_DisplayedMessageIndex < 0)
            {
                _DisplayedMessageIndex = _EmployeeMessages.Count - 1;
            }

            _logger.LORVENIADebug("{0} Form '{1}' Message {2}/{3} Identmedium '{4}'"
                , nameof(PreviousEmployeeMessage), FormName, _DisplayedMessageIndex.ToString(), _EmployeeMessages.Count.ToString(), _currentEreignisTransponder.IdentMedium);
            SetEmployeeMessageReplacements();
        }

        /// <summary>
        /// async void, so callers do not wait for the audio; the screen texts are set synchronously
        /// before the first await.
        /// </summary>
        private async void SetEmployeeMessageReplacements()
        {
            try
            {
                // Covers the empty list: index 0 with Count 0 shows the no-message text and blanks
                // the time and counter.
                if (_EmployeeMessages == null || _EmployeeMessages.Count <= _DisplayedMessageIndex)
                {
                    SetShowReplacement("employeeMessagesMessageTime_text", string.Empty);
                    SetShowReplacement("employeeMessagesStatusRight_text", string.Empty);
                    SetShowReplacement("employeeMessagesTxtMessage_text", BLDefaultText.EmployeeMessagesQML_NoMessage_Text);

                    return;
                }

                // A Sended of DateTime.MinValue counts as having no send time, so the time line is
                // left blank instead of showing that date.
                if (_EmployeeMessages[_DisplayedMessageIndex].Sended.CompareTo(DateTime.MinValue) == 0)
                {
                    SetShowReplacement("employeeMessagesMessageTime_text", string.Empty);
                }
                else
                {
                    SetShowReplacement("employeeMessagesMessageTime_text", BLDefaultText.EmployeeMessagesQML_MessageVom_Text + ' '
                        + _EmployeeMessages[_DisplayedMessageIndex].Sended.ToString(BLDefaultText._DateTimeFormat_NoSeconds_Display));
                }

                SetShowReplacement("employeeMessagesTxtMessage_text", _EmployeeMessages[_DisplayedMessageIndex].Message);
                // The counter is one-based, e.g. index 1 of 3 messages shows "2/3".
                SetShowReplacement("employeeMessagesStatusRight_text", $"{BLDefaultText.EmployeeMessagesQML_Message_Text} {_DisplayedMessageIndex + 1}/{_EmployeeMessages.Count}");
            }
            finally
            {
                // In finally, so the sound plays for the placeholder path too.
                await PlayAudioAsync(BLDefaultText.EmployeeMessagesQML_Message_Text).ConfigureAwait(false);
            }
        }

        protected override void InitSelected(Dictionary<string, object> para = null)
        {
            base.InitSelected(para);
            // Uses the employee that base.InitSelected has just resolved; a null employee still
            // yields a list, which may be empty.
            InitSelectedMitarbeiterMessages(_currentMitarbeiterIdentity?.Mitarbeiter);
        }
        protected override void DeinitSelected()
        {
            // Message state is cleared before the base class clears the selected employee.
            DeinitSelectedMitarbeiterMessages();
            base.DeinitSelected();
        }

        private void InitSelectedMitarbeiterMessages(MitarbeiterModel mitarbeiterModel)
        {
            // Starts from a fresh list and index -1, so a previous employee's messages never carry
            // over.
            DeinitSelectedMitarbeiterMessages();

            ZTMessageModel[] allMitarbeiterMessages = null;
            if (mitarbeiterModel != null)
            {
                allMitarbeiterMessages = GetAllMessageMitarbeiter(mitarbeiterModel.Id);
            }
            // Final order: AccountInfo messages newest first, then all other stored messages
            // newest first, then the working-time summary, then booking-history pages.
            if (allMitarbeiterMessages != null && allMitarbeiterMessages.Any()) // DB Messages vorhanden
            {
                string accountInfoType = ZEMessageTypeEnum.AccountInfo.ToString();

                var accountInfoMessages = allMitarbeiterMessages.Where(m => m.Type == accountInfoType).ToArray();
                if (accountInfoMessages != null) // AccountInfoMessages hoch priorisieren
                {
                    _EmployeeMessages.AddRange(accountInfoMessages.OrderByDescending(m => m.Sended));
                }
                _EmployeeMessages.AddRange(allMitarbeiterMessages.Where(m => m.Type != accountInfoType).OrderByDescending(m => m.Sended));
            }

            // Returns null when there is no person token or no positive working time, in which
            // case nothing is added.
            var messageForArbeitszeitSumme = CreateMessageModelForArbeitszeitSumme(mitarbeiterModel);
            if (messageForArbeitszeitSumme != null)
            {
                _EmployeeMessages.Add(messageForArbeitszeitSumme);
            }

            // The history is added unless the ZE parameter hides it; see
            // GetIsEnabledShowBookingEventHistory.
            if (GetIsEnabledShowBookingEventHistory())
            {
                _EmployeeMessages.AddRange(CreateEventHistory(mitarbeiterModel));

            }
        }

        private void DeinitSelectedMitarbeiterMessages()
        {
            _DisplayedMessageIndex = -1;
            _EmployeeMessages = new List<ZTMessageModel>();
        }

        private List<ZTMessageModel> CreateEventHistory(MitarbeiterModel mitarbeiterModel)
        {
            var messages = new List<ZTMessageModel>();
            // Without a person token no events can be queried, so no history pages are added.
            if (string.IsNullOrWhiteSpace(mitarbeiterModel?.PersonToken)) return messages;


            try
            {
                // Daten aus der DB holen
                var maxEvents = 6;
                // Queries at most 6 events from the last 30 days up to now.
                var lastDays = -30;
                var toDate = DateTimeOffset.Now;
                var fromDate = toDate.AddDays(lastDays);
                var events = CurrentBaseService.GetAllEventsForPersonToken(mitarbeiterModel.PersonToken, maxEvents, fromDate, true);

                if (events == null) return messages;

                // Jetzt für jedes gefundene Event die Message erzeugen
                var message = CreateMessageModelForEventHistory();
                // Counts events in the current page; a page is closed and stored after every 6th
                // event.
                Int32 eventsPerMessage = 1;
                foreach (ZTEventModel eventHistoryModel in events)
                {
                    message.Message += HtmlFormatEventHistoryEntry(eventHistoryModel);

                    // Example with 8 events: the 6th closes page one and resets the counter to 1;
                    // events 7 and 8 leave it at 3, so the check after the loop closes page two.
                    if (eventsPerMessage % 6 == 0)
                    {
                        message = CloseHtmlListForMessageModel(message);
                        messages.Add(message);
                        eventsPerMessage = 1;
                        message = CreateMessageModelForEventHistory();
                    }
                    else
                    {
                        eventsPerMessage++;
                    }
                }

                // A counter of 1 means the open page has no entries yet, so it is dropped rather
                // than shown empty.
                if (eventsPerMessage > 1)
                {
                    message = CloseHtmlListForMessageModel(message);
                    messages.Add(message);
                }

                _logger.LORVENIADebug("{0} Form '{1}' EventHistory-Anzahl '{2}' PersonToken '{3}'", nameof(CreateEventHistory), FormName, messages.Count.ToString(), mitarbeiterModel.PersonToken);
            }
            catch (Exception ex)
            {
                // Any failure is logged and the pages completed before it are still returned.
                _logger.LORVENIAFatal("{0} Form '{1}' PersonToken '{2}'", ex, nameof(CreateEventHistory), FormName, mitarbeiterModel.PersonToken);
            }

            return messages;
        }
        private ZTMessageModel CreateMessageModelForEventHistory()
        {
            var headlineText = HtmlFormatMessageHeadline(BLDefaultText.EmployeeMessagesQML_Buchungshistorie_Text);
            // Opens the list that CloseHtmlListForMessageModel ends with "</ul>" once the page is
            // filled.
            var contentText = "<ul>";

            return CreateMessageModel(headlineText, contentText);
        }
        private ZTMessageModel CloseHtmlListForMessageModel(ZTMessageModel zTMessageModel)
        {
            zTMessageModel.Message += "</ul>";
            return zTMessageModel;
        }
        private string HtmlFormatEventHistoryEntry(ZTEventModel eventModel)
        {
            if (eventModel == null) return string.Empty;
            // Deleted bookings are marked with the HTML check-mark entity after the time.
            var wasDeleted = eventModel.IsDeleted ? "&#10003;" : string.Empty;

            var eventHistoryLine = HtmlFormatMessageContent(
                $"{eventModel.AnzeigeName}&nbsp;{eventModel.EventTime.ToString(BLDefaultText._DateTimeFormat_NoSeconds_Display)}&nbsp;&nbsp;{wasDeleted}");
            return $"<li>{eventHistoryLine}</li>";
        }

        private ZTMessageModel CreateMessageModelForArbeitszeitSumme(MitarbeiterModel mitarbeiterModel)
        {
            if (string.IsNullOrWhiteSpace(mitarbeiterModel?.PersonToken)) return null;
            var arbeitsZeitspanne = CurrentBaseService.GetRawWorkingTimeSpan(mitarbeiterModel);
            // A zero or negative working time produces no summary message.
            if (arbeitsZeitspanne.TotalSeconds <= 0) return null;

            var headlineText = HtmlFormatMessageHeadline(BLDefaultText.EmployeeMessagesQML_Arbeitszeit_Headline_Text);
            // Example: 8 hours 30 minutes is formatted as "08:30" and placed into the localized
            // content template.
            var contentText = string.Format(BLDefaultText.EmployeeMessagesQML_Arbeitszeit_Content_Text, arbeitsZeitspanne.ToString("hh\\:mm"));
            contentText = HtmlFormatMessageContent(contentText);

            return CreateMessageModel(headlineText, contentText);
        }
        private string HtmlFormatMessageHeadline(string headlineText)
        {
            // Whitespace-only or null text becomes empty, so the HTML wrapper is still produced.
            if (string.IsNullOrWhiteSpace(headlineText)) headlineText = string.Empty;
            return $"<h4><i>{headlineText}</i></h4>";
        }
        private string HtmlFormatMessageContent(string contentText)
        {
            if (string.IsNullOrWhiteSpace(contentText)) contentText = string.Empty;
            return $"<div style=\"text-align:left; margin-left: 10px;\"><small>{contentText}</small></div>";
        }
        private ZTMessageModel CreateMessageModel(string headlineText, string contentText)
        {
            return new ZTMessageModel
            {
                Message = headlineText + contentText,
                Sended = DateTime.Now
            };
        }

        private Boolean GetIsEnabledShowBookingEventHistory()
        {
            var parameter = CurrentBaseService.GetAllZEParameters()
                .FirstOrDefault(p => string.Equals(p.Key, "ZEProfil.Buchungshistorie.Ausblenden", StringComparison.OrdinalIgnoreCase));
            // With no such parameter the booking history is shown.
            if (parameter == null) return true;

            _logger.LORVENIADebug("GetIsEnabledShowBookingEventHistoryFromZEParameters Form '{0}' ZEParameterModel-Key '{1}' Value '{2}'", FormName, "ZEProfil.Buchungshistorie.Ausblenden", parameter.Value);
            // The parameter is a hide switch, so the result is inverted: "true" hides the history
            // and "false" shows it.
            if (Boolean.TryParse(parameter.Value, out Boolean isDisabled)) return !isDisabled;
            // Non-boolean values hide the history only when they are "1"; any other value shows
            // it.
            isDisabled = string.Equals(parameter.Value, "1", StringComparison.OrdinalIgnoreCase);
            return !isDisabled;
        }
    }
}
