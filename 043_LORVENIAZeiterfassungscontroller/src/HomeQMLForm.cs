using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    /// <summary>
    /// Home screen of the terminal. It keeps the last shown automatic mode, prompt text, style and
    /// logo so the periodic check refreshes the form only when one of them has changed.
    /// </summary>
    public class HomeQMLForm : BLDefaultQMLForm
    {
        static readonly string _formName = "home";

        /// <summary>
        /// Null means no automatic mode is active, which hides the automatic-mode node on the
        /// screen.
        /// </summary>
        ZTAutomatikmodusModel? _CurrentAutomaticmodeModel;
        string? _CurrentCallToActionMessage;
        Dictionary<string, string>? _CurrentUIStyle;
        FileInfo? _CurrentCILogo;

        /// <summary>
        /// Tracks whether the dimmed common brightness is set, so the timeout handler can restore
        /// home brightness only when needed.
        /// </summary>
        bool _IsBrightnessCommon = false;

        /// <summary>
        /// Cached result of IsEnabledPinIdentification; F4 is ignored while this is false, and the
        /// periodic check compares against it.
        /// </summary>
        bool _CurrentIsPinIdentificationEnabled = false;

        /// <summary>
        /// Set from the show parameters in InitSelected; when true the 30 second timer is used
        /// instead of the 1 second refresh timer.
        /// </summary>
        protected bool _IsTransponderInputRequestedByUser = false;

        private bool _FingerprintAvailable;

        public HomeQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService, configuration, _formName)
        {
        }

        protected override void OnIdentmediumPresent(EreignisIdentmediumModel ereignisTransponderModel)
        {
            // The timer is stopped before the next form is started, so a pending refresh cannot
            // reload home over it.
            DeinitTimer();

            StopAudio();

            base.OnIdentmediumPresent(ereignisTransponderModel);

            // The next form receives both the automatic-mode flag and the manual request, so a
            // manual request made with F1 changes the booking flow.
            StartShowNextForm(ereignisTransponderModel, IsEnabledAutomaticmode, _IsManualBookingModeRequested);
        }

        protected override void OnShow(Dictionary<string, object> para = null)
        {
            // Read on every show, because the F3 key and the enrol button both depend on this
            // value.
            _FingerprintAvailable = CurrentBaseService.IsFingerprintAvailable();

            // Wurde der Home Screen über den InputMedium QML Screen gezeigt
            InitSelected(para);

            SetPinIdentificationButton();

            if (_IsTransponderInputRequestedByUser)
            {
                // User wollte Transponder eingeben, dann dunkler setzen (Energiesparen), da der InputMedium QML Screen genutzt wird für die Nachricht
                SetBrightnessCommon(true);
            }
            else
            {
                // Standardfall, hier ist das Home QML verwendet in welchem auch der Transponder von einem User hereingehalten wird
                SetBrightnessCommon(false);

            }

            // Vorbelegung wir die Uhr nicht ueber QML angezeigt
            SetShowReplacement(_QmlIdSharedStatusClock + "_visible" , "false");

            // Vorbelegung wir die Statuszeile links nicht ueber QML angezeigt
            SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text", string.Empty);

            FileInfo? fiLogo = CurrentBaseService.GetCorporateIdentityLogoFileInfo();
            
            if (fiLogo is not null)
            {
                // The logo source is passed to QML as a file URI, not as a plain path.
                SetShowReplacement("homeCompanyLogo_source", new Uri(fiLogo.FullName).ToString());
            }

            // bool.ToString gives "True" or "False", so it is lowercased for the QML side.
            SetShowReplacement("enrollFinger_visible", _FingerprintAvailable.ToString().ToLower());
            
            if (_FingerprintAvailable)
            {
                SetShowReplacement("homeFingerEnrollButton_text", BLDefaultText.HomeQMLForm_OnShow_EnrollFingerprint);
            }
            else
            {
                // The button text is cleared when no fingerprint reader is present, so no label is
                // left behind.
                SetShowReplacement("homeFingerEnrollButton_text", "");
            }
        }

        protected override void OnAfterShow(Dictionary<string, object>? para = null)
        {
            // The automatic-mode replacements are applied after the base class has run, and then
            // the timer matching the current mode is started.
            base.OnAfterShow(para);

            SetShowReplacementsAutomaticmode();

            if (_IsTransponderInputRequestedByUser)
            {
                InitTimerTransponderInputRequestedByUser();
            }
            else
            {
                InitTimerRefreshFormAutomaticmode();
            }

        }

        protected override void OnHide(Dictionary<string, string> para = null, bool isStop = false)
        {
            // The timer is stopped first so a timeout cannot fire on a hidden form.
            DeinitTimer();

            base.OnHide(para, isStop);

            // On stop the brightness is left as it is; only a switch to another screen dims it.
            if (!isStop)
            {
                // Da Bildschirmauflösung geringer ist, hier wenig Energie verbrauchen
                SetBrightnessCommon(true);
            }

        }

        protected override void OnKeyRepeated(EreignisTasteModel ereignisTasteModel)
        {
            base.OnKeyRepeated(ereignisTasteModel);

            if (ereignisTasteModel.TastenTyp == EreignisTasteTypesEnum.Pfeiltaste_Oben_gedrueckt)
            {
                // Die "obere" Pfeiltaste wird lange gehalten für Zugriff auf System Info

                DeinitTimer();
                StopAudio();


                // Systeminfo (Identifikation) QMLForm wird angezeigt
                CurrentBaseService.ShowForm<SysinfoIdentityQMLForm>(null);
            }

        }

        /// <summary>
        /// quick key press sembos:
        /// rechte Pfeiltaste = Chip-, Karten-, Transpondereingabe
        /// linke Pfeiltaste  = Manuelle Buchung (sofern Automatikmodus aktiv)
        /// "F4" = PIN-Code (wenn aktiviert)
        /// </summary>
        /// <param name="ereignisTasteModel"></param>
        protected override async void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            // Audio is stopped on every key, and the prompt is replayed at the end unless a case
            // returns early.
            base.OnKeyPressed(ereignisTasteModel);

            StopAudio();

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.Wahltaste_F1_gedrueckt:
                case EreignisTasteTypesEnum.Wahltaste_F1_oder_Pfeiltaste_Links_gedrueckt:
                    // The F1 and left-arrow keys do nothing unless an automatic mode is active.
                    if (IsEnabledAutomaticmode)
                    {
                        // Manuell-Buchung nur moeglich bzw. sinnvoll im Automatik-Modus
                        // Nach der Eingabe auf dem Transponder erfolgt der Ablauf anders weiter

                        InitManualBookingModeRequested(true);

                        // The replacements are set again after the manual flag changes, so the
                        // automatic-mode node shows as inactive.
                        SetShowReplacementsAutomaticmode();

                        // Timer hier rein, da wenn Manual requested immer koennen Rahmenbedingungen abgefragt werden
                        InitTimerManualBookingRequested();

                        // The form is refreshed before the brightness changes, so the new content
                        // is visible at once.
                        CurrentBaseService.RefreshForm();

                        // Da Bildschirmauflösung geringer ist, hier wenig Energie verbrauchen
                        SetBrightnessCommon(true);

                    }
                    break;
                case EreignisTasteTypesEnum.Wahltaste_F2_gedrueckt:
                case EreignisTasteTypesEnum.Wahltaste_F2_oder_Pfeiltaste_Rechts_gedrueckt:
                    if (IsEnabledAutomaticmode)
                    {

                        // F2 and right arrow cancel the manual request and go back to the timer of
                        // the current mode.
                        DeinitManualBookingModeRequested();

                        SetShowReplacementsAutomaticmode();

                        CurrentBaseService.RefreshForm();

                        if (_IsTransponderInputRequestedByUser)
                        {
                            InitTimerTransponderInputRequestedByUser();
                        }
                        else
                        {
                            InitTimerRefreshFormAutomaticmode();
                        }

                        // Da Bildschirmauflösung geringer ist, hier wenig Energie verbrauchen
                        SetBrightnessCommon(true);
                    }
                    break;
                case EreignisTasteTypesEnum.Wahltaste_F3_gedrueckt:
                    // F3 does nothing without a fingerprint reader, but the prompt audio still
                    // plays.
                    if (!_FingerprintAvailable)
                    {
                        break;
                    }

                    // Fingerprintregistrierung
                    CurrentBaseService.ShowForm<EnrollFingerprintQMLForm>(null);

                    break;
                // Closing the seal resets the selection, which also clears the manual request, and
                // returns to the bright 1 second refresh state.
                case EreignisTasteTypesEnum.Siegelbruch_geschlossen:
                    // Input Tasten wieder aktivieren
                    DeinitSelected();

                    SetShowReplacementsAutomaticmode();

                    CurrentBaseService.RefreshForm();

                    InitTimerRefreshFormAutomaticmode();

                    // Da Bildschirmaufloesung hoeher ist, heller setzen, da dieser Screen fuer Nutzer optimiert
                    SetBrightnessCommon(false);

                    break;
                case EreignisTasteTypesEnum.Wahltaste_F4_gedrueckt:

                    // Pin Identifikation wurde am QML-Form gewaehlt

                    if (!_CurrentIsPinIdentificationEnabled)
                    {
                        break;
                    }

                    SwitchPrimaryIdentificationToPin();

                    // The method returns here so the prompt audio does not play over the PIN
                    // screen.
                    return;

                case EreignisTasteTypesEnum.Pfeiltaste_Oben_gedrueckt:
                default:
                    break;

            }

            await PlayAudioAsync(BLDefaultText.HomeQML_CallToAction_BitteTransponder).ConfigureAwait(false);
        }

        /// <summary>
        /// Trigger Timeout at HomeQML to check if Automaticmode is available ... to indicate user that automaticmode exists
        /// </summary>
        protected override async void OnShowTimeoutElapsed()
        {
            // When the manual request times out, the home state is restored and the 1 second
            // refresh timer is armed again at the end.
            if (_IsManualBookingModeRequested)
            {

                // Input Tasten wieder aktivieren
                DeinitSelected();

                SetShowReplacementsAutomaticmode();

                SetPinIdentificationButton();

                CurrentBaseService.RefreshForm();

                // Da Bildschirmaufloesung hoeher ist, heller setzen, da dieser Screen fuer Nutzer optimiert
                SetBrightnessCommon(false);

            }
            else
            {
                bool isEnabledPinIdentificationPrimary = IsEnabledPinIdentificationPrimary();

                // Uses the non-short-circuit &, so both flags are always evaluated. Whether PIN
                // identification is primary is checked on every timeout.
                if (_IsTransponderInputRequestedByUser & isEnabledPinIdentificationPrimary)
                {

                    // Der Score wird nach 30 Sek. aus transponder Eingabe zurückspringen ... falls PIN eingabe möglich ist 
                    // dann eine Benachrichtung dafür, ansonsten statt Zeitenmanagment eben lautlos zurückspringen

                    CurrentBaseService.EnableBeep(3, PortAktionTypesEnum.AUF_AUS2);

                    await PlayAudioAsync(BLDefaultText.BookingDoubleQuestionQML_Message_Timeout).ConfigureAwait(false);
                }

                // In diesem Zustand gleich wieder in PIN Identifikation umschalten

                if (isEnabledPinIdentificationPrimary)
                {
                    _logger.LORVENIATraceFormat("CheckIsEnabledPinIdentificationPrimary. enabled");

                    // This returns without arming the timer, because showing the home form again
                    // starts a new cycle.
                    ShowHomeForm();

                    return;
                }
                else
                {
                    // Keine PIN Identifikation ueber Touch einschalten ... Automaticmode oder sonstige ZT-Model-Config Aenderungen pruefen und ggflls aktualisieren

                    CheckAndRefreshFormIfRequired();

                    if (_IsBrightnessCommon)
                    {
                        // Da Bildschirmaufloesung hoeher ist, heller setzen, da dieser Screen fuer Nutzer optimiert
                        SetBrightnessCommon(false);
                    }
                }

            }

            // The timer is armed again here, so the 1 second re-evaluation continues while home is
            // shown.
            InitTimerRefreshFormAutomaticmode();
        }

        /// <summary>
        /// Returns true only when the active automatic mode changed. A manual request always
        /// returns false, so the manual screen is not replaced.
        /// </summary>
        bool CheckAutomaticmodeDisplay()
        {
            if (_IsManualBookingModeRequested)
            {
                // Wenn Manueller Transponder Modus requested wurde, dann immer Transponder Prozess starten! 
                // AutomaticmodeDisplay ignorieren

                _logger.LORVENIATraceFormat("CheckAutomaticmode. NoRefresh. Manualmode requested");

                return false;
            }

            // Wenn Automatikmodus model gefunden wird, muss dieser eingeblendet werden.

            ZTAutomatikmodusModel? automaticmodeModel = CurrentBaseService.GetActiveAutomatikmodi();

            // Both null means no change. One null and one set counts as a change in either
            // direction.
            if (_CurrentAutomaticmodeModel is null && automaticmodeModel is null)
            {
                return false;
            }

            // Equals is used for the comparison, so the model type decides what counts as the same
            // mode.
            if (_CurrentAutomaticmodeModel is not null && _CurrentAutomaticmodeModel.Equals(automaticmodeModel))
            {
                return false;
            }

            // neuer Automatikmodus
            _CurrentAutomaticmodeModel = automaticmodeModel;

            SetShowReplacementsAutomaticmode();

            // RefreshForm is required!
            _logger.LORVENIATraceFormat("CheckAutomaticmode. RefreshForm required");

            return true;
        }

        bool CheckPinIdentificationDisplay()
        {
            bool isEnabled = IsEnabledPinIdentification();

            if (_CurrentIsPinIdentificationEnabled == isEnabled)
            {
                return false;
            }

            SetPinIdentificationButton();

            // RefreshForm is required!
            _logger.LORVENIATraceFormat("CheckPinIdentificationDisplay. RefreshForm required");

            return true;
        }

        bool CheckCallToActionMessage()
        {
            string callToActionMessage = GetCallToActionText(_CurrentAutomaticmodeModel);

            // The comparison ignores case, so a text that differs only in letter case does not
            // refresh the form.
            if (string.Equals(_CurrentCallToActionMessage, callToActionMessage, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // new CallToAction Text
            _CurrentCallToActionMessage = callToActionMessage;

            SetShowReplacement("homeCallToAction_text", callToActionMessage);
            
            // RefreshForm is required!
            _logger.LORVENIATraceFormat("CheckCallToActionMessage. RefreshForm required");

            return true;
        }

        bool CheckUIStyle()
        {
            // style wird nur werte von ze bekommen
            ZTConfigModel? configModel = CurrentBaseService.GetZTConfigModel();
            if (_CurrentUIStyle is null)
            {
                // When no style was stored yet and none is configured, there is nothing to
                // refresh.
                if (configModel?.StyleSettings is null) return false;
            }
            // Dictionary.Equals compares references, so a new dictionary instance from the config
            // counts as a change even if its contents are the same.
            if (_CurrentUIStyle is not null && _CurrentUIStyle.Equals(configModel.StyleSettings)) return false;

            _CurrentUIStyle = configModel.StyleSettings;

            // RefreshForm is required!
            _logger.LORVENIATraceFormat("CheckUIStyle. RefreshForm required");

            return true;
        }

        bool CheckCompanyLogo()
        {
            FileInfo? fiLogo = CurrentBaseService.GetCorporateIdentityLogoFileInfo();
            // Null-safe comparison of paths, so a logo that appears or disappears also counts as a
            // change.
            if (string.Equals(_CurrentCILogo?.FullName, fiLogo?.FullName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            _CurrentCILogo = fiLogo;

            // When the logo is removed, the previous logo source replacement is kept.
            if (fiLogo is not null)
            {
                SetShowReplacement("homeCompanyLogo_source", new Uri(fiLogo.FullName).ToString());
            }

            // RefreshForm is required!
            _logger.LORVENIATraceFormat("CheckCompanyLogog. RefreshForm required");

            return true;
        }

        /// <summary>
        /// Configurations sind nicht in ZTModel, determinierende Unterschiede müssen überprüft werden für getRefreshform
        /// </summary>
        void CheckAndRefreshFormIfRequired()
        {
            bool refreshRequired = false;

            // The finally block still refreshes for changes found before any of these checks
            // throws; the exception itself is not caught.
            try
            {
                // Automaticmode evaluates potential changes during unknown timespan
                refreshRequired = CheckAutomaticmodeDisplay();

                // PinIdentification is based on Settings, which is a list with possibility to change in all TimeFormats
                refreshRequired |= CheckPinIdentificationDisplay();

                // CallToActionText can be determinate derived from automaticmode or the other ways ...
                refreshRequired |= CheckCallToActionMessage();

                // UIStyle
                refreshRequired |= CheckUIStyle();

                // CI Logo
                refreshRequired |= CheckCompanyLogo();

            }
            finally
            {
                if (refreshRequired)
                {
                    // Refresh the form as configuration or required values changed ...
                    _logger.LORVENIATraceFormat("CheckAndRefreshFormIfRequired. RefreshForm ...");

                    CurrentBaseService.RefreshForm();
                }
            }

        }

        void SwitchPrimaryIdentificationToPin()
        {
            _logger.LORVENIATraceFormat("SwitchPrimaryIdentificationToPin");

            DeinitTimer();

            StopAudio();

            // The flag tells the PIN form that the user chose PIN entry from home.
            Dictionary<string, object> para = new Dictionary<string, object>(_DictStringComparer)
                {
                    { _DictKey_IsPinInputRequestedByUser, true }
                };

            CurrentBaseService.ShowForm<HomePinQMLForm>(para);
        }

        void SetShowReplacementsAutomaticmode()
        {
            // The automatic-mode node is visible only while a mode is active; its active flag is
            // false only while a manual booking is requested.
            bool isAutomaticmode = _CurrentAutomaticmodeModel is not null;

            string callToActionText = GetCallToActionText(_CurrentAutomaticmodeModel);

            SetShowReplacement("homeCallToAction_text", callToActionText);

            // Manual Booking Mode gibt den Node des automatikmode ...
            if (_IsManualBookingModeRequested)
            {
                SetShowReplacement(_QmlPropertyAutomatikModusActive, "false");
            }
            else
            {
                SetShowReplacement(_QmlPropertyAutomatikModusActive, "true");
            }

            // Sichergehen dass das property als letztes geschrieben wird, weil zB die Gesamte Statusseite geladen wird
            SetShowReplacementLast(_QmlPropertyAutomatikModusVisible, isAutomaticmode.ToString().ToLower());

            _logger.LORVENIATraceFormat("RefreshAutomaticmode. Automaticmode '{0}'. Type '{1}' Von '{2}' Bis '{3}' Aktion '{4}' ManualmodeRequested '{5}'", isAutomaticmode.ToString(), _CurrentAutomaticmodeModel?.Type.ToString(), _CurrentAutomaticmodeModel?.ZeitVon.TimeOfDay.ToString(), _CurrentAutomaticmodeModel?.ZeitBis.TimeOfDay.ToString(), _CurrentAutomaticmodeModel?.VoreinstellungAktion, _IsManualBookingModeRequested.ToString());
        }

        /// <summary>
        /// Priority order: the enabled Info setting text first, then the preset action name for a
        /// Kommen_und_Gehen mode, then the default prompt.
        /// </summary>
        private string GetCallToActionText(ZTAutomatikmodusModel? zTAutomatikmodusModel)
        {
            string? dirtyCallToAction = GetCallToActionTextFromEinstellungen();

            if (dirtyCallToAction is not null)
            {
                return dirtyCallToAction;
            }
            else if (zTAutomatikmodusModel is not null && zTAutomatikmodusModel.Type == ZEAutomatikmodusEnum.Kommen_und_Gehen)
            {
                ZTBuchungAktionModel? voreinstellungBuchungAktion = GetVoreinstellungBuchungAktion(zTAutomatikmodusModel, null);

                if (voreinstellungBuchungAktion is not null)
                {
                    // The display name is used when it is present, otherwise the name. For
                    // example, an empty AnzeigeName with Name "Dienstgang" gives "Dienstgang".
                    string anzeigeName = string.IsNullOrWhiteSpace(voreinstellungBuchungAktion.AnzeigeName) ? voreinstellungBuchungAktion.Name : voreinstellungBuchungAktion.AnzeigeName;

                    return string.Format(BLDefaultText.HomeQML_CallToAction_BitteTransponder_Voreinstellung, anzeigeName);
                }
            }

            return BLDefaultText.HomeQML_CallToAction_BitteTransponder;

        }


        private string? GetCallToActionTextFromEinstellungen()
        {
            EinstellungModel? einstellungModel = CurrentBaseService.GetZTConfigModel().Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.Info.ToString());

            if (einstellungModel is null)
            {
                return null;
            }

            if (!einstellungModel.IsEnabled)
            {
                return null;
            }

            // An empty but non-null value is still returned and replaces the prompt.
            if (einstellungModel.Wert is null)
            {
                return null;
            }

            _logger.LORVENIATraceFormat("GetCallToActionTextFromEinstellungen: '{0}'", einstellungModel.Wert);

            return einstellungModel.Wert;
        }

        protected override ZTBuchungAktionModel? GetVoreinstellungBuchungAktion(ZTAutomatikmodusModel zTAutomatikmodusModel, EreignisIdentmediumModel? ereignisTransponderModel)
        {
            if (zTAutomatikmodusModel is null)
            {
                throw new ArgumentNullException(nameof(zTAutomatikmodusModel));
            }

            ZTBuchungAktionModel? result;
            // Without an ident medium, the preset action is looked up by name among all actions,
            // ignoring case; the first match wins, and null means none was found.
            if (ereignisTransponderModel is null)
            {
                _logger.LORVENIADebug("HomeQMLForm.GetVoreinstellungBuchungAktion. '{0}' Voreinstellung.Name '{1}'", zTAutomatikmodusModel.Type.ToString(), zTAutomatikmodusModel.VoreinstellungAktion);

                result = CurrentBaseService.GetAllBuchungAktion().FirstOrDefault(b => b.Name.Equals(zTAutomatikmodusModel.VoreinstellungAktion, StringComparison.OrdinalIgnoreCase));
            }
            else
            {
                result = base.GetVoreinstellungBuchungAktion(zTAutomatikmodusModel, ereignisTransponderModel);
            }

            _logger.LORVENIADebug("HomeQMLForm.GetVoreinstellungBuchungAktion. '{0}' Aktion '{1}' Identmedium '{2}'", zTAutomatikmodusModel.Type.ToString(), result?.AnzeigeName, ereignisTransponderModel?.IdentMedium);

            return result;
        }

        void InitTimerRefreshFormAutomaticmode()
        {
            // Nach einer gewissen Zeitspanne wird der Automatikmode Status neu evaluiert und ggfs. die Home Seite geladen

            const int seconds = 1;

            InitTimer(seconds);
        }

        void InitTimerTransponderInputRequestedByUser()
        {
            // Nach einer gewissen Zeitspanne wird der Automatikmode Status neu evaluiert und ggfs. die Home Seite geladen

            const int seconds = 30;

            InitTimer(seconds);
        }

        void InitTimerManualBookingRequested()
        {

            const int seconds = 20;

            InitTimer(seconds);

            _logger.LORVENIATraceFormat("InitTimerManualBookingRequested. FormName '{0}'", FormName);

        }

        void InitManualBookingModeRequested(bool isManualmodeRequested)
        {
            _IsManualBookingModeRequested = isManualmodeRequested;
        }

        void DeinitManualBookingModeRequested()
        {
            _IsManualBookingModeRequested = false;
        }

        protected override void InitSelected(Dictionary<string, object> para = null)
        {
            base.InitSelected(para);

            // A missing key gives the default false for a bool.
            _IsTransponderInputRequestedByUser = GetParaValue<bool>(para, _DictKey_IsTransponderInputRequestedByUser);
        }

        protected override void DeinitSelected()
        {
            DeinitManualBookingModeRequested();

            base.DeinitSelected();
        }

        void SetBrightnessCommon(bool enable)
        {
            if (enable)
            {
                // Da Bildschirmauflösung geringer ist, hier wenig Energie verbrauchen
                CurrentBaseService.SetDisplayBrightnessToCommon();
            }
            else
            {
                // Da Bildschirmaufloesung hoeher ist, heller setzen, da dieser Screen fuer Nutzer optimiert
                CurrentBaseService.SetDisplayBrightnessToHome();
            }

            // The flag is recorded after the call, so it follows the last request even if the
            // service call did nothing.
            _IsBrightnessCommon = enable;
        }

        void SetPinIdentificationButton()
        {
            _CurrentIsPinIdentificationEnabled = IsEnabledPinIdentification();

            (int minPinValue, int maxPinValue) = GetPinIdentificationLength();

            // The PIN length limits are pushed to QML as strings on each show and whenever PIN
            // enablement changes.
            SetShowReplacement("inputpin_Min", minPinValue.ToString());
            SetShowReplacement("inputpin_Max", maxPinValue.ToString());
        }

    }
}
