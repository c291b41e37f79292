/*
 * Drives the PIN entry home screen. OnShow resets the display replacements and reads from the
 * parameters whether the user asked for PIN input; that flag picks the display brightness and, in
 * OnAfterShow, the timer. A user request gets a 30-second timer at common brightness, and
 * otherwise the form runs a 1-second refresh timer at home brightness. When the timer elapses, the
 * form goes home if primary PIN identification is disabled, or else dims and re-arms the 1-second
 * timer. Transponder events, Key111 and a held Key105 move on to other forms, and OnHide restores
 * common brightness.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model;

public class HomePinQMLForm : BLDefaultQMLForm {
    private static readonly string _formName = "homePin";

    /// <summary>
    /// Tracks the last brightness set through SetBrightnessCommon, so the timeout handler only dims
    /// when the display is at common brightness.
    /// </summary>
    private bool _IsBrightnessCommon;
    /// <summary>
    /// Set from the parameters in InitSelected. True means PIN input was requested directly rather
    /// than shown for primary identification.
    /// </summary>
    protected bool _IsPinInputRequestedByUser;

public HomePinQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(
    baseService, configuration, _formName) {

}

protected override void OnIdentmediumPresent(EreignisIdentmediumModel ereignisTransponderModel) {
    // Only transponder events are handled; other identification types, such as fingerprints, are
    // ignored here.
    if (ereignisTransponderModel.EreignisTyp != EnumPortEreignisTyp.Transponder) {
        return;
    }

    base.DeinitTimer();
    base.StopAudio();

    // Automatic mode is never requested from this screen. The manual booking flag was set true by
    // ResetToStartDefault in OnShow.
    bool isAutomatikModusRequested = false;

    base.OnIdentmediumPresent(ereignisTransponderModel);
    base.StartShowNextForm(ereignisTransponderModel, isAutomatikModusRequested, _IsManualBookingModeRequested);
}

protected override void OnShow(Dictionary<string, object>? para = default) {
    this.ResetToStartDefault();

    // Must run before the brightness choice below, which depends on the flag it reads.
    this.InitSelected(para);

    /// Display soll bei PrimaryIdentification initial gedimmt sein, bei direkt angeforderten PIN Input soll er auf 100% sein
    if (this._IsPinInputRequestedByUser) {
        this.SetBrightnessCommon(true);
    } else {
        this.SetBrightnessCommon(false);
    }
}

protected override void OnAfterShow(Dictionary<string, object>? para = default) {
    base.OnAfterShow(para);

    // The timer is picked after showing, matching the brightness chosen in OnShow from the same
    // flag.
    if (_IsPinInputRequestedByUser) {
        this.InitTimerPinInputRequestedByUser();
    } else
    {
        this.InitTimerRefreshFormPinIdentificationPrimary();
    }
}

    protected override void OnHide(Dictionary<string, string>? para = default, bool isStop = false)
    {
        // Stops either timer so it does not fire after the form is left.
        base.DeinitTimer();

        base.OnHide(para, isStop);

        // On a stop the brightness is left as is; on a normal switch the next form gets common
        // brightness back.
        if (!isStop)
        {
            this.SetBrightnessCommon(true);
        }
    }

    // Damit der SysinfoIdentity schon beim langen Drücken der ESC Taste öffnet
    protected override void OnKeyRepeated(EreignisTasteModel ereignisTasteModel)
    {
        base.OnKeyRepeated(ereignisTasteModel);

        // Reacts on key repeat, so holding the key opens the system information form without
        // waiting for release.
        if (ereignisTasteModel.TastenTyp == EreignisTasteTypesEnum.Key105)
        {
            // hier wird die ESC Taste statt "Automatikmodus" übernommen
            base.DeinitTimer();

            base.StopAudio();

            base.CurrentBaseService.ShowForm<SysinfoIdentityQMLForm>(null);
        }
    }

    protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel) {
        base.OnKeyPressed(ereignisTasteModel);
        base.StopAudio();

        switch (ereignisTasteModel.TastenTyp) {
            // Key102 clears the screen back to its start state and redraws it without leaving the
            // form.
            case EreignisTasteTypesEnum.Key102: {
                    this.ResetToStartDefault();
                    base.CurrentBaseService.RefreshForm();
                    break;
                }
            case EreignisTasteTypesEnum.Key111: {
                    this.SwitchPrimaryIdentificationToTransponder();
                    break;
                }
            // These keys are ignored, as are any not listed.
            case EreignisTasteTypesEnum.Key101:
            case EreignisTasteTypesEnum.Key103:
            case EreignisTasteTypesEnum.Key104:
                break;
        }
    }

    protected override async void OnShowTimeoutElapsed() {
        this.DeinitSelected();

        // Checked once and used for both the audio and the navigation decision.
        bool hasPinIdentificationActive = base.IsEnabledPinIdentificationPrimary();
        if (this._IsPinInputRequestedByUser && !hasPinIdentificationActive)
        {
            // A user-requested PIN entry that times out without primary PIN identification gets
            // three beeps and the timeout announcement before leaving.
            base.CurrentBaseService.EnableBeep(3, PortAktionTypesEnum.Code20);
            await base.PlayAudioAsync(BLDefaultText.BookingDoubleQuestionQML_Message_Timeout)
                .ConfigureAwait(false);
        }

        // Without primary PIN identification the screen has no idle role, so it returns to home.
        if (!hasPinIdentificationActive)
        {
            QMLForm._logger.LORVENIATraceFormat("CheckIsEnabledPinIdentificationPrimary. disabled");
            base.ShowHomeForm(null);
            return;
        }

        // With primary PIN identification the screen stays. A user-requested session falls back to
        // the dimmed 1-second refresh cycle.
        if (this._IsBrightnessCommon)
        {
            this.SetBrightnessCommon(false);
        }

        this.InitTimerRefreshFormPinIdentificationPrimary();
    }

    protected override void InitSelected(Dictionary<string, object>? para = default) {
        base.InitSelected(para);

        this._IsPinInputRequestedByUser = base.GetParaValue<bool>(para, _DictKey_IsPinInputRequestedByUser);
    }

    private void ResetToStartDefault() {
                // The configured minimum and maximum PIN lengths go into the inputpin
                // replacements, so the input limits follow the configuration.
                var (pinMinLength, pinMaxLength) = this.GetPinIdentificationLength();
                this._IsManualBookingModeRequested = true;

                // Hides the automatic-mode control and the status clock, and clears the left
                // status text.
                this.SetShowReplacementLast(_QmlPropertyAutomatikModusVisible, "false");

                // CO.Ausblendung bei "letzter Buchung" !
                this.SetShowReplacement(_QmlIdSharedStatusClock + "_visible", "false");
                this.SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text", string.Empty);

                this.SetShowReplacement("inputpin" + "_Min", pinMinLength.ToString());
                this.SetShowReplacement("inputpin" + "_Max", pinMaxLength.ToString());

            // 2025-03-15 Spezialfunktion
            string callToActionText = this.GetCallToActionText();
                this.SetShowReplacement("homePinCallToAction" + "_text", callToActionText);

                System.IO.FileInfo? infoLogoFile = base.CurrentBaseService.GetCorporateIdentityLogoFileInfo();
                if (infoLogoFile is not null) {
                    // Turns the logo's absolute path into a file URI string for the view.
                    this.SetShowReplacement("homeCompanyLogo" + "_source", new Uri(infoLogoFile.FullName).ToString());
                }
            }

            private void InitTimerRefreshFormPinIdentificationPrimary() {
                // dient dem Refresh während der OneUser first Funktionalität
                base.InitTimer((int)TimeSpan.FromSeconds(1).TotalSeconds);
            }

            private void InitTimerPinInputRequestedByUser() {
                // wenn der PIN.Input aufgerufen wurde, will der DE zeitnah erfahren wenn man was verkehrt drückt
                base.InitTimer(30);
            }

            private void SwitchPrimaryIdentificationToTransponder() {
                QMLForm._logger.LORVENIATraceFormat("SwitchPrimaryIdentificationToTransponder");
                base.DeinitTimer();

                base.StopAudio();

                // Tells the home form that the user asked for transponder input.
                base.CurrentBaseService.ShowForm<HomeQMLForm>(new Dictionary<string, object>(_DictStringComparer) {
                {_DictKey_IsTransponderInputRequestedByUser, true}
            });
            }

            private string GetCallToActionText() {
                // A configured text wins even when empty, because only null falls back to the
                // default.
                string? validText = this.GetCallToActionTextFromEinstellungen();
                if (validText is not null) {
                    return validText;
                }

                // wir oder der DE kann optional den default ändern - Punkt.1
                return BLDefaultText.HomePinQML_CallToAction_BittePin;
            }

            // 2025-03-15 Spezialfunktion
            private string? GetCallToActionTextFromEinstellungen() {
                // Looks the setting up by the enum's name; with duplicate names the first one
                // wins.
                EinstellungModel? settingMod = base.CurrentBaseService.GetZTConfigModel().Einstellungen
                    .FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.BLCallToActionText.ToString());
                if (settingMod is null) {
                    return null;
                }

    // A disabled setting, or one without a value, counts as not configured.
    if (!settingMod.IsEnabled) {
        return null;
    }

    if (settingMod.Wert is null) {
        return null;
    }

    QMLForm._logger.LORVENIATraceFormat("GetCallToActionTextFromEinstellungen: '{0}'", settingMod.Wert);
    return settingMod.Wert;
}

private void SetBrightnessCommon(bool enable) {
    if (enable) {
        // 2025-04-14 Änderung manuelle Brightness
        base.CurrentBaseService.SetDisplayBrightnessToCommon();
    } else {
        base.CurrentBaseService.SetDisplayBrightnessToHome();
    }
    // Records the state for OnShowTimeoutElapsed.
    this._IsBrightnessCommon = enable;
}
}
