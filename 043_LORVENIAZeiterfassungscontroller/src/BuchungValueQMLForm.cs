/*
 * Collects one booking value for a selected booking action on the terminal and writes it into the
 * event being built. OnShow pulls the event, action, value array and index out of the show
 * parameters through InitSelected, checks them, then starts the timeout timer. Barcode or typed
 * input is gated by the value's scan option and passed to OnEingabe. OnEingabe validates the input
 * against the value's regex, stores it in the event and marks the input complete. Enter then hands
 * the same state on to the next form, while cancel or a timeout returns home. DeinitSelected
 * resets all per-value state to defaults.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model;

public abstract class BuchungValueQMLForm : BLDefaultQMLForm
{
    /// <summary>
    /// Values still to be collected for the action, and the position of the one this form handles;
    /// DeinitSelected puts the index back to -1.
    /// </summary>
    protected ZTBuchungValueModel[]? _currentInputBuchungValues;
    protected int _currentInputBuchungValueIndex = -1;

    protected ZTBuchungAktionModel? _currentBuchungAktion;

    protected ZTEventModel? _currentEvent;

    protected ZEBuchungValueUseEnum _currentBuchungValueUse;

    protected static ZEBuchungValueUseEnum _DefaultBuchungValueUse => ZEBuchungValueUseEnum._DefaultValue;

    /// <summary>
    /// Input equal to this key, compared case-insensitively, passes validation and stores nothing.
    /// For non-textarea values it still removes any value already stored under the same name.
    /// </summary>
    protected readonly string _SkipInputKey = "#ignore#";

    protected bool _ScanDetected;
    protected bool _TextInputDetected;
    /// <summary>
    /// Set only after OnEingabe has stored a valid input. It switches the call-to-action text from
    /// the prompt to the confirm line and lets OnKeyPressedControlOk continue even when the value
    /// is required.
    /// </summary>
    protected bool _isInputCompleted;

    public BuchungValueQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration, string formName) : base(baseService, configuration, formName)
    {
        // Overrides the inherited timeout so the user has 180 seconds before OnShowTimeoutElapsed
        // fires.
        _TimeoutSeconds = 180;
    }

    protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
    {
        base.OnKeyPressed(ereignisTasteModel);

        // Digit keys go to the booking hook, Up keys only restart the timer, Enter tries to
        // advance, Nein cancels, and Escape and unknown members are ignored.
        switch (ereignisTasteModel.TastenTyp)
        {
            case EreignisTasteTypesEnum.None:
                // A key with type None is logged and answered with the unknown-key error form.
                _logger.LORVENIAError("OnKeyPressed Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' Ungültiger TastenTyp '{4}'", null, FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.Name, ereignisTasteModel.TastenTyp.ToString());
                ShowErrorForm(BLDefaultText._ErrorMessage_UnbekannteTaste, GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity, _currentEreignisTransponder?.IdentMedium));
                break;
            case EreignisTasteTypesEnum.Taste0:
            case EreignisTasteTypesEnum.Taste1:
            case EreignisTasteTypesEnum.Taste2:
            case EreignisTasteTypesEnum.Taste3:
            case EreignisTasteTypesEnum.Taste4:
                OnKeyPressedBook(ereignisTasteModel);
                break;
            case EreignisTasteTypesEnum.Up1:
            case EreignisTasteTypesEnum.Up2:
            case EreignisTasteTypesEnum.Up3:
            case EreignisTasteTypesEnum.Up4:
                OnKeyPressedControlUp();
                break;
            case EreignisTasteTypesEnum.Enter:
                OnKeyPressedControlOk();
                break;
            case EreignisTasteTypesEnum.Nein:
                OnKeyPressedControlCancel();
                break;
            case EreignisTasteTypesEnum.Escape:
                break;
            default:
                break;
        }
    }

    protected override void OnEingabeBarcode(EreignisModel ereignisModel)
    {
        base.OnEingabeBarcode(ereignisModel);

        // With scanning disabled, a barcode is rejected with a triple beep and a warning, and
        // nothing is stored or validated.
        if (_currentScanOption == ZEScanOptionEnum.Disabled)
        {
            NotAllowed($"Barcode-scannen nicht erlaubt");
            return;
        }

        _ScanDetected = true;
        OnEingabe(ereignisModel.InputData);
    }

    protected override void OnEingabeText(EreignisModel ereignisModel)
    {
        base.OnEingabeText(ereignisModel);

        // With scanning enforced, typed text is rejected the same way, so only barcodes can fill
        // the value.
        if (_currentScanOption == ZEScanOptionEnum.Enforced)
        {
            NotAllowed($"Barcode-scannen notwendig");
            return;
        }

        _TextInputDetected = true;
        OnEingabe(ereignisModel.InputData);
    }

    /// <summary>
    /// Hook for the Taste0 to Taste4 keys; the base form does nothing with them.
    /// </summary>
    protected virtual void OnKeyPressedBook(EreignisTasteModel ereignisTasteModel)
    {
        //nur für Taste0-Taste4
    }

    protected override void OnShow(Dictionary<string, object?>? para = null)
    {
        // Must run first: each check below reads fields that InitSelected fills from the
        // parameters. Every failed check logs, shows an error form and returns before the timer
        // starts.
        InitSelected(para);
        if (string.IsNullOrWhiteSpace(_currentEreignisTransponder?.IdentMedium))
        {
            _logger.LORVENIAError("OnShow Form '{0}' '{1}'", null, FormName, BLDefaultText._ErrorMessage_AusweisNotReadable);
            ShowErrorForm(BLDefaultText._ErrorMessage_AusweisNotReadable);
            return;
        }
        if (string.IsNullOrWhiteSpace(_currentBuchungAktion?.Name))
        {
            _logger.LORVENIAError("OnShow Form '{0}' Identmedium '{1}' _currentBuchungAktion null", null, FormName, _currentEreignisTransponder.IdentMedium);
            ShowErrorForm(BLDefaultText.ConfirmQML_ErrorMessage_KeineTaste, GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity, _currentEreignisTransponder?.IdentMedium));
            return;
        }
        // Also fails when the array is missing or the entry at the index is null or has a blank
        // name.
        if (string.IsNullOrWhiteSpace(_currentInputBuchungValues?[_currentInputBuchungValueIndex]?.Name))
        {
            _logger.LORVENIAError("OnShow Form '{0}' Identmedium '{1}' BuchungAktion '{2}' _currentBuchungValue null", null, FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name);
            ShowErrorForm(BLDefaultText._ErrorMessage_UnbekannteTaste, GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity, _currentEreignisTransponder?.IdentMedium));
            return;
        }
        if (_currentEvent == null)
        {
            _logger.LORVENIAError("OnShow Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' _currentEvent null", null, FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex]?.Name);
            ShowErrorForm(BLDefaultText._ErrorMessage_UnbekannteTaste, GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity, _currentEreignisTransponder?.IdentMedium));
            return;
        }

        // Reached only when transponder, action, value and event are all present: the form is
        // marked busy, texts are replaced, the timer is started and a single beep confirms.
        ShowIsBusy(true);
        SetSelectedShowReplacements();
        InitTimer();
        CurrentBaseService.EnableBeep(1, PortAktionTypesEnum.BuchungQMLStatusBee);
    }
    /// <summary>
    /// Declared async void, so callers cannot await it. It beeps three times, plays the three audio
    /// texts in order, and only then shows the home form.
    /// </summary>
    protected override async void OnShowTimeoutElapsed()
    {
        _logger.LORVENIADebug("ShowTimeoutElpased override Form '{0}'", FormName);

        CurrentBaseService.EnableBeep(3, PortAktionTypesEnum.BuchungQMLStatusBee);

        await base.PlayAudiosAsync(new string[]
        {
            BLDefaultText.BookingQML_Message_Timeout_AudioText,
            BLDefaultText._ErrorMessage_SpeichernFehler,
            BLDefaultText.HomeQML_CallToAction_BitteTransponder
        })
            .ConfigureAwait(false);
        ShowHomeForm();
        _logger.LORVENIADebug("ShowTimeoutElpased override Form '{0}' completed", FormName);
    }

    protected virtual void OnKeyPressedControlOk()
    {
        // A required value that has not been entered yet blocks Enter with a triple beep. Optional
        // values may be skipped without input.
        if (!CanContinueToNextForm())
        {
            NotAllowed($"Eingabe notwendig");
            return;
        }

        DeinitTimer();
        var trigger = false;

        // The event, action, value array and index are passed on unchanged, with null as the sixth
        // argument and trigger false.
        ShowNextForm(_currentEreignisTransponder, _currentBuchungAktion, _currentEvent, _currentInputBuchungValues, _currentInputBuchungValueIndex, null, trigger);
    }

    protected virtual void OnKeyPressedControlCancel()
    {
        ShowHomeForm();
    }

    protected virtual void OnKeyPressedControlUp()
    {
        // Any Up key only restarts the timeout, giving the user a fresh 180 seconds.
        DeinitTimer();
        InitTimer();
    }
    /// <summary>
    /// Shows the clock and clears the left status text. When a call-to-action id is given, it fills
    /// it from GetCallToActionDisplayMessage.
    /// </summary>
    protected virtual void SetSelectedShowReplacements(string? qmlIdCallToActionText = null, bool isSelectable = false)
    {
        _logger.LORVENIADebug("SetSelectedShowReplacements Form '{0}' Identmedium '{1}' Mitarbeiter vorhanden '{2}'", FormName, _currentEreignisTransponder?.IdentMedium, (_currentMitarbeiterIdentity != null).ToString());

        SetShowReplacement(_QmlIdSharedStatusClock + "_visible", "true");
        SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text", string.Empty);

        if (qmlIdCallToActionText != null)
        {
            var callToActionText = string.Empty;
            var callToActions = GetCallToActionDisplayMessage(isSelectable);
            if (callToActions != null && callToActions.Length > 0)
            {
                callToActionText = callToActions[0];
            }
            // Without a touchscreen, the third entry (confirm or skip) is appended after a line
            // break; the cancel entry at index 1 is never shown here. When the value is required
            // and not yet entered, only two entries exist, so just the prompt appears.
            if (CurrentBaseService.IsTouchScreen is false && callToActions != null && callToActions.Length > 2)
            {
                callToActionText = callToActionText + "<br/>" + callToActions[2];
            }
            SetShowReplacement(qmlIdCallToActionText, callToActionText);
        }

        // On a touchscreen, the Ok button reads Ok only for required values and Skip otherwise,
        // and the No button reads the home text.
        if (CurrentBaseService.IsTouchScreen is true)
        {
            var textOk = GetCallToActionSkipOrOk();
            SetShowReplacement(_QmlIdControlButtonOk, textOk);
            SetShowReplacement(_QmlIdControlButtonNo, Service.BusinessLayer.ZTResourceModelText.QMLForm_ControlHome_DisplayText);
        }
    }

    /// <summary>
    /// The array and index must be read before GetScanOption and GetBuchungValueUse, which look up
    /// the entry at that index. The completion flag is cleared in DeinitSelected, not here.
    /// </summary>
    protected override void InitSelected(Dictionary<string, object?>? para = null)
    {
        base.InitSelected(para);
        _currentEvent = GetParaValue<ZTEventModel>(para, _DictKey_SaveEventModel);
        _currentBuchungAktion = GetParaValue<ZTBuchungAktionModel>(para, _DictKey_SelectedBuchungAktion);
        _currentInputBuchungValueIndex = GetParaValue<int>(para, _DictKey_InputBuchungValueIndex);
        _currentInputBuchungValues = GetParaValue<ZTBuchungValueModel[]>(para, _DictKey_InputBuchungValues);

        _currentScanOption = GetScanOption();
        _currentBuchungValueUse = GetBuchungValueUse();

        _ScanDetected = false;
        _TextInputDetected = false;
    }

    /// <summary>
    /// Clears this form's state before calling the base, restoring the default scan option and
    /// value use.
    /// </summary>
    protected override void DeinitSelected()
    {
        _isInputCompleted = false;
        _currentBuchungAktion = null;
        _currentEvent = null;
        _currentInputBuchungValueIndex = -1;
        _currentInputBuchungValues = null;
        _ScanDetected = false;
        _TextInputDetected = false;

        _currentScanOption = _DefaultScanOption;
        _currentBuchungValueUse = _DefaultBuchungValueUse;

        base.DeinitSelected();
    }

    /// <summary>
    /// On failure, shows the error form itself and returns the message. On success, the message is
    /// always null.
    /// </summary>
    protected virtual (bool, string?) ValidateEingabe(string? inputValue)
    {
        (bool validateSuccess, string? validateErrorMsg) = ValidateEingabeByRegEx(inputValue);
        if (!validateSuccess)
        {
            ShowErrorForm(validateErrorMsg, GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity, _currentEreignisTransponder?.IdentMedium));
            return (validateSuccess, validateErrorMsg);
        }
        return (validateSuccess, null);
    }

    /// <summary>
    /// After a manual, non-auto-confirmed input, the Ok button is relabelled and the form is
    /// redrawn.
    /// </summary>
    protected virtual void RefreshFormWithSelectedValue(string? inputValue)
    {
        SetShowReplacement(_QmlIdControlButtonOk, BLDefaultText.SelectListQMLForm_ControlOk_DisplayText);
        CurrentBaseService.RefreshForm();
    }

    private string GetCallToActionScan()
    {
        var scanMsg = string.Empty;
        // The scan hint appears only when a scanner is connected and scanning is not disabled for
        // this value.
        if (CurrentBaseService.IsBarcodeScannerConnected && _currentScanOption != ZEScanOptionEnum.Disabled)
        {
            scanMsg = BLDefaultText.BuchungValueQML_CallToAction_Scan_DisplayValue;
        }
        return scanMsg;
    }
    private string GetCallToActionEnter()
    {
        var scanMsg = string.Empty;
        // The typed-input hint is hidden when only scanning is allowed.
        if (_currentScanOption != ZEScanOptionEnum.Enforced)
        {
            scanMsg = BLDefaultText.BuchungValueQML_CallToAction_Enter_DisplayValue;
        }
        return scanMsg;
    }

    private string GetCallToActionSelect()
    {
        var msg = string.Empty;
        if (_currentScanOption != ZEScanOptionEnum.Enforced)
        {
            msg = BLDefaultText.SelectListQML_CallToAction_Select_DisplayValue;
        }
        return msg;
    }

    /// <summary>
    /// Returns the Ok text only for required values; every other use shows the skip text, even
    /// after input.
    /// </summary>
    protected string GetCallToActionSkipOrOk()
    {
        var skipOrOk = Service.BusinessLayer.ZTResourceModelText.QMLForm_ControlOk_DisplayText;
        if (_currentBuchungValueUse != ZEBuchungValueUseEnum.Required)
        {
            skipOrOk = BLDefaultText.BuchungValueQML_CallToAction_Skip_DisplayValue;
        }
        return skipOrOk;
    }

    /// <summary>
    /// Returns the prompt at index 0 and the cancel line at index 1, and at index 2 either the
    /// confirm line once input is complete or the skip line for non-required values. When input is
    /// complete, the prompt entry is an empty string, but it is still added.
    /// </summary>
    protected string[] GetCallToActionDisplayMessage(bool isSelectable = false)
    {
        var sCallToActions = new List<string>();

        //Please
        var sCallToActionPlease = string.Empty;
        if (!_isInputCompleted)
        {
            var sCallToActionBuchungValueName = _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.AnzeigeName;
            sCallToActionPlease = $"{BLDefaultText.BuchungValueQML_CallToAction_Please_DisplayValue}";
            if (!string.IsNullOrWhiteSpace(sCallToActionBuchungValueName))
            {
                sCallToActionPlease += " " + sCallToActionBuchungValueName;
            }

            //Scan oder Eingabe (,) Select
            var sCallToActionScan = GetCallToActionScan();
            // Example, not selectable, scanner connected, both input modes allowed: please word,
            // value name, enter hint, join word, scan hint.
            var sCallToActionJoin = string.Empty;
            var sCallToActionEnterOrSelect = string.Empty;
            if (isSelectable)
            {
                sCallToActionEnterOrSelect = GetCallToActionSelect();
            }
            else
            {
                sCallToActionEnterOrSelect = GetCallToActionEnter();
            }
            if (!string.IsNullOrWhiteSpace(sCallToActionEnterOrSelect))
            {
                sCallToActionPlease += " " + sCallToActionEnterOrSelect;
                // The join word is set only when an enter or select hint was added, so a scan hint
                // on its own follows the name directly.
                sCallToActionJoin = $"{BLDefaultText.BuchungValueQML_CallToAction_JoinWord_DisplayValue} ";
            }
            if (!string.IsNullOrWhiteSpace(sCallToActionScan))
            {
                sCallToActionPlease += " " + sCallToActionJoin + sCallToActionScan;
            }

        }
        sCallToActions.Add(sCallToActionPlease);

        // Item1 is the label for the Ok key and Item2 for the cancel key; both are inserted into
        // the key lines below.
        var twoButtonsValue = GetFktButtonDisplayValues();
        var buttonValueOk = twoButtonsValue.Item1;
        var buttonValueCancel = twoButtonsValue.Item2;

        var sCallToActionCancel = $"{BLDefaultText.BuchungValueQML_CallToAction_Cancel_DisplayValue} = {buttonValueCancel} - {BLDefaultText.BuchungValueQML_CallToAction_Key_DisplayValue}";
        sCallToActions.Add(sCallToActionCancel);

        //Bestättige mit Enter-Taste oder klicken sie auf die Ok-Schaltfläche
        // oder 
        //Überspringen mit Enter-Taste
        var sCallToActionConfirm = string.Empty;
        if (_isInputCompleted)
        {
            sCallToActionConfirm = $"{BLDefaultText.BuchungValueQML_CallToAction_Confirm_DisplayValue} = {buttonValueOk} - {BLDefaultText.BuchungValueQML_CallToAction_Key_DisplayValue}";
        }
        else
        {
            string? sCallToActionSkip = null;
            // A required, not yet entered value gets no skip line, which leaves the list with two
            // entries.
            if (_currentBuchungValueUse != ZEBuchungValueUseEnum.Required)
            {
                sCallToActionSkip = BLDefaultText.BuchungValueQML_CallToAction_Skip_DisplayValue;
            }
            if (!string.IsNullOrWhiteSpace(sCallToActionSkip))
            {
                sCallToActionConfirm = $"{sCallToActionSkip} = {buttonValueOk} - {BLDefaultText.BuchungValueQML_CallToAction_Key_DisplayValue}";
            }
        }

        if (!string.IsNullOrWhiteSpace(sCallToActionConfirm))
        {
            sCallToActions.Add(sCallToActionConfirm);
        }

        _logger.LORVENIATraceFormat("GetCallToActionDisplayMessage Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' CallToAction '{4}'", FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex]?.Name, string.Join("\n", sCallToActions));
        return sCallToActions.ToArray();
    }

    /// <summary>
    /// If validation fails, the error form has already been shown and the timer is left as it was.
    /// On success, the timer restarts before the value is stored.
    /// </summary>
    protected void OnEingabe(string? inputValue)
    {
        var (validateSuccess, validateErrorMsg) = ValidateEingabe(inputValue);
        if (!validateSuccess)
        {
            return;
        }

        DeinitTimer();
        InitTimer();

        AddEventValuesToEvent(inputValue);
        // Marked complete even for null or skip input, so Enter can then advance.
        _isInputCompleted = true;

        _logger.LORVENIADebug("OnEingabe Form '{0}' BuchungAktion '{1}' BuchungValue '{2}' Wert '{3}' completed", FormName, _currentBuchungAktion?.Name, _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.Name, inputValue);

        // With auto-Ok enabled, a synthetic Enter goes through OnKeyPressed, so the base key
        // handling also sees it and the form may advance at once.
        if (IsEnabledBookingAutoOk())
        {
            RedirectToOkKey();
        }
        else
        {
            RefreshFormWithSelectedValue(inputValue);
        }
    }

    /// <summary>
    /// Falls back to the default scan option when there is no array or the entry at the index is
    /// null.
    /// </summary>
    private ZEScanOptionEnum GetScanOption()
    {
        if (_currentInputBuchungValues?[_currentInputBuchungValueIndex] == null)
        {
            return _DefaultScanOption;
        }

        return _currentInputBuchungValues[_currentInputBuchungValueIndex].ScanOption;
    }

    /// <summary>
    /// Same fallback for the value use, so a missing entry is treated as the default use rather
    /// than required.
    /// </summary>
    private ZEBuchungValueUseEnum GetBuchungValueUse()
    {
        if (_currentInputBuchungValues?[_currentInputBuchungValueIndex] == null)
        {
            return _DefaultBuchungValueUse;
        }

        return _currentInputBuchungValues[_currentInputBuchungValueIndex].Use;
    }


    /// <summary>
    /// Null input leaves the event untouched, including any value already stored.
    /// </summary>
    private void AddEventValuesToEvent(string? inputValue)
    {
        if (inputValue == null)
        {
            return;
        }

        var inputBuchungValue = _currentInputBuchungValues![_currentInputBuchungValueIndex];
        // Existing values are matched by booking value name, ignoring case, so at most the first
        // match is replaced or extended.
        var eventValueExistingIndex = _currentEvent!.EventValuesV2.FindIndex(e => e.BuchungValue.Name.Equals(inputBuchungValue.Name, StringComparison.OrdinalIgnoreCase));
        if (eventValueExistingIndex >= 0)
        {
            //ScanDetected ergänzen; sonst entfernen
            if (inputBuchungValue.InputControl != ZEBuchungValueInputControlEnum.TextareaInput)
            {
                _currentEvent.EventValuesV2.RemoveAt(eventValueExistingIndex);
            }
        }

        // The skip key stops here, after any removal, so it is never stored as a value.
        if (_SkipInputKey.Equals(inputValue, StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        if (inputBuchungValue.InputControl == ZEBuchungValueInputControlEnum.TextareaInput)
        {
            _logger.LORVENIADebug("AddEventValuesToEvent Form '{0}' BuchungAktion '{1}' BuchungValue '{2}' Wert '{3}'. ScanDetected. InputControl.TextareaInput", FormName, _currentBuchungAktion?.Name, _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.Name, inputValue);
            // A textarea with an existing value is extended instead of replaced. Example: existing
            // "A", input "B", separator ";" gives "A;B".
            if (eventValueExistingIndex >= 0)
            {
                var separator = GetBookingEventValueSeparator();
                var existingValue = _currentEvent.EventValuesV2[eventValueExistingIndex].Value;
                var newValue = string.Join(separator, existingValue, inputValue);
                _currentEvent.EventValuesV2[eventValueExistingIndex].Value = newValue;
                _logger.LORVENIADebug("AddEventValuesToEvent Form '{0}' BuchungAktion '{1}' BuchungValue '{2}' Wert aktualisiert '{3}'", FormName, _currentBuchungAktion?.Name, _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.Name, newValue);

                return;
            }
        }

        // Reached for non-textarea values and for a textarea's first entry; the model references
        // the booking value entry itself.
        var eventValue = new ZTEventValueModel
        {
            BuchungValue = inputBuchungValue,
            Value = inputValue,
        };
        _currentEvent.EventValuesV2.Add(eventValue);

    }

    /// <summary>
    /// Without a regex, any input, even null, is accepted. With a regex, null fails and the skip
    /// key passes before matching.
    /// </summary>
    private (bool, string?) ValidateEingabeByRegEx(string? inputValue)
    {
        var validationRegEx = _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.ValidationRegEx;
        if (string.IsNullOrWhiteSpace(validationRegEx))
        {
            _logger.LORVENIATraceFormat("ValidateInput Form '{0}' BuchungAktion '{1}' BuchungValue '{2}' no ValidationRegEx found", FormName, _currentBuchungAktion?.Name, _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.Name);
            return (true, null);
        }

        if (inputValue == null)
        {
            _logger.LORVENIAError("ValidateInput Form '{0}' BuchungAktion '{1}' BuchungValue '{2}' inputData is null", null, FormName, _currentBuchungAktion?.Name, _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.Name);
            return (false, BLDefaultText.SelectListQML_BarcodeInput_InvalidValue_DisplayValue);
        }

        if (_SkipInputKey.Equals(inputValue, StringComparison.OrdinalIgnoreCase))
        {
            return (true, null);
        }

        try
        {
            // Regex.Match searches anywhere in the input, so a pattern without ^ and $ anchors
            // accepts partial matches, for example \d+ on "ab12".
            var match = System.Text.RegularExpressions.Regex.Match(inputValue, validationRegEx);
            _logger.LORVENIADebug("ValidateInput Form '{0}' BuchungAktion '{1}' BuchungValue '{2}' inputData '{3}' Result '{4}' Regex '{5}'", FormName, _currentBuchungAktion?.Name, _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.Name, inputValue, match.Success.ToString(), validationRegEx);

            if (match.Success)
            {
                return (match.Success, null);
            }

            var validationErrorMsg = GetValidationErrorMessage();
            return (match.Success, validationErrorMsg);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAError("ValidateInput Form '{0}' BuchungAktion '{1}' BuchungValue '{2}'", ex, FormName, _currentBuchungAktion?.Name, _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.Name);
        }

        return (false, BLDefaultText.SelectListQML_BarcodeInput_InvalidValue_DisplayValue);
    }

    /// <summary>
    /// The value's own error text is preferred; blank or missing falls back to the generic
    /// invalid-value message.
    /// </summary>
    private string GetValidationErrorMessage()
    {
        var validationErrorMsg = _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.ValidationErrorMsg;
        if (string.IsNullOrWhiteSpace(validationErrorMsg))
        {
            return BLDefaultText.SelectListQML_BarcodeInput_InvalidValue_DisplayValue;
        }

        return validationErrorMsg;
    }

    /// <summary>
    /// Simulates an Enter key press so that auto-confirm follows exactly the same path as a real
    /// Enter.
    /// </summary>
    private void RedirectToOkKey()
    {
        var ereignisTasteModel = new EreignisTasteModel
        {
            EreignisTyp = EnumPortEreignisTyp.KEY,
            TastenTyp = EreignisTasteTypesEnum.Enter,
        };
        OnKeyPressed(ereignisTasteModel);
    }

    /// <summary>
    /// True once input is complete, or for any use other than Required, even without input.
    /// </summary>
    private bool CanContinueToNextForm()
    {
        if (_isInputCompleted)
        {
            return true;
        }

        if (_currentBuchungValueUse != ZEBuchungValueUseEnum.Required)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Rejects an action with three beeps and a warning log; the form, timer and stored values stay
    /// unchanged.
    /// </summary>
    protected void NotAllowed(string message)
    {
        CurrentBaseService.EnableBeep(3, PortAktionTypesEnum.BuchungQMLStatusBee);
        _logger.LORVENIAWarn("NotAllowed Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}'. Eingabe nicht erlaubt. '{4}'", FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues?[_currentInputBuchungValueIndex]?.Name, message);
    }

    /// <summary>
    /// Uses the configured value first, then the setting's default, then ";". Whitespace-only
    /// values count as missing, and the setting is found by the exact name of the enum member.
    /// </summary>
    private string GetBookingEventValueSeparator()
    {
        var ztConfigModel = CurrentBaseService.GetZTConfigModel();
        string? separatorValue = null;

        var separatorEinstellung = ztConfigModel.Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.BookingEventValueSeparatorValue.ToString());
        if (!string.IsNullOrWhiteSpace(separatorEinstellung?.Wert))
        {
            separatorValue = separatorEinstellung.Wert;
        }
        else if (!string.IsNullOrWhiteSpace(separatorEinstellung?.DefaultWert))
        {
            separatorValue = separatorEinstellung.DefaultWert;
        }

        if (string.IsNullOrWhiteSpace(separatorValue))
        {
            separatorValue = ";";
        }

        return separatorValue;
    }

}
