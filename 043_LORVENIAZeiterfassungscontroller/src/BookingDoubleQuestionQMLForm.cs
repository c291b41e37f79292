/*
 * Asks the user whether a booking should still be saved, naming the selected booking action in the
 * question. InitSelected copies the event, the booking action and the input values from the
 * parameter dictionary into fields, and OnShow checks them and fills the QML placeholders before
 * starting the timer and the spoken prompt. Yes passes the stored state on with forceSave set. No
 * returns to BookingQMLForm with only the identity medium. A timeout goes to the home form, and
 * DeinitSelected clears the fields.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model;

public class BookingDoubleQuestionQMLForm : BLDefaultQMLForm
{
    /// <summary>
    /// Passed to the base constructor as this form's name.
    /// </summary>
    private static readonly String _formName = "bookingdoublequestion";
    private ZTBuchungAktionModel? _currentBuchungAktion;
    private ZTEventModel? _currentEvent;
    private ZTBuchungValueModel[]? _currentInputBuchungValues;

    public BookingDoubleQuestionQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService,
        configuration, _formName)
    {
        // Sets the base form's timeout to 15 seconds, which applies once InitTimer runs in OnShow.
        _TimeoutSeconds = 15;
    }

    protected override async void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
    {
        base.OnKeyPressed(ereignisTasteModel);
        // Stops any prompt still playing so it does not overlap the audio or form that the key
        // leads to.
        base.StopAudio();
        switch (ereignisTasteModel.TastenTyp)
        {
            case EreignisTasteTypesEnum.ControlButtonYes:
                // Hands the same event, action and input values on unchanged; forceSave:true is
                // the only thing that differs from a normal save request.
                StartShowNextForm(this._currentEreignisTransponder, this._currentBuchungAktion, this._currentEvent, this._currentInputBuchungValues, forceSave:true);
                break;
            case EreignisTasteTypesEnum.ControlButtonNo:
                // The confirmation audio is awaited before the form switches.
                await base.PlayAudioAsync(BLDefaultText.BookingDoubleQuestionQML_ControlNein_Selected_AudioText).ConfigureAwait(false);
                // Only the identity medium is passed back, so the previous action and input values
                // are dropped and the booking is chosen again from the start.
                base.CurrentBaseService.ShowForm<BookingQMLForm>(new(_DictStringComparer)
                {
                    { _DictKey_Identmedium, _currentEreignisTransponder! }
                });
                break;
        }
    }

    protected override async void OnShow(Dictionary<String, Object> para = null)
    {
        // Must run before the checks below, because they read the fields this call fills.
        this.InitSelected(para);
        // Without a token there is no badge to book for, so an error form is shown instead of the
        // question.
        if (String.IsNullOrWhiteSpace(_currentEvent?.IdentmediumToken))
        {
            _logger.LORVENIAError("OnShow Form '{0}' '{1}'", (Exception?)null, this.FormName, BLDefaultText._ErrorMessage_KeinAusweis);
            base.ShowErrorForm(BLDefaultText._ErrorMessage_KeinAusweis);
            return;
        }
        // A missing booking type or booking action would leave nothing to confirm, so both cases
        // end on an error form that shows the employee's display name or fallback text.
        if (this._currentEvent?.BuchungType is null)
        {
            _logger.LORVENIAError("OnShow Form '{0}' Identmedium '{1}' EventModel.BuchungType null", (Exception?)null, this.FormName, _currentEvent?.IdentmediumToken!);
            base.ShowErrorForm(BLDefaultText._ErrorMessage_UnbekannteTaste, GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity, _currentEreignisTransponder?.IdentMedium));
            return;
        }
        if (this._currentBuchungAktion is null)
        {
            _logger.LORVENIAError("OnShow Form '{0}' Identmedium '{1}' BuchungAktion null", (Exception?)null, this.FormName, _currentEvent?.IdentmediumToken!);
            base.ShowErrorForm(BLDefaultText._ErrorMessage_UnbekannteTaste, GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity, _currentEreignisTransponder?.IdentMedium));
            return;
        }

        // Falls back to the default event text when AnzeigeName is blank. For example, an action
        // named "Pause" puts "Pause" into both the screen and the audio questions.
        String mesBuchungAktion = BLDefaultText.ConfirmQML_Message_EreignisDefaultText;
        String audioBuchungAktion = BLDefaultText.ConfirmQML_Message_EreignisDefaultText;
        if (!String.IsNullOrWhiteSpace(this._currentBuchungAktion.AnzeigeName))
        {
            mesBuchungAktion = this._currentBuchungAktion.AnzeigeName;
            audioBuchungAktion = this._currentBuchungAktion.AnzeigeName;
        }
        mesBuchungAktion = string.Format(BLDefaultText.BookingDoubleQuestionQML_Question_DoppelteBuchungSpeichern, mesBuchungAktion);
        audioBuchungAktion = string.Format(BLDefaultText.BookingDoubleQuestionQML_Question_DoppelteBuchungSpeichern_AudioText, audioBuchungAktion);

        // Shows the shared status clock and clears the left status message, so no text from an
        // earlier form remains.
        this.SetShowReplacement(_QmlIdSharedStatusClock + "_visible", "true");
        this.SetShowReplacement("bookingDoubleQuestionCallToAction_text", BLDefaultText.BookingDoubleQuestionQMLForm_CallToAction_BitteAktion);
        this.SetShowReplacement("bookingDoubleQuestionTxtMessage_text", mesBuchungAktion);
        this.SetShowReplacement(_QmlIdControlButtonYes, BLDefaultText.BookingDoubleQuestionQMLForm_ControlJa_DisplayText);
        this.SetShowReplacement(_QmlIdControlButtonNo, BLDefaultText.BookingDoubleQuestionQMLForm_ControlNein_DisplayText);
        this.SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text", string.Empty);

        this.CurrentBaseService.EnableBeep(2, PortAktionTypesEnum.Set_insistent);

        // The timer starts before the prompt is awaited, so the timeout also runs while the audio
        // plays.
        this.InitTimer();
        await this.PlayAudioAsync(audioBuchungAktion).ConfigureAwait(false);
    }

    protected override async void OnShowTimeoutElapsed()
    {
        // Uses a different beep argument from OnShow, then speaks the timeout message before
        // leaving for the home form.
        this.CurrentBaseService.EnableBeep(3, PortAktionTypesEnum.Set_insistent);
        await base.PlayAudioAsync(BLDefaultText.BookingDoubleQuestionQML_Message_Timeout).ConfigureAwait(false);
        ShowHomeForm();
    }

    protected override void InitSelected(Dictionary<String, Object> para = null)
    {
        base.InitSelected(para);
        // Any value that is absent from the dictionary leaves its field to be caught by the null
        // checks in OnShow.
        this._currentEvent = GetParaValue<ZTEventModel>(para, _DictKey_SaveEventModel);
        this._currentBuchungAktion = GetParaValue<ZTBuchungAktionModel>(para, _DictKey_SelectedBuchungAktion);
        this._currentInputBuchungValues = GetParaValue<ZTBuchungValueModel[]>(para, _DictKey_InputBuchungValues);
    }

    protected override void DeinitSelected()
    {
        // Cleared before the base cleanup, so a later display cannot reuse stale booking state.
        this._currentBuchungAktion = null;
        this._currentEvent = null;
        this._currentInputBuchungValues = null;
        base.DeinitSelected();
    }
}
