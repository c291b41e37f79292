/*
 * Runs the fingerprint enrollment screen. OnShow checks for a sensor and resets the shared
 * counters. When the parameter under "TId" is an identification event, it also looks up the
 * employee so the enrollment is tied to that person; otherwise the run becomes a one-time-PIN
 * enrollment. Each Enrolled sensor event then goes to OnIdentmediumPresent, which accepts samples
 * of quality 60 or more, keeps the best one and saves it through the base service on the third
 * accepted sample. Low-quality samples use up a budget of three tries. Timeouts, Key102 and a
 * missing sensor lead back to the home form, and OnHide clears the per-person state.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model;

public class EnrollFingerprintQMLForm : BLDefaultQMLForm {
    private static readonly string _formName = "EnrollFingerprint";

    /// <summary>
    /// Counts accepted samples. It is static, so all instances of this form share it, and only
    /// OnShow resets it. It moves from 0 to 1 to 2 on the first two good samples and to 3 when the
    /// third triggers the save.
    /// </summary>
    private static uint _succeededEnrolls = 0;
    /// <summary>
    /// Employee found from the identification event in OnShow; null selects the one-time-PIN path
    /// when saving.
    /// </summary>
    private static MitarbeiterIdentityModel? _currentMitarbeiterIdentityMod = null;
    /// <summary>
    /// Highest-quality accepted sample so far. A later sample replaces it only when strictly
    /// better, so on a tie the earlier one is kept.
    /// </summary>
    private static EreignisIdentmediumModel? _currentBestFP = null;

    /// <summary>
    /// Remaining low-quality samples before the enrollment is cancelled. OnShow sets it to 3, and
    /// good samples do not restore it, so the budget covers the whole session.
    /// </summary>
    private static int _maximumTries = 0;

    public EnrollFingerprintQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(
        baseService, configuration, _formName) {
        // Five-minute limit before OnShowTimeoutElapsed returns to home. OnShow sets it again
        // because a finished or cancelled run lowers it to 10 seconds.
        base._TimeoutSeconds = 300;
    }

    protected override void OnShow(Dictionary<string, object>? para = default) {
        if (base.CurrentBaseService.IsFingerprintAvailable()) {
            // Gate for OnIdentmediumPresent; samples that arrive while this is false are ignored.
            _IsFingerprintEnrollmentActive = true;
            base._TimeoutSeconds = 300;
            _succeededEnrolls = 0;
            _maximumTries = 3;
            _currentMitarbeiterIdentityMod = null;
            _currentBestFP = null;
            String anzeigeNachricht;

            try {
                if (para is not null) {
                    // Indexing throws when para lacks "TId", and the cast throws on another type.
                    // Both cases land in the catch below and leave the enrollment unassigned.
                    var Ereignisobjekt = (EreignisIdentmediumModel)para["TId"];
                    if (Ereignisobjekt is not null && Ereignisobjekt.EreignisTyp == EnumPortEreignisTyp.Identification)
                    {
                        _currentMitarbeiterIdentityMod =
                            base.CurrentBaseService.GetMitarbeiterIdentityByIdentmedium(Ereignisobjekt.IdentMedium,
                                Ereignisobjekt.EreignisTyp);
                    }
                }
            } catch (Exception ex) {
                _currentMitarbeiterIdentityMod = null;
                QMLForm._logger.LORVENIAError("EnrollFingerprintQMLForm OnShow", ex);
            }

            // The prompt is a person-specific or anonymous intro followed by the finger
            // instruction.
            anzeigeNachricht = "";
            if (_currentMitarbeiterIdentityMod is not null) {
                anzeigeNachricht += string.Format(
                    BLDefaultText.EnrollFingerprintQMLForm_OnShow_EnrollForPerson,
                    _currentMitarbeiterIdentityMod.Mitarbeiter.VornameNachname);
            } else {
                anzeigeNachricht += BLDefaultText.EnrollFingerprintQMLForm_OnShow_EnrollWithoutIdent;
            }

            anzeigeNachricht += BLDefaultText.EnrollFingerprintQMLForm_OnShow_EnrollFinger;

            // Lock! ReplacementparameterName muss identisch mit OnShow im xaml sein.
            base.SetShowReplacement("enrollFingerprintPage_text", anzeigeNachricht);

            // Shows the status clock and the new-fingerprint text on the shared status bar.
            base.SetShowReplacement(_QmlIdSharedStatusClock + "_visible", "true");
            base.SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text",
                BLDefaultText.EnrollFingerprintQMLForm_OnShow_EnrollNewFingerprint);

            // Starts the countdown with the 300-second limit set above.
            base.InitTimer();
        } else {
            // Without a sensor the form cannot enroll, so it logs and goes straight back to home.
            QMLForm._logger.LORVENIAError(
                "EnrollFingerprintQMLForm OnShow Enroll-Form nicht verfügbar, IsFingerprintSensorAvailable == false");
            base.CurrentBaseService.ShowForm<HomeQMLForm>(null);
        }
    }

    protected override void OnIdentmediumPresent(EreignisIdentmediumModel identmedium) {
        // Only sensor events of type Enrolled count, and only while enrollment is active;
        // identification or transponder events on this screen are dropped.
        if (_IsFingerprintEnrollmentActive && identmedium.EreignisTyp == EnumPortEreignisTyp.Enrolled) {
            // Stops the countdown while the sample is handled; the closing block below restarts it
            // only under its stated conditions.
            base.DeinitTimer();

            QMLForm._logger.LORVENIAInfo("OnIdentmediumPresent aufgerufen");

            string anzeigeNachricht = BLDefaultText.EnrollFingerprintQMLForm_OnIdentmediumPresent_Command;

            // Samples below quality 60 do not count toward the three needed. Example with
            // qualities 70, 50, 65, 80: 70 is the first sample, 50 costs one try, 65 is the second
            // (70 stays best), and 80 is the third and becomes the saved best.
            if (identmedium.Quality >= 60)
            {
                if (_currentBestFP is null || identmedium.Quality > _currentBestFP.Quality)
                {
                    _currentBestFP = identmedium;
                }

                // The checks run in the order >=3, ==2, <=1. The ==2 block raises the count to 3
                // before the <=1 check runs, so one sample never advances the count twice.
                if (_succeededEnrolls >= 3)
                {
                    anzeigeNachricht = BLDefaultText.EnrollFingerprintQMLForm_OnIdentmediumPresent_EnrollAlreadyCompleted;
                    // A three-second limit so the completion notice closes quickly.
                    _TimeoutSeconds = 3;
                }

                if (_succeededEnrolls == 2)
                {
                    anzeigeNachricht = BLDefaultText.EnrollFingerprintQMLForm_OnIdentmediumPresent_BitteWarten;
                    // The wait text is pushed and the form refreshed before saving, so it is
                    // visible while AddEnrolledFingerprint runs.
                    base.SetShowReplacement("enrollFingerprintPage_text", anzeigeNachricht);
                    base.CurrentBaseService.RefreshForm();

                    try
                    {

                        var eventModel = new EnrollFingerEventModel();
                        // Saves the best sample, not the current one, although the completion
                        // message below reports the current sample's quality.
                        eventModel.FingerprintData = _currentBestFP.IdentMedium;
                        eventModel.EventTime = DateTimeOffset.Now;
                        eventModel.IsDeleted = false;
                        eventModel.FingerJSONVersion = _currentBestFP.Version;
                        eventModel.FingerprintQuality = _currentBestFP.Quality;

                        if (_currentMitarbeiterIdentityMod is not null)
                        {
                            // Enrollment wird mitarbeiterIdentifiziert durchgeführt
                            eventModel.PersonToken = _currentMitarbeiterIdentityMod.Mitarbeiter.PersonToken;
                            eventModel.PTokenisOneTimePin = false;
                            base.CurrentBaseService.AddEnrolledFingerprint(eventModel);
                        }
                        else
                        {
                            // Enrollment ist ein OTP Einlernvorgang

                            int? randompin = RandomNumberGenerator.GetInt32(0, 9999);
                            // GetInt32 excludes its upper bound, so the PIN is 0 to 9998. D4 pads
                            // with leading zeros, so 42 becomes "0042".
                            eventModel.PersonToken = randompin.Value.ToString("D4");
                            eventModel.PTokenisOneTimePin = true;

                            base.CurrentBaseService.AddEnrolledFingerprint(eventModel);

                            Dictionary<string, object> viewparameter = new Dictionary<string, object>
                            {
                                { "EFM", eventModel }
                            };

                            // Hands the saved event to the one-time-PIN form under key "EFM", and
                            // that form replaces this screen.
                            base.CurrentBaseService.ShowForm<EnrollFingerprintOTPQMLForm>(viewparameter);
                        }

                        // The count is still 2 here, so the message shows 3.
                        anzeigeNachricht = string.Format(BLDefaultText.EnrollFingerprintQMLForm_OnIdentmediumPresent_EnrollCompleted_Message, identmedium.Quality, _succeededEnrolls + 1);
                    }
                    catch (Exception ex)
                    {
                        QMLForm._logger.LORVENIAError("EnrollFingerprintQMLForm OnIdentmediumPresent", ex);
                        anzeigeNachricht = BLDefaultText.EnrollFingerprintQMLForm_OnIdentmediumPresent_EnrollCancelled;
                        // Starts a 10-second countdown to home after a failed save.
                        base.InitTimer(10);
                    }
                    // Runs whether or not the save succeeded, so enrollment ends after the third
                    // accepted sample either way. Clearing the best sample keeps it out of a later
                    // run.
                    _succeededEnrolls++;
                    _IsFingerprintEnrollmentActive = false;
                    base._TimeoutSeconds = 10;
                    _currentBestFP = null;
                }

                if (_succeededEnrolls <= 1)
                {
                    anzeigeNachricht =
                        string.Format(BLDefaultText.EnrollFingerprintQMLForm_OnIdentmediumPresent_EnrollOk_Repeat,
                            identmedium.Quality, _succeededEnrolls + 1);
                    _succeededEnrolls++;
                }
            }
            else
            {
                // Reports the rejected quality and the number of samples accepted so far.
                anzeigeNachricht =
                    string.Format(BLDefaultText.EnrollFingerprintQMLForm_OnIdentmediumPresent_EnrollLowQuality,
                        identmedium.Quality, _succeededEnrolls);
                _maximumTries--;
                if (_maximumTries <= 0)
                {
                    anzeigeNachricht =
                        BLDefaultText.EnrollFingerprintQMLForm_OnIdentmediumPresent_EnrollCancelled;
                    _IsFingerprintEnrollmentActive = false;
                    // Ten-second countdown to home after the cancel.
                    base._TimeoutSeconds = 10;
                    base.InitTimer();
                }
            }

            // Lock! ReplacementparameterName muss identisch mit OnShow im xaml sein.
            base.SetShowReplacement("enrollFingerprintPage_text", anzeigeNachricht);

            // Pushes the updated text to the display.
            base.CurrentBaseService.RefreshForm();

            // The timer is restarted while enrollment is still running, and after completion for an
            // identified employee. The one-time PIN path has already switched screens. A failed
            // save and the low-quality cancel case start their own 10 second timer above.
            if (_IsFingerprintEnrollmentActive || (_currentMitarbeiterIdentityMod is not null && _succeededEnrolls >= 3))
            {
                base.InitTimer();
            }
        }
    }

    /// <summary>
    /// Any countdown that runs out, whether the 300-second idle limit or a shorter closing delay,
    /// returns to home.
    /// </summary>
    protected override void OnShowTimeoutElapsed() {
        // zurück auf Home
        base.CurrentBaseService.ShowForm<HomeQMLForm>(null);

    }

    protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel) {
        base.OnKeyPressed(ereignisTasteModel);

        // Key102 abandons enrollment; the timer is stopped before leaving for home.
        if (ereignisTasteModel.TastenTyp == EreignisTasteTypesEnum.Key102) {
            base.DeinitTimer();

            // zurück auf Home
            base.CurrentBaseService.ShowForm<HomeQMLForm>(null);
        }
    }

    protected override void OnHide(Dictionary<string, string>? para = null,
        bool isStop = false) {
        // Clears the person and best sample so the next showing starts unassigned; OnShow resets
        // the counters instead.
        _IsFingerprintEnrollmentActive = false;
        _currentMitarbeiterIdentityMod = null;
        _currentBestFP = null;
    } 
    }
