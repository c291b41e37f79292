/*
 * Shows the device-state page of the system-info screens as a seven-row name/value list built from
 * the terminal state, the corporate-identity logo source and the UI style colour source. Green
 * keys A, B and C switch to the home, configuration and transponder pages. Holding green key D
 * runs a manual sync, first of bookings and then of the employee profile, while a busy indicator
 * shows and the timer is stopped. Afterwards the rows are rebuilt, the form is refreshed and the
 * timer restarts. OnShow and the sync path both fill the rows through UpdateReplacements.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class SysinfoStateQMLForm : SysinfoQMLForm
    {
        private static readonly string _formName = "sysinfoState";

        public SysinfoStateQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration)
            : base(baseService, configuration, _formName)
        { }

        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            // The base handler runs before the switch, and keys not matched below are left to it
            // alone.
            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.Taste_GruenA:
                    this.ShowHomeForm();
                    break;

                case EreignisTasteTypesEnum.Taste_GruenB:
                    this.CurrentBaseService.ShowForm<SysinfoConfigurationQMLForm>();
                    break;

                case EreignisTasteTypesEnum.Taste_GruenC:
                    this.CurrentBaseService.ShowForm<SysinfoTransponderQMLForm>();
                    break;
            }
        }

        protected override void OnKeyRepeated(EreignisTasteModel ereignisTasteModel)
        {
            base.OnKeyRepeated(ereignisTasteModel);

            // Only a repeated (held) green D starts the sync, because OnKeyPressed has no case for
            // D.
            if (ereignisTasteModel.TastenTyp == EreignisTasteTypesEnum.Taste_GruenD)
            {
                // Starts as ERROR so that if SyncZEProfil throws, the finally block treats the
                // employee sync as failed and row 4 keeps the stored timestamp.
                var syncResult = EnumWorkerServiceResult.ERROR;
                try
                {
                    this.ShowIsBusy(isBusy: true);
                    // The timer stays stopped for the whole sync and is restarted only as the last
                    // step of the finally block, so it cannot fire while the sync runs.
                    this.DeinitTimer();

                    // Sync Buchungen
                    try
                    {
                        // Each sync has its own try, so a failed booking sync still lets the
                        // employee-profile sync run, and each failure logs and shows its own error
                        // form.
                        this.CurrentBaseService.SyncBuchungen();
                        _logger.LORVENIADebug("OnKeyRepeated Form '{0}' SyncBuchungen", FormName);
                    }
                    catch (Exception e)
                    {
                        _logger.LORVENIAFatal(message: "OnKeyRepeated Form '{0}' SyncBuchungen", exception: e, FormName);
                        this.ShowErrorForm(BLDefaultText._ErrorMessage_ErrorSyncBuchungen);
                    }

                    try
                    {
                        syncResult = this.CurrentBaseService.SyncZEProfil();
                        _logger.LORVENIADebug("OnKeyRepeated Form '{0}' SyncZEProfil Result = '{1}'", FormName, syncResult.ToString());
                    }
                    catch (Exception e)
                    {
                        _logger.LORVENIAFatal("OnKeyRepeated Form '{0}' SyncZEProfil", e, FormName);
                        this.ShowErrorForm(BLDefaultText._ErrorMessage_ErrorSyncMitarbeiter);
                    }
                }
                finally
                {
                    this.ShowIsBusy(false);
                    // The rows are rebuilt after syncing, so counts such as unsent bookings
                    // reflect what the sync changed.
                    this.UpdateReplacements();

                    // Runs after UpdateReplacements on purpose: on OK, the timestamp just written
                    // to row 4 is replaced by the in-progress text. Any other result, including
                    // the initial ERROR, leaves the timestamp.
                    if (syncResult == EnumWorkerServiceResult.OK)
                    {
                        // Wenn die Mitarbeitersynchronisation erfolgreich war, wird der Datensatz nicht zurückgesetzt
                        // und der LastSyncMitarbeiter wird mit " ... wird syncronisiert ..." überschrieben
                        SetListElementReplacement(4, BLDefaultText.SysinfoState_ListEntry_Name_LastSyncMitarbeiter, BLDefaultText.SysinfoState_ListEntry_Value_InProgress);
                    }

                    // Refreshes only after every replacement, including the row 4 override, has
                    // been set.
                    this.CurrentBaseService.RefreshForm();

                    this.InitTimer();
                }
            }
        }

        /// <summary>
        /// Being async void, everything before the await runs synchronously, and the caller neither
        /// waits for the audio nor can catch exceptions from it.
        /// </summary>
        protected override async void OnShow(Dictionary<string, object>? para = null)
        {
            base.OnShow(para);

            // Hides the shared status clock and puts the page title into the left status text.
            this.SetShowReplacement($"{_QmlIdSharedStatusClock}_visible", "false");
            this.SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", BLDefaultText.SysinfoState_Text_DeviceState);

            this.SetShowReplacement(QmlId + "_cellCountName", "3");
            this.SetShowReplacement(QmlId + "_cellCountValue", "4");

            // Fills the rows before the timer starts and before the audio plays.
            this.UpdateReplacements();

            this.InitTimer();
            await this.PlayAudioAsync(BLDefaultText.SysinfoState_Text_DeviceState).ConfigureAwait(continueOnCapturedContext: false);
        }


        /// <summary>
        /// Reads all three sources fresh on each call. When a source, or a date within it, is null,
        /// the ?. chain passes null as that row's value. Row indexes 0 to 6 are fixed, and the sync
        /// path relies on row 4 being the employee-sync timestamp.
        /// </summary>
        private void UpdateReplacements()
        {
            var terminalState = CurrentBaseService.GetTerminalState();
            var logoResponse = this.CurrentBaseService.GetCorporateIdentityLogo();
            var uiSParameters = this.CurrentBaseService.GetUIStyleParameters();

            SetListElementReplacement(0, BLDefaultText.SysinfoState_ListEntry_Name_Mitarbeiter, terminalState?.AnzahlMitarbeiter.ToString());
            SetListElementReplacement(1, BLDefaultText.SysinfoState_ListEntry_Name_EventsNotSended, terminalState?.AnzahlBuchungenNichtGesendet.ToString());
            // Dates are formatted with the shared display format, and a missing date yields a null
            // value.
            SetListElementReplacement(2, BLDefaultText.SysinfoState_ListEntry_Name_LastSendDataHub, terminalState?.LetztesSendenDataHub?.ToString(BLDefaultText._DateTimeFormat_Display));
            SetListElementReplacement(3, BLDefaultText.SysinfoState_ListEntry_Name_LastSaved, terminalState?.LetzteBuchung?.ToString(BLDefaultText._DateTimeFormat_Display));
            SetListElementReplacement(4, BLDefaultText.SysinfoState_ListEntry_Name_LastSyncMitarbeiter, terminalState?.LetztesSyncMitarbeiter!.ToString(BLDefaultText._DateTimeFormat_Display));
            SetListElementReplacement(5, BLDefaultText.SysinfoState_ListEntry_Name_LogoCISource, logoResponse?.FileSourceDescription);
            SetListElementReplacement(6, BLDefaultText.SysinfoState_ListEntry_Name_ColorCDSource, uiSParameters?.ColorSourceDescription);
        }
    }
}
