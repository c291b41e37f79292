/*
 * Shows the transponder page of the system-info screens: it prompts for an identification medium,
 * then lists its ID, its CSN in hex and whether it belongs to an employee. OnShow clears all seven
 * rows and puts the prompt in row 0. OnIdentmediumPresent later overwrites rows 0 to 2 and
 * refreshes the form. Green keys A, B and C switch to the home, state and identity pages.
 * WriteDordalix is overridden to return true.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class SysinfoTransponderQMLForm : SysinfoQMLForm
    {
        private static readonly string _formName = "sysinfoTransponder";

        public SysinfoTransponderQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration)
           : base(baseService, configuration, _formName)
        { }

        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.Taste_GruenA:
                    this.ShowHomeForm();
                    break;

                case EreignisTasteTypesEnum.Taste_GruenB:
                    this.CurrentBaseService.ShowForm<SysinfoStateQMLForm>();
                    break;

                case EreignisTasteTypesEnum.Taste_GruenC:
                    this.CurrentBaseService.ShowForm<SysinfoIdentityQMLForm>();
                    break;
            }
        }

        protected override async void OnShow(Dictionary<string, object>? para = null)
        {
            base.OnShow(para);

            // Busy indicator on, timer off and audio stopped before the rows are reset.
            this.ShowIsBusy(isBusy: true);
            this.DeinitTimer();
            this.StopAudio();

            // Clears rows 0 to 6 so that values from an earlier medium or page do not remain
            // visible.
            for (int i = 0; i < 7; i++)
            {
                SetListElementReplacement(i, string.Empty, string.Empty);
            }

            this.SetShowReplacement($"{_QmlIdSharedStatusClock}_visible", "false");
            this.SetShowReplacement($"{_QmlIdSharedTxtStatusMsgLeft}_text", BLDefaultText.SysinfoTransponder_Text_Transponder);

            this.SetShowReplacement(QmlId + "_cellCountName", "3");
            this.SetShowReplacement(QmlId + "_cellCountValue", "4");

            // Row 0 gets only a value with an empty name, the prompt text, which the first
            // presented medium overwrites.
            SetListElementReplacement(0, string.Empty, BLDefaultText.SysinfoTransponder_ListEntry_Value_TransponderVorhalten);

            this.InitTimer();
            await this.PlayAudioAsync(BLDefaultText.SysinfoTransponder_Text_Transponder).ConfigureAwait(continueOnCapturedContext: false);
        }

        protected override void OnIdentmediumPresent(EreignisIdentmediumModel ereignisTransponderModel)
        {
            // The timer is stopped before the base handler runs and is restarted in finally after
            // RefreshForm, whether or not the lookup throws.
            this.DeinitTimer();
            base.OnIdentmediumPresent(ereignisTransponderModel);

            try
            {
                // A null or whitespace ID or CSN is shown as an empty string.
                string identMediumId = string.IsNullOrWhiteSpace(ereignisTransponderModel.IdentMedium) ? string.Empty : ereignisTransponderModel.IdentMedium;
                string identMediumCsn = string.IsNullOrWhiteSpace(ereignisTransponderModel.CsnHex) ? string.Empty : ereignisTransponderModel.CsnHex;

                SetListElementReplacement(0, BLDefaultText.SysinfoTransponder_ListEntry_Name_IdentmediumId, identMediumId);
                SetListElementReplacement(1, BLDefaultText.SysinfoTransponder_ListEntry_Name_IdentmediumCsn, identMediumCsn);

                // A lookup failure is only logged, so rows 0 and 1 stay filled and row 2 keeps its
                // earlier content: empty after OnShow, or the result for a previous medium.
                try
                {
                    // The raw IdentMedium is passed, not the blank-normalised value shown in row
                    // 0.
                    var employeeId = GetMitarbeiter(ereignisTransponderModel.IdentMedium, ereignisTransponderModel.EreignisTyp);

                    // No match gives the "nein" text. A match gives the "ja" text, followed by "
                    // (name)" when VornameNachname is not blank.
                    string mitarbeiter = employeeId == null
                        ? BLDefaultText.SysinfoTransponder_ListEntry_Value_Mitarbeiter_nein
                        : (BLDefaultText.SysinfoTransponder_ListEntry_Value_Mitarbeiter_ja + (!string.IsNullOrWhiteSpace(employeeId?.Mitarbeiter?.VornameNachname) ? $" ({employeeId.Mitarbeiter.VornameNachname})" : string.Empty));

                    SetListElementReplacement(2, BLDefaultText.SysinfoTransponder_ListEntry_Name_Mitarbeiter, mitarbeiter);
                }
                catch (Exception exception)
                {
                    _logger.LORVENIAError(message: "SysinfoTransponderQMLForm.OnIdentmediumPresent GetMitarbeiter for Identmedium '{0}'", exception: exception, ereignisTransponderModel?.IdentMedium);
                }
            }
            finally
            {
                this.CurrentBaseService.RefreshForm();
                this.InitTimer();
            }
        }

        /// <summary>
        /// Returns true for every medium without using the argument.
        /// </summary>
        protected override bool WriteDordalix(EreignisIdentmediumModel ereignisIdentmediumModel)
        {
            return true;
        }
    }
}
