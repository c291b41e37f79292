/*
 * Drives the booking flow shared by derived forms, from a read identmedium to a saved booking and
 * its confirmation screen. A medium event enters through StartShowNextForm. Automatic mode or a
 * key event picks a BuchungAktion directly; otherwise BookingQMLForm is opened. ShowFormOrTrySave
 * then walks the action's visible BuchungValues one form per value, and the forms pass the state
 * on in a dictionary under the _DictKey_ keys. Once the index runs past the last value, TrySave
 * checks the booking, stores it, optionally runs EnableRelais and opens a confirm form.
 * InitSelected and DeinitSelected fill and clear the per-form identity fields, and TrySave reads
 * _currentBuchungAktionen from them.
 */
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using RENBETIX.Extensions.ZW.Abstracts.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.ViewModels;
using System.ComponentModel;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    /// <summary>
    /// Abstract base; derived forms reach the flow through the protected StartShowNextForm,
    /// ShowNextForm and ShowPreviusForm methods and the shared dictionary keys.
    /// </summary>
    public abstract class BLDefaultQMLForm : QMLForm
    {
        /// <summary>
        /// Keys of the parameter dictionaries handed between forms. "TId" carries the
        /// EreignisIdentmediumModel and is also read back in InitSelected.
        /// </summary>
        protected static readonly string _DictKey_Identmedium = "TId";
        protected static readonly string _DictKey_SelectedBuchungAktion = "SelectedBuchungAktion";
        protected static readonly string _DictKey_SaveEventModel = "SaveEventModel";
        protected static readonly string _DictKey_InputBuchungValueIndex = "InputBuchungValueIndex";
        protected static readonly string _DictKey_InputBuchungValues = "InputBuchungValues";
        protected static readonly string _DictKey_InputBuchungValuesOrder = "InputBuchungValuesOrder";
        protected static readonly string _DictKey_AccountInfoMessageModel = "AccountInfoMessageModel";
        protected static readonly string _DictKey_IsManualBookingModeRequested = "IsManualBookingModeRequested";
        protected static readonly string _DictKey_IsPinInputRequestedByUser = "IsPinInputRequestedByUser";
        protected static readonly string _DictKey_IsTransponderInputRequestedByUser = "IsTransponderInputRequestedByUser";
        /// <summary>
        /// Name of the BuchungValue that configures the Relais switching. InitInputBuchungValues
        /// drops it from the input steps, and InitRelaisSchaltungBuchungValue picks it out instead.
        /// </summary>
        private static readonly string _RelaisSchaltungBuchungValueName = "System.ZT.Relais.Schaltung";
        /// <summary>
        /// Name of the BuchungValue whose DefaultValue of 1 turns off the repeated-booking warning.
        /// It is matched case-insensitively, unlike the Relais name above.
        /// </summary>
        private static readonly string _DisabledSameBookingRepeatedWarningValueName = "System.ZT.NichtWarnenBeiUnplausiblerBuchungsfolge";

        /// <summary>
        /// Per-form state that InitSelectedMitarbeiter fills and DeinitSelectedMitarbeiter clears.
        /// </summary>
        protected EreignisIdentmediumModel _currentEreignisTransponder = null;
        protected MitarbeiterIdentityModel _currentMitarbeiterIdentity = null;
        /// <summary>
        /// Null until the first init and an empty array after a deinit. When it is empty,
        /// CheckIsAllowedBuchungAktion fetches the actions again, so an empty array never blocks a
        /// booking by itself.
        /// </summary>
        protected ZTBuchungAktionModel[] _currentBuchungAktionen = null;
        protected bool _IsManualBookingModeRequested = false;

        /// <summary>
        /// OnEingabeBarcode reads this value; DeinitSelected sets it back to the default.
        /// </summary>
        protected ZEScanOptionEnum _currentScanOption = _DefaultScanOption;

        /// <summary>
        /// A property rather than a field, so the field initializer above and DeinitSelected both
        /// get the same value.
        /// </summary>
        protected static ZEScanOptionEnum _DefaultScanOption { get { return ZEScanOptionEnum.Booking; } }

        /// <summary>
        /// Static, so a single value is shared by every form instance.
        /// </summary>
        protected static bool _IsFingerprintEnrollmentActive = false;

        /// <summary>
        /// Calls the service on every access; true as soon as any active Automatikmodi are
        /// returned.
        /// </summary>
        protected bool IsEnabledAutomaticmode { get { return CurrentBaseService.GetActiveAutomatikmodi() != null; } }

        protected BLDefaultQMLForm(LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services.BusinessLayerBaseService baseService, LORVENIA.Interfaces.BusinessLayer.Interfaces.IModelConfiguration configuration, string formName)
            : base(baseService, configuration, formName)
        {
        }

        /// <summary>
        /// Whitelist of input controls that become input steps. Confirmation passes this filter,
        /// but GetQmlFormTypeForBuchungValue maps it to no form, so such a step is skipped with a
        /// warning.
        /// </summary>
        private readonly ZEBuchungValueInputControlEnum[] _SupportedVisibleInputControls = new ZEBuchungValueInputControlEnum[] {
            ZEBuchungValueInputControlEnum.Confirmation,
            ZEBuchungValueInputControlEnum.Code,
            ZEBuchungValueInputControlEnum.Text,
            ZEBuchungValueInputControlEnum.List,
            ZEBuchungValueInputControlEnum.Number,
            ZEBuchungValueInputControlEnum.EnrollFingerPrint,
        };

        /// <summary>
        /// Base init runs first. Derived state is only rebuilt when parameters are given; with no
        /// parameters the previous fields stay as they are.
        /// </summary>
        protected override void InitSelected(Dictionary<string, object>? para = null)
        {
            base.InitSelected(para);

            if (para == null || para.Count <= 0)
                return;

            // Yields null when the key is absent; InitSelectedMitarbeiter treats that as "no
            // medium" and leaves the identity null.
            EreignisIdentmediumModel? ereignisTransponderModel = GetParaValue<EreignisIdentmediumModel>(para, _DictKey_Identmedium);

            InitSelectedMitarbeiter(ereignisTransponderModel);
        }

        /// <summary>
        /// Restores the default scan option before the identity state is dropped, so the next
        /// activation starts in booking mode.
        /// </summary>
        protected override void DeinitSelected()
        {
            base.DeinitSelected();

            _currentScanOption = _DefaultScanOption;

            DeinitSelectedMitarbeiter();
        }

        /// <summary>
        /// Clears first, so an identity from an earlier medium cannot survive when the new medium
        /// is blank. The employee lookup happens only for a non-blank IdentMedium. The actions are
        /// then fetched even for a null identity.
        /// </summary>
        protected void InitSelectedMitarbeiter(EreignisIdentmediumModel? ereignisTransponderModel)
        {
            DeinitSelectedMitarbeiter();

            _currentEreignisTransponder = ereignisTransponderModel;

            if (!string.IsNullOrWhiteSpace(_currentEreignisTransponder?.IdentMedium))
            {
                _currentMitarbeiterIdentity = GetMitarbeiter(_currentEreignisTransponder.IdentMedium, _currentEreignisTransponder.EreignisTyp);
            }

            _currentBuchungAktionen = GetBuchungAktionModelsForMitarbeiter(_currentMitarbeiterIdentity);

            _logger.LORVENIATraceFormat("InitSelectedMitarbeiter Form '{0}' Identmedium '{1}' Mitarbeiter gefunden '{2}' Buchungaktionen '{3}'",
                FormName, _currentEreignisTransponder?.IdentMedium, (_currentMitarbeiterIdentity != null).ToString(), _currentBuchungAktionen.Length.ToString());
        }

        /// <summary>
        /// Resets to an empty array rather than null, so the trace log and the lookups in TrySave
        /// can read Length.
        /// </summary>
        protected void DeinitSelectedMitarbeiter()
        {
            _currentBuchungAktionen = new ZTBuchungAktionModel[] { };
            _currentEreignisTransponder = null;
            _currentMitarbeiterIdentity = null;
        }

        /// <summary>
        /// Picks the home screen by configuration: HomePinQMLForm when PIN identification is
        /// primary, otherwise HomeQMLForm.
        /// </summary>
        protected void ShowHomeForm(Dictionary<string, object>? para = null)
        {
            if (IsEnabledPinIdentificationPrimary())
            {
                CurrentBaseService.ShowForm<HomePinQMLForm>(para);
            }
            else
            {
                CurrentBaseService.ShowForm<HomeQMLForm>(para);
            }
        }

        /// <summary>
        /// Packs the view model and the medium, which may be null, into a dictionary for
        /// ConfirmErrorQMLForm and returns ShowForm's result to TrySave.
        /// </summary>
        private bool ShowConfirmForm(ConfirmErrorViewModel confirmErrorViewModel, EreignisIdentmediumModel? transponderModel)
        {
            if (confirmErrorViewModel == null)
                throw new ArgumentNullException(nameof(confirmErrorViewModel));

            Dictionary<string, object> dictionary = new Dictionary<string, object>(_DictStringComparer)
            {
                { _DictKey_ConfirmErrorViewModel, confirmErrorViewModel},
                { _DictKey_Identmedium, transponderModel}
            };

            _logger.LORVENIADebug("ShowConfirmForm Form '{0}' DisplayText '{1}'", FormName, confirmErrorViewModel.DisplayMessage);

            return CurrentBaseService.ShowForm<ConfirmErrorQMLForm>(dictionary);
        }

        /// <summary>
        /// Same as ShowConfirmForm but for ConfirmAccountInfoQMLForm. All three arguments are
        /// mandatory here, because the account info form also receives the message.
        /// </summary>
        private bool ShowConfirmAccountInfoForm(ConfirmErrorViewModel confirmErrorViewModel, EreignisIdentmediumModel? transponderModel, ZTMessageModel latestAccountInfoMessage)
        {
            if (confirmErrorViewModel == null)
                throw new ArgumentNullException(nameof(confirmErrorViewModel));

            if (transponderModel == null)
                throw new ArgumentNullException(nameof(transponderModel));

            if (latestAccountInfoMessage == null)
                throw new ArgumentNullException(nameof(latestAccountInfoMessage));

            Dictionary<string, object> dictionary = new Dictionary<string, object>(_DictStringComparer)
            {
                { _DictKey_ConfirmErrorViewModel, confirmErrorViewModel},
                { _DictKey_Identmedium, transponderModel},
                { _DictKey_AccountInfoMessageModel, latestAccountInfoMessage},
            };

            _logger.LORVENIADebug("ShowConfirmAccountInfoForm Form '{0}' DisplayText '{1}'", FormName, confirmErrorViewModel.DisplayMessage);

            return CurrentBaseService.ShowForm<ConfirmAccountInfoQMLForm>(dictionary);
        }

        /// <summary>
        /// Entry point for a medium event. In automatic mode without a manual request, a matching
        /// automatic BuchungAktion skips the BookingQMLForm and goes straight to the input steps.
        /// Otherwise the employee is looked up, unknown fingerprints and unknown media without
        /// wildcard end in an error form, and BookingQMLForm opens with just the medium.
        /// </summary>
        protected void StartShowNextForm(EreignisIdentmediumModel? ereignisTransponderModel, bool isEnabledAutomaticmode, bool isManualModeRequested = false)
        {
            if (ereignisTransponderModel == null)
                throw new ArgumentNullException(nameof(ereignisTransponderModel));

            _logger.LORVENIATraceFormat("ShowNextForm Form '{0}' Identmedium '{1}' IsManualModeRequested '{2}' IsEnabledAutomaticmode '{3}'",
                FormName, ereignisTransponderModel.IdentMedium, isManualModeRequested.ToString(), isEnabledAutomaticmode.ToString());

            ZTBuchungAktionModel? selectedBuchungAktion = null;

            // A manual request overrides automatic mode, so the user always gets the action
            // choice.
            if (isEnabledAutomaticmode && !isManualModeRequested)
            {
                selectedBuchungAktion = GetAutomaticmodusBuchungAktion(CurrentBaseService.GetActiveAutomatikmodi(), ereignisTransponderModel);
            }

            // A null result, whether from no match or from automatic mode being off, falls through
            // to the manual path below.
            if (selectedBuchungAktion != null)
            {
                ShowForm(ereignisTransponderModel, selectedBuchungAktion);
                return;
            }

            MitarbeiterIdentityModel? mitarbeiterIdentityModel = GetMitarbeiter(ereignisTransponderModel.IdentMedium, ereignisTransponderModel.EreignisTyp);

            // Checked before the wildcard test, so an unknown fingerprint is refused even when
            // wildcard booking is enabled.
            if (ereignisTransponderModel.EreignisTyp == EnumPortEreignisTyp.Fingerprint && mitarbeiterIdentityModel == null)
            {
                ShowErrorForm(BLDefaultText._ErrorMessage_FingerprintUnbekannt);
                return;
            }

            // Passes when an identity was found or when wildcard booking for unknown media is
            // allowed.
            if (!CheckIsEnabledBookingWildcard(mitarbeiterIdentityModel))
            {
                _logger.LORVENIADebug("StartShowNextForm Form '{0}' Identmedium '{1}' '{2}'. BookingWildcard disabled", FormName, ereignisTransponderModel.IdentMedium, 
                    BLDefaultText._ErrorMessage_AusweisUnbekannt);
                ShowErrorForm(BLDefaultText._ErrorMessage_AusweisUnbekannt, GetMitarbeiterAnzeigenameOrText(mitarbeiterIdentityModel, ereignisTransponderModel.IdentMedium));
                return;
            }

            Dictionary<string, object> dictionary = new Dictionary<string, object>(_DictStringComparer)
            {
                { _DictKey_Identmedium, ereignisTransponderModel },
            };

            CurrentBaseService.ShowForm<BookingQMLForm>(dictionary);
        }

        /// <summary>
        /// Overload for a key press on a booking form. A blank TastenValue ends in an error form.
        /// Otherwise the key is mapped to a BuchungAktion, and ShowForm handles a null mapping.
        /// </summary>
        protected void StartShowNextForm(EreignisIdentmediumModel? transponderModel, EreignisTasteModel ereignisTasteModel)
        {
            if (string.IsNullOrWhiteSpace(ereignisTasteModel?.TastenValue))
            {
                _logger.LORVENIAError("ShowNextForm Form '{0}' '{1}' ereignisTaste null", null, FormName, BLDefaultText.ConfirmQML_ErrorMessage_KeineTaste);
                ShowErrorForm(BLDefaultText.ConfirmQML_ErrorMessage_KeineTaste, transponderModel?.IdentMedium);
                return;
            }

            var buchungAktionModel = GetBuchungAktionModelForEreignis(ereignisTasteModel, transponderModel);

            ShowForm(transponderModel, buchungAktionModel);
        }

        /// <summary>
        /// Resumes with existing state, for example after a question form. With forceSave true,
        /// ShowFormOrTrySave saves at once. Without it, the index starts again at 0 over the given
        /// values.
        /// </summary>
        protected void StartShowNextForm(EreignisIdentmediumModel? transponderModel, ZTBuchungAktionModel buchungAktionModel, 
            ZTEventModel? saveEventModel, ZTBuchungValueModel[]? inputBuchungValues, bool forceSave)
        {
            ShowForm(transponderModel, buchungAktionModel, saveEventModel, inputBuchungValues, forceSave: forceSave);
        }

        /// <summary>
        /// Advances one step. For example, index 2 shows the value at 3, or saves when there are
        /// exactly 3 values.
        /// </summary>
        protected void ShowNextForm(EreignisIdentmediumModel? transponderModel, ZTBuchungAktionModel buchungAktionModel, 
            ZTEventModel? saveEventModel, ZTBuchungValueModel[]? inputBuchungValues, int buchungValueShowIndex, 
            ZTBuchungValueModel? initRelaisSchaltungBuchungValue = null, bool forceSave = false)
        {
            buchungValueShowIndex++;

            ShowForm(transponderModel, buchungAktionModel, saveEventModel, inputBuchungValues, buchungValueShowIndex,
                initRelaisSchaltungBuchungValue, forceSave);
        }

        /// <summary>
        /// Steps back one value; the index is decremented before ShowFormOrTrySave evaluates it.
        /// </summary>
        protected void ShowPreviusForm(EreignisIdentmediumModel? transponderModel, ZTBuchungAktionModel buchungAktionModel,
            ZTEventModel? saveEventModel, ZTBuchungValueModel[]? inputBuchungValues, int buchungValueShowIndex,
            ZTBuchungValueModel? initRelaisSchaltungBuchungValue = null, bool forceSave = false)
        {
            buchungValueShowIndex--;

            ShowForm(transponderModel, buchungAktionModel, saveEventModel, inputBuchungValues, buchungValueShowIndex,
                initRelaisSchaltungBuchungValue, forceSave);
        }

        /// <summary>
        /// Guards shared by every step. A blank medium shows an unreadable-medium error without a
        /// name, and a null action shows the key error. Only then does the real step logic run.
        /// </summary>
        private void ShowForm(EreignisIdentmediumModel? transponderModel, ZTBuchungAktionModel buchungAktionModel,
            ZTEventModel? saveEventModel = null, ZTBuchungValueModel[]? inputBuchungValues = null, int? buchungValueShowIndex = null, 
            ZTBuchungValueModel? initRelaisSchaltungBuchungValue = null, bool forceSave = false)
        {
            if (string.IsNullOrWhiteSpace(transponderModel?.IdentMedium))
            {
                _logger.LORVENIAError("ShowNextForm Form '{0}' '{1}'", null, FormName, BLDefaultText._ErrorMessage_AusweisNotReadable);
                ShowErrorForm(BLDefaultText._ErrorMessage_AusweisNotReadable);
                return;

            }

            if (buchungAktionModel == null)
            {
                _logger.LORVENIAError("ShowNextForm Form '{0}' Identmedium '{1}' Buchungaktion null", null, FormName, transponderModel.IdentMedium);
                ShowErrorForm(BLDefaultText.ConfirmQML_ErrorMessage_KeineTaste, transponderModel?.IdentMedium);
                return;
            }

            ShowFormOrTrySave(transponderModel, buchungAktionModel, saveEventModel, inputBuchungValues, buchungValueShowIndex, 
                initRelaisSchaltungBuchungValue, forceSave);
        }

        /// <summary>
        /// Core step logic. Each call looks the employee up again instead of using the fields. The
        /// Relais value, the event model and the input list are created on the first call and
        /// handed back by later steps. An index past the end saves; otherwise the form for the
        /// current value is opened.
        /// </summary>
        private void ShowFormOrTrySave(EreignisIdentmediumModel transponderModel, ZTBuchungAktionModel buchungAktionModel,
            ZTEventModel? saveEventModel = null, ZTBuchungValueModel[]? inputBuchungValues = null, int? buchungValueShowIndex = null,
            ZTBuchungValueModel? initRelaisSchaltungBuchungValue = null, bool forceSave = false)
        {
            if (transponderModel == null)
                throw new ArgumentNullException(nameof(transponderModel));

            if (buchungAktionModel == null)
                throw new ArgumentNullException(nameof(buchungAktionModel));

            MitarbeiterIdentityModel? mitarbeiterIdentityModel = GetMitarbeiter(transponderModel.IdentMedium, transponderModel.EreignisTyp);

            if (!CheckIsEnabledBookingWildcard(mitarbeiterIdentityModel))
            {
                _logger.LORVENIADebug("ShowFormOrTrySave Form '{0}' Identmedium '{1}' '{2}'. BookingWildcard disabled", 
                    FormName, transponderModel.IdentMedium, 
                    BLDefaultText._ErrorMessage_AusweisUnbekannt);
                ShowErrorForm(BLDefaultText._ErrorMessage_AusweisUnbekannt, GetMitarbeiterAnzeigenameOrText(mitarbeiterIdentityModel, transponderModel.IdentMedium));
                return;
            }

            // Resolved once per flow; later steps that pass it on skip this lookup.
            if (initRelaisSchaltungBuchungValue == null)
            {
                initRelaisSchaltungBuchungValue = InitRelaisSchaltungBuchungValue(buchungAktionModel);
            }

            // Forced saves skip both the repeat-deny check and the remaining steps. TrySave then
            // also skips the repeated-booking question.
            if (forceSave)
            {
                TrySave(saveEventModel, buchungAktionModel, transponderModel, mitarbeiterIdentityModel, inputBuchungValues, initRelaisSchaltungBuchungValue, forceSave);
                return;
            }

            // Created only on the first step with DateTimeOffset.Now; later steps reuse it, so
            // EventTime stays the time of the first step.
            if (saveEventModel == null)
                saveEventModel = CurrentBaseService.CreateZTEventModel(DateTimeOffset.Now, buchungAktionModel, transponderModel, mitarbeiterIdentityModel);


            // Runs on every non-forced step, always against the same EventTime.
            if (IsBookingRepeatDenied(saveEventModel))
            {
                _logger.LORVENIADebug("ShowFormOrTrySave IsBookingRepeatDenied Form '{0}' Identmedium '{1}' '{2}'", 
                    FormName, transponderModel.IdentMedium, BLDefaultText._ErrorMessage_BookingRepeatPrevent);
                ShowErrorForm(BLDefaultText._ErrorMessage_BookingRepeatPrevent, GetMitarbeiterAnzeigenameOrText(mitarbeiterIdentityModel, transponderModel.IdentMedium));
                return;
            }

            // Built once from the action; later steps get the same array back, so values entered
            // in earlier steps stay in it.
            if (inputBuchungValues == null)
                inputBuchungValues = InitInputBuchungValues(buchungAktionModel);

            if(buchungValueShowIndex == null)
                buchungValueShowIndex = 0;

            _logger.LORVENIADebug("ShowNextFormOrTrySave Form '{0}' Identmedium '{1}' BuchungAktion '{2}'  BuchungValues '{3}' BuchungValueShowIndex '{4}'",
                FormName, transponderModel.IdentMedium, buchungAktionModel.Name, inputBuchungValues.Length.ToString(), buchungValueShowIndex.Value.ToString());

            // Reaching past the end means every step is done. For example, with 0 visible values
            // and index 0 it saves immediately; with 3 values and index 3 it saves after the third
            // step.
            if (inputBuchungValues.Length <= buchungValueShowIndex)
            {
                forceSave = false;
                TrySave(saveEventModel, buchungAktionModel, transponderModel, mitarbeiterIdentityModel, inputBuchungValues, initRelaisSchaltungBuchungValue, forceSave);
                return;
            }

            // A negative index is logged as an error and also leads to TrySave, with forceSave
            // cleared.
            if (buchungValueShowIndex < 0)
            {
                forceSave = false;

                _logger.LORVENIAError("ShowNextFormOrTrySave Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValues '{3}' BuchungValueShowIndex '{4}' IndexOutOfRange",
                    null, FormName, transponderModel.IdentMedium, buchungAktionModel.Name, inputBuchungValues.Length.ToString(), buchungValueShowIndex.Value.ToString());

                TrySave(saveEventModel, buchungAktionModel, transponderModel, mitarbeiterIdentityModel, inputBuchungValues, initRelaisSchaltungBuchungValue, forceSave);
                return;
            }

            Type? qmlFormType = GetQmlFormTypeForBuchungValue(inputBuchungValues[buchungValueShowIndex.Value]);

            // A value without a matching form is skipped through ShowNextForm, which increments
            // the index and re-enters this method. A run of unsupported values therefore ends in
            // TrySave.
            if (qmlFormType == null)
            {
                forceSave = false;

                _logger.LORVENIAWarn("ShowNextFormOrTrySave Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' Qml-Formname not found",
                    FormName, transponderModel.IdentMedium, buchungAktionModel.Name, inputBuchungValues[buchungValueShowIndex.Value].Name);
                ShowNextForm(transponderModel, buchungAktionModel, saveEventModel, inputBuchungValues, buchungValueShowIndex.Value, 
                    initRelaisSchaltungBuchungValue, forceSave);
                return;
            }

            // The Relais value is not put in the dictionary. When a later step passes none, it is
            // looked up again from the BuchungAktion above.
            Dictionary<string, object> dictionary = new Dictionary<string, object>
            {
                { _DictKey_Identmedium,  transponderModel},
                { _DictKey_SelectedBuchungAktion, buchungAktionModel },
                { _DictKey_SaveEventModel , saveEventModel},
                { _DictKey_InputBuchungValueIndex , buchungValueShowIndex.Value},
                { _DictKey_InputBuchungValues , inputBuchungValues},
            };

            CurrentBaseService.ShowFormByType(qmlFormType, dictionary);
        }

        /// <summary>
        /// Final checks and save, in this order: the medium is readable, an event exists, an action
        /// exists, and the action is allowed for this employee. Unless forced, a repeated booking
        /// opens the question form. Then the booking is saved, Relais switching runs and a confirm
        /// form opens. It returns false on every stop and otherwise the confirm form's ShowForm
        /// result.
        /// </summary>
        private bool TrySave(ZTEventModel? saveEventModel, ZTBuchungAktionModel buchungAktionModel, EreignisIdentmediumModel transponderModel,
            MitarbeiterIdentityModel? mitarbeiterIdentityModel,
            ZTBuchungValueModel[]? inputBuchungValues,
            ZTBuchungValueModel? initRelaisSchaltungBuchungValue, bool forceSave)
        {
            if (string.IsNullOrWhiteSpace(transponderModel?.IdentMedium))
            {
                _logger.LORVENIAError("TrySave Form '{0}' '{1}'", null, FormName, BLDefaultText._ErrorMessage_AusweisNotReadable);
                ShowErrorForm(BLDefaultText._ErrorMessage_AusweisNotReadable);
                return false;
            }

            if (saveEventModel == null)
            {
                // From here on the masked medium is used for the display text, while the
                // unreadable case above had no medium to show.
                _logger.LORVENIAError("TrySave Form '{0}' Identmedium '{1}' SaveEventModel null", null, FormName, transponderModel.IdentMediumMasked);
                ShowErrorForm(BLDefaultText._ErrorMessage_SpeichernFehler, GetMitarbeiterAnzeigenameOrText(mitarbeiterIdentityModel, transponderModel.IdentMediumMasked));
                return false;
            }

            if (buchungAktionModel == null)
            {
                _logger.LORVENIAError("TrySave Form '{0}' Identmedium '{1}' Buchungaktion null", null, FormName, transponderModel.IdentMedium);
                ShowErrorForm(BLDefaultText.ConfirmQML_ErrorMessage_KeineTaste, GetMitarbeiterAnzeigenameOrText(mitarbeiterIdentityModel, transponderModel.IdentMediumMasked));
                return false;
            }

            // Compares by Name against this form's cached actions, or freshly fetched ones when
            // the cache is empty.
            if (!CheckIsAllowedBuchungAktion(buchungAktionModel, _currentBuchungAktionen, mitarbeiterIdentityModel))
            {
                _logger.LORVENIAWarn("TrySave Form '{0}' Identmedium '{1}' '{2}'. BuchungAktion nicht berechtigt", FormName, transponderModel.IdentMediumMasked,
                    BLDefaultText._ErrorMessage_UnbekannteTaste);
                ShowErrorForm(BLDefaultText._ErrorMessage_UnbekannteTaste, GetMitarbeiterAnzeigenameOrText(mitarbeiterIdentityModel, transponderModel.IdentMediumMasked));
                return false;
            }

            // The question form gets the medium, the action, the event and the values when
            // present, but no step index. Nothing is saved on this path.
            if (!forceSave && IsSameBookingRepeatedWarning(saveEventModel, buchungAktionModel))
            {
                _logger.LORVENIATraceFormat("TrySave IsSameBookingRepeatedWarning Form '{0}' Identmedium '{1}'", FormName, transponderModel?.IdentMediumMasked);

                Dictionary<string, object> dictionary = new Dictionary<string, object>(_DictStringComparer)
                {
                    { _DictKey_Identmedium, transponderModel },
                    { _DictKey_SelectedBuchungAktion, buchungAktionModel },
                    { _DictKey_SaveEventModel, saveEventModel }
                };

                if (inputBuchungValues != null)
                    dictionary.Add(_DictKey_InputBuchungValues, inputBuchungValues);

                CurrentBaseService.ShowForm<BookingDoubleQuestionQMLForm>(dictionary);
                return false;
            }

            // A null result from SaveBooking counts as failure. The Relais and the confirmation
            // only happen after a successful save.
            if (CurrentBaseService.SaveBooking(saveEventModel) == null)
            {
                _logger.LORVENIAError("TrySave Form '{0}' Identmedium '{1}' '{2}'", null, FormName, saveEventModel?.IdentmediumToken, BLDefaultText._ErrorMessage_SpeichernFehler);
                ShowErrorForm(BLDefaultText._ErrorMessage_SpeichernFehler, GetMitarbeiterAnzeigenameOrText(mitarbeiterIdentityModel, transponderModel.IdentMediumMasked));
                return false;
            }

            bool isEnabledRelaisSchaltung = false;

            // Only actions that carry the Relais BuchungValue trigger switching; the result is
            // shown in the confirmation view model.
            if (initRelaisSchaltungBuchungValue != null)
            {
                _logger.LORVENIADebug("TrySave Form '{0}' Identmedium '{1}' RelaisSchaltung ...", FormName, transponderModel.IdentMediumMasked);

                isEnabledRelaisSchaltung = ExecuteRelaisSchaltung(initRelaisSchaltungBuchungValue, saveEventModel);
            }

            ConfirmErrorViewModel confirmErrorViewModel = ConfirmErrorViewModel.Create(saveEventModel.AnzeigeName, false, saveEventModel, isEnabledRelaisSchaltung);

            ZTMessageModel? latestAccountInfoMessage = null;

            // Account info is fetched only when configuration enables it. If no message is found,
            // the plain confirm form is used below.
            if (IsEnabledBookingDisplayAccountInfoOnConfirm())
            {
                _logger.LORVENIADebug("TrySave Form '{0}' Identmedium '{1}' IsEnabledShowAccountInfoOnConfirm ...", FormName, transponderModel.IdentMediumMasked);

                latestAccountInfoMessage = GetLatestMitarbeiterMessageAccountTime(transponderModel.IdentMedium, mitarbeiterIdentityModel);
            }

            if(latestAccountInfoMessage != null)
            {
                return ShowConfirmAccountInfoForm(confirmErrorViewModel, transponderModel, latestAccountInfoMessage);
            }

            return ShowConfirmForm(confirmErrorViewModel, transponderModel);
        }

        /// <summary>
        /// Selects the BuchungValues that become input steps: those with an InputControl on the
        /// whitelist, except the Relais value, ordered by Sortierung. For example, List at 20, Text
        /// at 10 and one without InputControl give [Text, List]. The result is never null.
        /// </summary>
        private ZTBuchungValueModel[]? InitInputBuchungValues(ZTBuchungAktionModel buchungAktionModel)
        {
            if (buchungAktionModel.BuchungValues == null || buchungAktionModel.BuchungValues.Count <= 0)
            {
                _logger.LORVENIADebug("GetBuchungValues Form '{0}' BuchungAktion '{1}' BuchungValues null or empty", FormName, buchungAktionModel.Name);
                return new ZTBuchungValueModel[] { };
            }

            ZTBuchungValueModel[]? buchungValuesCollection = buchungAktionModel.BuchungValues
                .Where(v => v.InputControl != null)
                .Where(v => _SupportedVisibleInputControls.Any(n => (v.InputControl != null) && n == v.InputControl))
                .Where(v => !v.Name.Equals(_RelaisSchaltungBuchungValueName))
                .OrderBy(v => v.Sortierung)
                .ToArray();

            _logger.LORVENIADebug("GetBuchungValues Form '{0}' BuchungAktion '{1}' BuchungValues overall '{2}' visible/supported '{3}'",
                FormName, buchungAktionModel.Name, buchungAktionModel.BuchungValues.Count.ToString(), buchungValuesCollection?.Length.ToString());

            if (buchungValuesCollection == null || buchungValuesCollection.Length == 0)
                return new ZTBuchungValueModel[] { };

            return buchungValuesCollection;
        }

        /// <summary>
        /// Returns the first BuchungValue named like the Relais setting, or null when the action
        /// has none.
        /// </summary>
        private ZTBuchungValueModel? InitRelaisSchaltungBuchungValue(ZTBuchungAktionModel buchungAktionModel)
        {
            if (buchungAktionModel.BuchungValues == null || buchungAktionModel.BuchungValues.Count <= 0)
            {
                _logger.LORVENIADebug("InitRelaisSchaltungBuchungValue Form '{0}' BuchungAktion '{1}' BuchungValues null or empty", FormName, buchungAktionModel.Name);
                return null;
            }

            // Exact, case-sensitive name match.
            ZTBuchungValueModel? buchungValueRelaisSchaltung = buchungAktionModel.BuchungValues.Where(v => v.Name.Equals(_RelaisSchaltungBuchungValueName)).FirstOrDefault();

            if (buchungValueRelaisSchaltung == null)
            {
                _logger.LORVENIADebug("InitRelaisSchaltungBuchungValue Form '{0}' BuchungAktion '{1}' '{2}' not found", FormName, buchungAktionModel.Name, _RelaisSchaltungBuchungValueName);
                return null;
            }

            _logger.LORVENIADebug("InitRelaisSchaltungBuchungValue Form '{0}' BuchungAktion '{1}' BuchungValue Name '{2}'", FormName, buchungAktionModel.Name, buchungValueRelaisSchaltung?.Name);
            return buchungValueRelaisSchaltung;
        }

        /// <summary>
        /// Maps a value's input control to the form that edits it. Text and Code share
        /// InputTextQMLForm. A null value, Use set to Ignore, no InputControl or an unmapped
        /// control such as Confirmation yield null, which makes the caller skip the step.
        /// </summary>
        private Type? GetQmlFormTypeForBuchungValue(ZTBuchungValueModel buchungValueModel)
        {
            if (buchungValueModel == null)
                return null;

            if (buchungValueModel.Use == ZEBuchungValueUseEnum.Ignore)
            {
                _logger.LORVENIADebug("GetQmlFormTypeForBuchungValue Form '{0}' BuchungValue '{1}' Use '{2}'",
                    FormName, buchungValueModel.Name, buchungValueModel.Use.ToString());
                return null;
            }

            if (buchungValueModel.InputControl != null)
            {
                if (buchungValueModel.InputControl == ZEBuchungValueInputControlEnum.List)
                {
                    return typeof(SelectListQMLForm);
                }
                else if (buchungValueModel.InputControl == ZEBuchungValueInputControlEnum.Text)
                {
                    return typeof(InputTextQMLForm);
                }
                else if (buchungValueModel.InputControl == ZEBuchungValueInputControlEnum.Code)
                {
                    return typeof(InputTextQMLForm);
                }
                else if (buchungValueModel.InputControl == ZEBuchungValueInputControlEnum.Number)
                {
                    return typeof(InputNumberQMLForm);
                }
                else if(buchungValueModel.InputControl == ZEBuchungValueInputControlEnum.EnrollFingerPrint)
                {
                    return typeof(EnrollFingerprintQMLForm);
                }
            }

            _logger.LORVENIAWarn("GetQmlFormTypeForBuchungValue Form '{0}' BuchungValue '{1}' not supported", FormName, buchungValueModel.Name);
            return null;
        }

        /// <summary>
        /// Decides whether to ask before saving the same booking type twice. It applies only when
        /// the warning is enabled, the type is neither Time nor TuerFreigabeBeginn, and the
        /// action's BuchungValue does not disable it. The last event must have the same type and
        /// lie less than 720 minutes (12 hours) before this one.
        /// </summary>
        private bool IsSameBookingRepeatedWarning(ZTEventModel? saveEventModel, ZTBuchungAktionModel buchungAktionModel)
        {
            if (!IsEnabledSameBookingRepeatedWarning())
                return false;

            if (saveEventModel == null)
                return false;

            if (saveEventModel.BuchungType == BuchungsTypeEnum.Time)
                return false;

            if (saveEventModel.BuchungType == BuchungsTypeEnum.TuerFreigabeBeginn)
                return false;

            if (IsDisabledSameBookingRepeatedWarningByBuchungvalue(buchungAktionModel))
                return false;

            ZTLastEventModel? lastEventModel = GetLastEvent(saveEventModel);

            if (lastEventModel == null)
                return false;

            if (lastEventModel.BuchungTyp == saveEventModel.BuchungType)
            {
                // For example, with EventTime 15:00 the bound is 03:00. A last event at 08:00 is
                // later, so it warns; one at 02:00 does not warn, and one at exactly 03:00 does
                // not warn either.
                if (lastEventModel.Zeitstempel.CompareTo(saveEventModel.EventTime.AddMinutes(-720)) > 0)
                {
                    _logger.LORVENIADebug("IsSameBookingRepeatedWarning Form '{0}' doppeltes {1}. LastEvent-IdentityToken '{2}'", FormName, saveEventModel.BuchungType.ToString(), lastEventModel.IdentityToken);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Blocks any booking whose last event, of any type, lies within the configured deny
        /// window.
        /// </summary>
        private bool IsBookingRepeatDenied(ZTEventModel? saveEventModel)
        {
            if (saveEventModel == null)
                return false;

            ZTLastEventModel? lastEventModel = GetLastEvent(saveEventModel);

            if (lastEventModel == null)
                return false;

            int bookingDenySeconds = GetBookingRepeatDenySeconds();

            // For example, 60 deny seconds and EventTime 10:00:30 give 09:59:30. A last event at
            // 09:59:45 is denied, and one at exactly 09:59:30 is too, because the comparison
            // includes equality. With 0 seconds, only a last event at or after EventTime is
            // denied.
            DateTimeOffset prevTime = saveEventModel.EventTime.AddSeconds(-1 * bookingDenySeconds);

            if (lastEventModel.Zeitstempel.CompareTo(prevTime) >= 0)
            {
                _logger.LORVENIADebug("IsBookingRepeatDenied Form '{0}' Buchungswiederholsperre '{1}' sec. LastEvent-IdenitityToken '{2}'", FormName, bookingDenySeconds.ToString(), lastEventModel.IdentityToken);
                return true;
            }

            return false;
        }

        /// <summary>
        /// A known identity always passes; an unknown one passes only when wildcard booking is
        /// enabled.
        /// </summary>
        private bool CheckIsEnabledBookingWildcard(MitarbeiterIdentityModel? mitarbeiterIdentityModel)
        {
            if (mitarbeiterIdentityModel != null)
                return true;

            if (IsEnabledBookingWildcard())
                return true;

            return false;
        }

        /// <summary>
        /// Checks by Name whether the chosen action is among those offered. When the given list is
        /// null or empty, it is fetched for the identity, which may be null.
        /// </summary>
        private bool CheckIsAllowedBuchungAktion(ZTBuchungAktionModel buchungAktionModel, ZTBuchungAktionModel[]? buchungAktionModels, MitarbeiterIdentityModel? mitarbeiterIdentityModel)
        {
            if (buchungAktionModel == null)
                throw new ArgumentNullException(nameof(buchungAktionModel));

            if (buchungAktionModels == null || buchungAktionModels.Length == 0)
                buchungAktionModels = GetBuchungAktionModelsForMitarbeiter(mitarbeiterIdentityModel);

            _logger.LORVENIADebug("CheckIsAllowedBuchungAktion BuchungAktion '{0}' Anzahl Buchungaktionen '{1}'",
                buchungAktionModel.Name, buchungAktionModels?.Length.ToString());

            if (!buchungAktionModels.Any(b => b.Name == buchungAktionModel.Name))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Display text for error forms: the employee's Anzeigename when not blank, else the given
        /// text, else an empty string.
        /// </summary>
        protected string GetMitarbeiterAnzeigenameOrText(MitarbeiterIdentityModel? mitarbeiterIdentity, string? text = null)
        {
            if (!string.IsNullOrWhiteSpace(mitarbeiterIdentity?.Mitarbeiter?.Anzeigename))
            {
                return mitarbeiterIdentity?.Mitarbeiter?.Anzeigename;
            }

            if(!string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            return string.Empty;
        }

        /// <summary>
        /// Calls EnableRelais with the parsed seconds and PortAktionTypesEnum.TuerFreigabe. Only on
        /// success is the TuerFreigabeBeginn event recorded. Any exception is logged as fatal and
        /// reported as false, so a Relais failure never stops the confirmation.
        /// </summary>
        private bool ExecuteRelaisSchaltung(ZTBuchungValueModel zTBuchungValueModelRelais, ZTEventModel? saveEvent)
        {
            if (zTBuchungValueModelRelais == null)
                throw new ArgumentNullException(nameof(zTBuchungValueModelRelais));

            try
            {
                _logger.LORVENIADebug("ExecuteRelaisSchaltung Form '{0}' ...", FormName);

                int relaisTime = ParseRelaisSchaltung(zTBuchungValueModelRelais);

                _logger.LORVENIADebug("ExecuteRelaisSchaltung Form '{0}' '{1}' sec Identmedium '{2}' ...", FormName, relaisTime.ToString(), saveEvent?.IdentmediumToken);

                bool result = CurrentBaseService.EnableRelais(relaisTime, PortAktionTypesEnum.TuerFreigabe);

                _logger.LORVENIADebug("ExecuteRelaisSchaltung Form '{0}' Result '{1}'", FormName, result.ToString());

                if (result)
                {
                    CurrentBaseService.AddEventTuerFreigabeBeginn(saveEvent);
                }

                return result;
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("ExecuteRelaisSchaltung", e);
            }

            return false;
        }

        /// <summary>
        /// Reads the switching time from the value's DefaultValue as key-value text.
        /// "SchaltdauerInSec=10" gives 10. A blank value, a missing key, a value of 0 or less or a
        /// parse failure gives the default of 5.
        /// </summary>
        private int ParseRelaisSchaltung(ZTBuchungValueModel zTBuchungValueModelRelais)
        {
            if (zTBuchungValueModelRelais == null)
                throw new ArgumentNullException(nameof(zTBuchungValueModelRelais));

            int retVal = 5; // Default für RelaisZeit in sek
            string keyname = @"SchaltdauerInSec";

            try
            {
                if (string.IsNullOrWhiteSpace(zTBuchungValueModelRelais.DefaultValue))
                {
                    _logger.LORVENIADebug("ParseRelaisSchaltung Form '{0}' DefaultValue null or empty. use Default '{1}'", FormName, retVal.ToString());
                    return retVal;
                }

                int? result = ParseKeyValueSettings<int?>(zTBuchungValueModelRelais.DefaultValue, keyname);

                if (result == null || result.Value <= 0)
                {
                    _logger.LORVENIADebug("ParseRelaisSchaltung Form '{0}' Value missing or invalid. use Default '{1}'", FormName, retVal.ToString());
                    return retVal;
                }

                _logger.LORVENIADebug("ParseRelaisSchaltung Form '{0}' value '{1}' sec", FormName, result.Value.ToString());
                return result.Value;
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("ParseRelaisSchaltung Form '" + FormName + "'", e);
            }

            return retVal;
        }

        /// <summary>
        /// Splits the input on ';' and takes the first entry that starts with the key, ignoring
        /// case. The text after the first '=' is converted with the TypeConverter for T. For
        /// example, "A=1;SchaltdauerInSec=8" with key SchaltdauerInSec yields "8" and then 8. Every
        /// failure logs and returns default(T), which is null for int?.
        /// </summary>
        private T? ParseKeyValueSettings<T>(string inputString, string keyname)
        {
            if (inputString == null) throw new ArgumentNullException(nameof(inputString));
            if (keyname == null) throw new ArgumentNullException(nameof(keyname));

            try
            {
                string[] values = inputString.Split(";", StringSplitOptions.None);

                if (values == null || values.Length == 0)
                {
                    _logger.LORVENIADebug("ParseKeyValueSettings Form '{0}' InputString '{1}' no entries", FormName, inputString);
                    return default;
                }

                _logger.LORVENIADebug("ParseKeyValueSettings Form '{0}' InputString '{1}' KeyName '{2}' ...", FormName, inputString, keyname);

                // A prefix match, so the key must stand at the very start of the entry.
                string? settingString = values.FirstOrDefault(s => s.StartsWith(keyname, StringComparison.OrdinalIgnoreCase));

                if (string.IsNullOrWhiteSpace(settingString))
                {
                    _logger.LORVENIAWarn("ParseKeyValueSettings Form '{0}' InputString '{1}' KeyName '{2}' not found", FormName, inputString, keyname);
                    return default;
                }

                // Only the first '=' splits the entry; everything after it, including more '='
                // signs, forms the value.
                int indexSeperator = settingString.IndexOf(@"=");

                if (indexSeperator < 0)
                {
                    _logger.LORVENIAWarn("ParseKeyValueSettings Form '{0}' InputString '{1}' KeyName '{2}' no value found", FormName, inputString, keyname);
                    return default;
                }

                TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(T));

                if (typeConverter == null)
                {
                    _logger.LORVENIAWarn("ParseKeyValueSettings Form '{0}' InputString '{1}' KeyName '{2}' can't convert.", FormName, inputString, keyname);
                    return default;
                }

                indexSeperator++;

                if (settingString.Length < indexSeperator)
                {
                    _logger.LORVENIAWarn("ParseKeyValueSettings Form '{0}' InputString '{1}' KeyName '{2}' indexOutOfRange", FormName, inputString, keyname);
                    return default;
                }

                var valueString = settingString.Substring(indexSeperator);

                if (string.IsNullOrWhiteSpace(valueString))
                {
                    _logger.LORVENIAWarn("ParseKeyValueSettings Form '{0}' KeyName '{1}' valueString empty", FormName, keyname);
                    return default;
                }

                // A conversion failure throws, lands in one of the catch blocks below and ends in
                // default.
                var convertFromString = (T)typeConverter.ConvertFromString(valueString);

                _logger.LORVENIADebug("ParseKeyValueSettings Form '{0}' valueString '{1}' KeyName '{2}' ConvertedValue '{3}'", 
                    FormName, valueString, keyname, convertFromString?.ToString());

                return convertFromString;
            }
            catch (NotSupportedException e)
            {
                _logger.LORVENIAError("ParseKeyValueSettings Form '{0}' KeyName '{1}' InputString '{2}'", e, FormName, keyname, inputString);
            }
            catch (Exception e)
            {
                _logger.LORVENIAError("ParseKeyValueSettings Form '{0}'", e, FormName);
            }

            return default;
        }


        #region EventImplementation

        /// <summary>
        /// Barcode input: the base handler runs first. When scanning is set to None, EnableBeep is
        /// called with 3 instead of 1 and the method stops; otherwise a single EnableBeep call
        /// acknowledges the scan.
        /// </summary>
        protected override void OnEingabeBarcode(EreignisModel ereignisModel)
        {
            base.OnEingabeBarcode(ereignisModel);

            if (_currentScanOption == ZEScanOptionEnum.None)
            {
                CurrentBaseService.EnableBeep(3, PortAktionTypesEnum.Beep);
                _logger.LORVENIADebug("OnEingabeBarcode Form '{0}' Barcode-scannen nicht erlaubt.", FormName);
                return;
            }

            CurrentBaseService.EnableBeep(1, PortAktionTypesEnum.Beep);
        }

        #endregion

        /// <summary>
        /// Touch screens get the localized resource texts for the buttons; other devices get the
        /// fixed labels "OK" and "C".
        /// </summary>
        protected (string okButtonDisplayText, string homeButtonDisplayText) GetFktButtonDisplayValues()
        {
            string okButtonDisplayText;
            string homeButtonDisplayText;

            if (CurrentBaseService.IsTouchScreen)
            {
                okButtonDisplayText = ZTResourceModelText.QMLForm_ControlOk_DisplayText;
                homeButtonDisplayText = ZTResourceModelText.QMLForm_ControlHome_DisplayText;
            }
            else
            {
                okButtonDisplayText = "OK";
                homeButtonDisplayText = "C";
            }

            return ValueTuple.Create(okButtonDisplayText, homeButtonDisplayText);
        }

        /// <summary>
        /// Returns the newest AccountTime message of the employee behind the identity, because the
        /// helper sorts by Sended descending by default. It returns null for a blank medium, a
        /// missing Mitarbeiter or no messages.
        /// </summary>
        protected ZTMessageModel? GetLatestMitarbeiterMessageAccountTime(string identmedium, MitarbeiterIdentityModel mitarbeiterIdentityModel)
        {
            if (string.IsNullOrWhiteSpace(identmedium))
            {
                return null;
            }

            if(mitarbeiterIdentityModel?.Mitarbeiter == null)
            {
                _logger.LORVENIADebug("GetLatestMitarbeiterMessageAccountTime Form '{0}' Identmedium '{1}' Mitarbeiter null or empty.", FormName, identmedium);
                return null;
            }

            Guid mitarbeiterId = mitarbeiterIdentityModel.Mitarbeiter.Id;

            ZTMessageModel[] accountInfoMessages = GetAllMitarbeiterMessageAccountTime(mitarbeiterId);

            if (accountInfoMessages == null || accountInfoMessages.Length == 0)
            {
                _logger.LORVENIADebug("GetLatestMitarbeiterMessageAccountTime Form '{0}' Identmedium '{1}' MitarbeiterId '{2}' Keine AccountInfo-Messages gefunden.", FormName, identmedium, mitarbeiterId.ToString());
                return null;
            }

            ZTMessageModel retVal = accountInfoMessages.FirstOrDefault();

            _logger.LORVENIADebug("GetLatestMitarbeiterMessageAccountTime Form '{0}' Identmedium '{1}' MitarbeiterId '{2}' AccountInfo-Message gefunden. Sended '{3}'",
                FormName, identmedium, mitarbeiterId.ToString(), retVal.Sended.ToString());

            return retVal;
        }

        /// <summary>
        /// Fetches all messages of the employee and keeps those whose Type string equals the name
        /// of ZEMessageTypeEnum.AccountTime. They are sorted by Sended, newest first unless
        /// OrderByDescSended is false. It returns an empty array when none exist.
        /// </summary>
        protected ZTMessageModel[] GetAllMitarbeiterMessageAccountTime(Guid mitarbeiterId, bool OrderByDescSended = true)
        {
            ZTMessageModel[] accountInfoMessages = GetAllMessageMitarbeiter(mitarbeiterId);

            if(accountInfoMessages == null || accountInfoMessages.Length == 0)
            {
                _logger.LORVENIADebug("GetAllMitarbeiterMessageAccountTime Form '{0}' mitarbeiterId '{1}' Keine Messages gefunden.", FormName, mitarbeiterId.ToString());
                return new ZTMessageModel[] { };
            }

            var filtertType = ZEMessageTypeEnum.AccountTime.ToString();

            IEnumerable<ZTMessageModel> filter = accountInfoMessages.Where(m => m.Type == filtertType);

            if (OrderByDescSended) 
            {
                filter = filter.OrderByDescending(m => m.Sended);
            }
            else
            {
                filter = filter.OrderBy(m => m.Sended);
            }

            ZTMessageModel[]? retVal =  filter.ToArray();

            _logger.LORVENIADebug("GetAllMitarbeiterMessageAccountTime Form '{0}' mitarbeiterId '{1}' '{2}' AccountInfo-Messages gefunden.", 
                FormName, mitarbeiterId.ToString(), retVal?.Length.ToString());

            return retVal;
        }

        /// <summary>
        /// Looks for the disabling BuchungValue by name, ignoring case. When the value is absent or
        /// the action is null, the warning stays active.
        /// </summary>
        private bool IsDisabledSameBookingRepeatedWarningByBuchungvalue(ZTBuchungAktionModel buchungAktionModel)
        {
            if(buchungAktionModel == null)
                return false;

            ZTBuchungValueModel? buchungValueDisableSameBookingRepeatedWarning = buchungAktionModel.BuchungValues?.FirstOrDefault(v =>
                v.Name.Equals(_DisabledSameBookingRepeatedWarningValueName, StringComparison.OrdinalIgnoreCase));

            if(buchungValueDisableSameBookingRepeatedWarning == null)
            {
                _logger.LORVENIADebug("IsDisabledSameBookingRepeatedWarningByEingabeschritt Form '{0}' '{1}' not found", FormName, _DisabledSameBookingRepeatedWarningValueName);
                return false;
            }

            bool isDisable = ParseDisabledSameBookingRepeatedWarning(buchungValueDisableSameBookingRepeatedWarning);

            _logger.LORVENIADebug("IsDisabledSameBookingRepeatedWarningByEingabeschritt Form '{0}' IsDisabled='{1}'", FormName, isDisable.ToString());

            return isDisable;
        }

        /// <summary>
        /// Only a DefaultValue that parses to exactly 1 disables the warning. For example, "1"
        /// gives true; "0", "2" or a blank value give false; "yes" logs a parse error and gives
        /// false.
        /// </summary>
        private bool ParseDisabledSameBookingRepeatedWarning(ZTBuchungValueModel zTBuchungValueModel)
        {
            if (zTBuchungValueModel == null)
                throw new ArgumentNullException(nameof(zTBuchungValueModel));

            try
            {
                if (string.IsNullOrWhiteSpace(zTBuchungValueModel.DefaultValue))
                {
                    _logger.LORVENIADebug("ParseDisabledSameBookingRepeatedWarning Form '{0}' DefaultValue null or empty.", FormName);
                    return false;
                }

                int value;
                if (!int.TryParse(zTBuchungValueModel.DefaultValue, out value))
                {
                    _logger.LORVENIAError("Error ParseDisabledSameBookingRepeatedWarning Form '{0}' can't parse Value '{1}'", null, FormName, zTBuchungValueModel.DefaultValue);
                    return false;
                }

                return (value == 1);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("ParseDisabledSameBookingRepeatedWarning Form '" + FormName + "'", e);
            }

            return false;
        }
    }
}
