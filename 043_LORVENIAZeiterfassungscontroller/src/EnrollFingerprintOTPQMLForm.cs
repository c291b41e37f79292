/*
 * Shows the one-time PIN produced by a fingerprint enrollment, or an error header when the event
 * carries no one-time PIN, then returns to the home form. OnShow reads the enrollment event from
 * the "EFM" entry of its parameters and picks the texts and timeout to match. OK, Cancel or the
 * timeout go home; badge reads and hiding are handled with empty bodies.
 */
using System;
using System.Collections.Generic;

using LORVENIA.Base.Service.Extensions;

using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class EnrollFingerprintOTPQMLForm : BLDefaultQMLForm
    {
        private static readonly string _formName = "EnrollFingerprintOTP";

        public EnrollFingerprintOTPQMLForm(BusinessLayerBaseService baseService
            , global::LORVENIA.Interfaces.BusinessLayer.Interfaces.IModelConfiguration configuration)
            : base(baseService, configuration, _formName)
        {
            _TimeoutSeconds = 120;
        }
        

        protected override void OnShow(Dictionary<string, object> para = null)
        {
            DeinitTimer();

            try
            {
                // A null parameter dictionary, a missing "EFM" key or another type throws here;
                // the catch below logs it and the form still shows its status line and starts the
                // timer.
                EnrollFingerEventModel fingerEvent = (EnrollFingerEventModel)para["EFM"];

                var otp = fingerEvent.PersonToken;

                if (fingerEvent.PTokenisOneTimePin)
                {

                    SetShowReplacement("enrollFingerprintOTPHeader_text", Properties.BLDefaultText.EnrollFingerprintOTPQMLForm_Header_SaveOk);
                    SetShowReplacement("enrollFingerprintOTPMessage_text", otp + " ");
                    // A successful enrollment keeps the PIN visible for 120 seconds; the error
                    // case closes after 5.
                    _TimeoutSeconds = 120;
                }
                else
                {
                    SetShowReplacement("enrollFingerprintOTPHeader_text", Properties.BLDefaultText.EnrollFingerprintOTPQMLForm_Header_Error);
                    SetShowReplacement("enrollFingerprintOTPMessage_text", "");
                    _TimeoutSeconds = 5;
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("EnrollFingerprintOTPQMLForm OnShow", ex);
            }

            SetShowReplacement(_QmlIdSharedStatusClock + "_visible", "true"); // Uhrzeit
            SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text", Properties.BLDefaultText.EnrollFingerprintOTPQMLForm_StatusMsg_NewFingerprint);

            InitTimer();
        }

        
        /// <summary>
        /// Empty body, so a badge presented while this form is open gets no reaction from this
        /// form.
        /// </summary>
        protected override void OnIdentmediumPresent(EreignisIdentmediumModel identmedium)
        {
        }
        
        protected override void OnShowTimeoutElapsed()
        {
            CurrentBaseService.ShowForm<HomeQMLForm>(null);
        }

        protected override void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
        {
            // The timer is stopped first and restarted with 120 seconds after any key, which also
            // drops a 5-second error timeout.
            DeinitTimer();

            base.OnKeyPressed(ereignisTasteModel);

            switch (ereignisTasteModel.TastenTyp)
            {
                case EreignisTasteTypesEnum.__101_FilialOk:
                case EreignisTasteTypesEnum.__102_FilialCancel:
                    CurrentBaseService.ShowForm<HomeQMLForm>(null);
                    break;
                default:
                    break;
            }

            _TimeoutSeconds = 120;
            InitTimer();
        }
        
        /// <summary>
        /// Empty override, so none of the base class's hide handling runs for this form.
        /// </summary>
        protected override void OnHide(Dictionary<string, string> para = null, bool isStop = false)
        {
        }
    }
}
