/*
 * Drives the booking screen for a read identmedium: it loads the selection, shows an error form
 * when no IdentMedium value is present, and otherwise fills the QML replacements, sends the
 * booking buttons as JSON and starts the timeout before the welcome audio plays. A newly presented
 * medium reruns this setup and then continues with StartShowNextForm. An assigned booking key
 * stops audio and timer and continues with that key. F2 and the timeout play audio and return
 * home, F5 opens employee messages, and F3, F4, F6 and repeated F7 only restart the timeout.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using Newtonsoft.Json;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model;

/// <summary>
/// Form für den Dialog für die Zeiterfassung.
/// </summary>
public class BookingQMLForm : BLDefaultQMLForm
{
    #region Private Vars

    private static readonly string _formName = "booking";
    /// <summary>
    /// Name of the page property that SetShowListBookingButtons fills with the JSON array of
    /// booking buttons.
    /// </summary>
    private readonly string _QmlSetPagePropertyBookingData = "set_bookingData";

    #endregion Private Vars

    #region Constructors

    public BookingQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService, configuration, _formName)
    {
        // Timeout of 20 for this form. The timer is started in SetSelectedShowReplacements and
        // restarted by F3, F4, F6 and F7.
        _TimeoutSeconds = 20;
    }

    #endregion Constructors

    #region Protected Methods

    protected override void OnShow(Dictionary<string, object> para = null)
    {
        // The dictionary argument does not fit the private overload, which takes an identmedium
        // model, so the show parameters go straight to the base InitSelected. The check below then
        // reads _currentEreignisTransponder.
        InitSelected(para);
        // A missing or blank IdentMedium ends the flow at the error form, so no buttons, timer or
        // audio are set up.
        if (string.IsNullOrWhiteSpace(_currentEreignisTransponder?.IdentMedium))
        {
            _logger.LORVENIAError("OnShow Form '{0}' '{1}'", null, FormName, BLDefaultText._ErrorMessage_AusweisNotReadable);
            ShowErrorForm(BLDefaultText._ErrorMessage_AusweisNotReadable);
            return;
        }
        SetSelectedShowReplacements();
        // One beep, then the greeting audio. PlayAudioWelcomeAudios is async void, so OnShow
        // returns without waiting for the audio.
        CurrentBaseService.EnableBeep(1, PortAktionTypesEnum.Logout);
        PlayAudioWelcomeAudios();
    }

    protected override void OnIdentmediumPresent(EreignisIdentmediumModel ereignisTransponderModel)
    {
        base.OnIdentmediumPresent(ereignisTransponderModel);
        // Stops any running welcome audio before the form is rebuilt for the newly presented
        // medium.
        StopAudio();
        InitSelected(ereignisTransponderModel);
        if (string.IsNullOrWhiteSpace(_currentEreignisTransponder?.IdentMedium))
        {
            _logger.LORVENIAError("OnIdentmediumPresent Form '{0}' '{1}'", null, FormName, BLDefaultText._ErrorMessage_AusweisNotReadable);
            ShowErrorForm(BLDefaultText._ErrorMessage_AusweisNotReadable);
            return;
        }
        // Rebuilds the greeting, buttons and timer for the new medium before passing it on with
        // StartShowNextForm.
        SetSelectedShowReplacements();
        StartShowNextForm(ereignisTransponderModel, false, true);
    }

    protected override async void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
    {
        base.OnKeyPressed(ereignisTasteModel);
        switch (ereignisTasteModel.TastenTyp)
        {
            case EreignisTasteTypesEnum.Taste1:
            case EreignisTasteTypesEnum.Taste2:
            case EreignisTasteTypesEnum.Taste3:
            case EreignisTasteTypesEnum.Taste4:
            case EreignisTasteTypesEnum.Taste5:
                // A booking key whose TastenValue is empty counts as not assigned. The press is
                // only logged, and the audio and timeout keep running.
                if (ereignisTasteModel.TastenValue == string.Empty)
                {
                    _logger.LORVENIADebug("OnKeyPressed Form '{0}' Identmedium '{1}' Taste nicht belegt", null, FormName, _currentEreignisTransponder.IdentMedium);
                    return;
                }
                StopAudio();
                // Audio and timeout of this form are ended because control passes on to the next
                // form for the pressed key.
                DeinitTimer();
                StartShowNextForm(_currentEreignisTransponder, ereignisTasteModel);
                break;

            case EreignisTasteTypesEnum.TasteF5:
                StopAudio();
                // Passes the current identmedium model under _DictKey_Identmedium to the messages
                // form. Unlike the booking keys, no DeinitTimer is called here.
                CurrentBaseService.ShowForm<EmployeeMessagesQMLForm>(new Dictionary<string, object>(_DictStringComparer)
                {
                    { _DictKey_Identmedium, _currentEreignisTransponder }
                });
                break;

            case EreignisTasteTypesEnum.TasteF2:
                StopAudio();
                // OnKeyPressed is async void, so the caller does not wait. The home form is shown
                // only after both cancel audio texts have been awaited, and ConfigureAwait(false)
                // lets that continuation run off the original context.
                await
                 PlayAudiosAsync(BLDefaultText.BookingQML_Message_Cancel_AudioText,
                    BLDefaultText._ErrorMessage_SpeichernFehler)
                    .ConfigureAwait(false);
                ShowHomeForm();
                break;

            case EreignisTasteTypesEnum.TasteF3:
            case EreignisTasteTypesEnum.TasteF4:
            case EreignisTasteTypesEnum.TasteF6:
                // These keys only reset the timeout by tearing the timer down and starting it
                // again.
                DeinitTimer();
                InitTimer();
                break;

            default:
                break;
        }
    }

    protected override void OnKeyRepeated(EreignisTasteModel ereignisTasteModel)
    {
        base.OnKeyRepeated(ereignisTasteModel);
        // Repeats restart the timeout for the same keys as OnKeyPressed, plus F7. Repeated booking
        // keys, F2 and F5 are not acted on.
        switch (ereignisTasteModel.TastenTyp)
        {
            case EreignisTasteTypesEnum.TasteF3:
            case EreignisTasteTypesEnum.TasteF4:
            case EreignisTasteTypesEnum.TasteF6:
            case EreignisTasteTypesEnum.TasteF7:
                DeinitTimer();
                InitTimer();
                break;
        }
    }

    protected override async void OnShowTimeoutElapsed()
    {
        _logger.LORVENIADebug("ShowTimeoutElpased override Form '{0}'", FormName);
        // Three beeps, then the timeout audio and the prompt to present a transponder. The home
        // form appears only after the audio has been awaited.
        CurrentBaseService.EnableBeep(3, PortAktionTypesEnum.Logout);
        await PlayAudiosAsync(
            BLDefaultText.BookingQML_Message_Timeout_AudioText,
            BLDefaultText._ErrorMessage_SpeichernFehler,
            BLDefaultText.HomeQML_CallToAction_BitteTransponder).ConfigureAwait(false);
        ShowHomeForm();
    }

    #endregion Protected Methods

    #region Private Methods

    /// <summary>
    /// Wraps the model in a parameter dictionary under _DictKey_Identmedium for the base
    /// InitSelected. A null model passes an empty dictionary.
    /// </summary>
    private void InitSelected(EreignisIdentmediumModel zTEreignisTransponderModel = null)
    {
        var para = new Dictionary<string, object>();

        if (zTEreignisTransponderModel != null)
        {
            para.Add(_DictKey_Identmedium, zTEreignisTransponderModel);
        }

        base.InitSelected(para);
    }

    private void SetSelectedShowReplacements()
    {
        SetShowReplacement(_QmlIdSharedStatusClock + "_visible", "true");

        SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text", string.Empty);

        //Begrüßung text
        SetShowReplacement("bookingTxtMessage_text", GetBegruessungMessage(_currentMitarbeiterIdentity));

        SetShowReplacement("bookingCallToAction_text", BLDefaultText.BookingQML_CallToAction_BitteAktion);

        // Also replaces _currentBuchungAktionen with the padded grid list, which
        // PlayAudioWelcomeAudios reads afterwards in OnShow.
        SetShowListBookingButtons();

        // Starts the timeout on each call, whether it comes from OnShow or from a newly presented
        // medium.
        InitTimer();

        _logger.LORVENIADebug("SetSelectedShowReplacements Form '{0}' Identmedium '{1}' Mitarbeiter vorhanden '{2}'",
            FormName, _currentEreignisTransponder?.IdentMedium, (_currentMitarbeiterIdentity != null).ToString());
    }

    /// <summary>
    /// Chooses the greeting by the local hour: before 10 is morning and after 18 is evening. So
    /// 18:59 still gets the day greeting and 19:00 the evening one. The name follows an HTML line
    /// break and stays empty when no Mitarbeiter is known.
    /// </summary>
    private string GetBegruessungMessage(MitarbeiterIdentityModel mitarbeiterIdentityModel)
    {
        var vornameNachname = string.Empty;

        if (mitarbeiterIdentityModel?.Mitarbeiter != null)
        {
            vornameNachname = mitarbeiterIdentityModel.Mitarbeiter.VornameNachname;
        }
        var dtNow = DateTime.Now;
        if (dtNow.Hour < 10)
        {
            return $"{BLDefaultText.BookingQML_MessageWelcome_GutenMorgen} <br />{vornameNachname}";
        }
        else if (dtNow.Hour > 18)
        {
            return $"{BLDefaultText.BookingQML_MessageWelcome_GutenAbend} <br />{vornameNachname}";
        }

        return $"{BLDefaultText.BookingQML_MessageWelcome_GutenTag} <br />{vornameNachname}";
    }

    /// <summary>
    /// Uses the same hour thresholds as GetBegruessungMessage but without the name, for the spoken
    /// greeting. Both must change together to keep text and audio in step.
    /// </summary>
    private string GetBegruessungSound()
    {
        var dtNow = DateTime.Now;
        if (dtNow.Hour < 10)
        {
            return BLDefaultText.BookingQML_MessageWelcome_GutenMorgen;
        }
        else if (dtNow.Hour > 18)
        {
            return BLDefaultText.BookingQML_MessageWelcome_GutenAbend;
        }

        return BLDefaultText.BookingQML_MessageWelcome_GutenTag;
    }

    /// <summary>
    /// Alle BookingButtons holen und als JSON an die Seite übergeben
    /// </summary>
    private void SetShowListBookingButtons()
    {
        // Default sent to the page when there are no actions or the list cannot be built, because
        // the finally block always sets the property.
        var jsonText = "[]";
        try
        {
            if (_currentBuchungAktionen == null)
            {
                return;
            }
            // Overwrites the field with the sorted, column-paired and padded list, so later reads
            // see the placeholder entries too.
            _currentBuchungAktionen = CreateListBookingButtons(_currentBuchungAktionen);

            // Null members are left out of the JSON, so placeholders, whose IconId is null, carry
            // no IconId key.
            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };
            jsonText = JsonConvert.SerializeObject(_currentBuchungAktionen, jsonSettings);
        }
        finally
        {
            _logger.LORVENIADebug("SetShowListBookingButtons JSON: '{0}'", jsonText);
            SetShowReplacement(_QmlSetPagePropertyBookingData, jsonText);
        }
    }

    private async void PlayAudioWelcomeAudios()
    {
        _logger.LORVENIADebug("BookingQMLForm.PlayAudioWelcomeAudios ...");
        // Spoken greeting, followed by the current time formatted with the audio format string.
        var audioTexts = new List<string>
        {
            GetBegruessungSound(),
            string.Format(BLDefaultText._AudioText_CurrentTime, DateTimeOffset.Now.ToString(BLDefaultText._AudioText_CurrentTime_Format))
        };
        // A null field makes this comparison false, so the prompt to choose an action is played.
        // Only an array of length zero plays the no-action prompt. After OnShow the field holds
        // the padded list from SetShowListBookingButtons.
        if (_currentBuchungAktionen?.Length == 0)
        {
            audioTexts.Add(BLDefaultText.BookingQML_CallToAction_KeineAktion_Audio);
        }
        else
        {
            audioTexts.Add(BLDefaultText.BookingQML_CallToAction_BitteAktion_Audio);
        }
        await PlayAudiosAsync(audioTexts.ToArray())
            .ConfigureAwait(false);
        _logger.LORVENIADebug("BookingQMLForm.PlayAudioWelcomeAudios result ");
    }

    /// <summary>
    /// Builds a two-column grid as a flat list in which each row contributes a left entry and then
    /// a right entry. For example, A (row 1, column 1), B (row 1, column 2) and C (row 2, column 2)
    /// become A, B, empty, C before padding.
    /// </summary>
    private ZTBuchungAktionModel[] CreateListBookingButtons(ZTBuchungAktionModel[] buchungAktionItems)
    {
        if (buchungAktionItems == null)
        {
            return new ZTBuchungAktionModel[] { };
        }

        var items = new List<ZTBuchungAktionModel>();

        // Sorts by row, column, Sortierung and display name, with null keys first. The pairing
        // below depends on the entries of one row being adjacent.
        buchungAktionItems = buchungAktionItems.OrderBy(t => t.SortierungZeile).ThenBy(t => t.SortierungSpalte).ThenBy(t => t.Sortierung).ThenBy(t => t.AnzeigeName).ToArray();
        for (int index = 0; index < buchungAktionItems.Length;)
        {
            var item = buchungAktionItems[index];
            var itemNext = index + 1 < buchungAktionItems.Length ? buchungAktionItems[index + 1] : null;
            ZTBuchungAktionModel itemSpalteLinks = null;
            ZTBuchungAktionModel itemSpalteRechts = null;
            // A column of null, 0 or 1 goes left, and any other column goes right.
            if (item.SortierungSpalte.GetValueOrDefault(1) == 1 || item.SortierungSpalte == 0)
            {
                itemSpalteLinks = item;
            }
            else
            {
                itemSpalteRechts = item;
            }
            index++;
            // Rows compare with null taken as 0. The next entry of the same row fills whichever
            // slot is still free and is consumed, so a third entry of the same row starts a new
            // pair.
            if (itemNext != null && item.SortierungZeile.GetValueOrDefault() == itemNext.SortierungZeile.GetValueOrDefault())
            {
                if (itemSpalteLinks == null)
                {
                    itemSpalteLinks = itemNext;
                }
                if (itemSpalteRechts == null)
                {
                    itemSpalteRechts = itemNext;
                }
                index++;
            }
            // A free slot becomes an empty placeholder. Real entries get their IconPath resolved
            // from IconId, which changes the passed-in objects.
            if (itemSpalteLinks == null)
            {
                itemSpalteLinks = CreateEmptyBuchungAktionModel();
            }
            else
            {
                itemSpalteLinks.IconPath = GetIconFilePathUri(itemSpalteLinks.IconId, 48)?.ToString();
            }
            if (itemSpalteRechts == null)
            {
                itemSpalteRechts = CreateEmptyBuchungAktionModel();
            }
            else
            {
                itemSpalteRechts.IconPath = GetIconFilePathUri(itemSpalteRechts.IconId, 48)?.ToString();
            }
            items.Add(itemSpalteLinks);
            items.Add(itemSpalteRechts);
        }
        _logger.LORVENIATraceFormat("CreateListBookingButtons Anzahl={0}", items.Count.ToString());
        return AppendEmptyBookingButtons(items.ToArray());
    }

    /// <summary>
    /// Pads the grid with as many empty entries as GetFillItemCount returns for the current length.
    /// A null array is returned unchanged.
    /// </summary>
    private ZTBuchungAktionModel[] AppendEmptyBookingButtons(ZTBuchungAktionModel[] buchungAktionItems)
    {
        if (buchungAktionItems == null)
        {
            return buchungAktionItems;
        }

        var emtpyItemAnzahl = GetFillItemCount(buchungAktionItems.Length);

        for (int index = 0; index < emtpyItemAnzahl; index++)
        {
            buchungAktionItems = buchungAktionItems.Append(CreateEmptyBuchungAktionModel()).ToArray();
        }
        return buchungAktionItems;
    }

    /// <summary>
    /// Placeholder with empty strings, a null IconId and int.MaxValue sort keys, so it would sort
    /// after real entries if the list were ordered again.
    /// </summary>
    private ZTBuchungAktionModel CreateEmptyBuchungAktionModel()
    {
        return new ZTBuchungAktionModel()
        {
            Name = string.Empty,
            AnzeigeName = string.Empty,
            ButtonId = string.Empty,
            IconId = null,
            Sortierung = int.MaxValue,
            SortierungSpalte = int.MaxValue,
            SortierungZeile = int.MaxValue,
            IconPath = string.Empty
        };
    }

    #endregion Private Methods
}
