/*
 * Handles a free-text input step and drives its QML view entirely through replacement keys that
 * start with "inputtext". When the form is selected, the text field becomes editable, is cleared,
 * and accepts any text. On each refresh, the field is either cleared or filled with the scanned
 * value. The message and call-to-action texts are then rebuilt, and control passes to the base
 * refresh.
 */
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class InputTextQMLForm : BuchungValueQMLForm
    {
        private readonly string _QmlIdControlInput = "inputtextTextField";

        public InputTextQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService, configuration, "inputtext")
        {
        }
        
        /// <summary>
        /// Which branch runs depends on the base flag _TextInputDetected. Typed input leaves the
        /// field empty; any other input writes the whole value into it.
        /// </summary>
        protected override void RefreshFormWithSelectedValue(string inputValue)
        {
            if (_TextInputDetected)
            {
                SetShowReplacementInputControlText(string.Empty); // Dieser Text wird zum aktuell markierten Feld hinzugefügt.
            }
            else
            {
                SetShowReplacementInputControlText(inputValue); // Direktes setzen der Eingabe als Text im Eingabefeld. Dies ist nur bei Barcode-Eingaben sinnvoll.
            }
            // The call-to-action texts are rebuilt on every refresh, after the field text has been
            // set.
            SetShowReplacementInputTextCallToAction();
            base.RefreshFormWithSelectedValue(inputValue);
        }

        protected override void SetSelectedShowReplacements(string qmlIdCallToActionText = null, bool isSelectable = false)
        {
            SetShowReplacementInputControlReadonly(false);
            SetShowReplacementInputControlText(string.Empty);
            SetShowReplacementInputControlRegex();
            // The caller's arguments are ignored here. The base always gets this form's
            // call-to-action id, with isSelectable set to false.
            base.SetSelectedShowReplacements("inputtextCallToAction_text", false);
        }

        private void SetShowReplacementInputTextCallToAction()
        {
            string textMessage = string.Empty;
            string callToActionText = string.Empty;
            // Entry 0 becomes the message, and entries 1 and 2 are joined with "<br>". For
            // example, ["A","B","C"] gives the message "A" and the call to action "B<br>C". A null
            // or empty array leaves both texts empty.
            string[] callToActionDisplayMessage = GetCallToActionDisplayMessage(false);
            if (callToActionDisplayMessage?.Length > 0)
            {
                textMessage = callToActionDisplayMessage[0];
            }
            SetShowReplacement("inputtextTextMessage_text", textMessage);
            if (callToActionDisplayMessage?.Length > 1)
            {
                callToActionText = callToActionDisplayMessage[1];
            }
            if (callToActionDisplayMessage?.Length > 2)
            {
                callToActionText = callToActionText + "<br>" + callToActionDisplayMessage[2];
            }
            SetShowReplacement("inputtextCallToAction_text", callToActionText);
        }

        private void SetShowReplacementInputControlReadonly(bool isReadonly)
        {
            SetShowReplacement(_QmlIdControlInput + "_readonly", isReadonly.ToString());
        }
        
        private void SetShowReplacementInputControlText(string value)
        {            
            // A null value becomes empty, so the replacement never receives null.
            if (value == null)
            {
                value = string.Empty;
            }
            SetShowReplacement(_QmlIdControlInput + "_text", value);
        }
        
        private void SetShowReplacementInputControlRegex()
        {
            // ".*" accepts any text, including an empty string.
            string regEx = ".*";            
            SetShowReplacement("inputtextTextFieldReg_exp", regEx);
        }
    }
}
