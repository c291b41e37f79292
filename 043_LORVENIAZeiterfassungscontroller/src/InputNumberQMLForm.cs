/*
 * Handles a numeric value entry for a booking action on the "inputnumber" form. Typed input has
 * every period turned into a comma before the base class handles it, so the stored value always
 * uses the comma separator that is also sent to the QML side. SetSelectedShowReplacements resets
 * the field to empty and editable, with a digits-comma-period pattern.
 * RefreshFormWithSelectedValue later shows the chosen value read-only, with the configured prompt
 * messages.
 */
using System;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class InputNumberQMLForm : BuchungValueQMLForm
    {
        readonly string _QmlIdControlInput = "inputnumberTextField";
        readonly string _DefaultNumberSeparator = ",";

        public InputNumberQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService, configuration, "inputnumber")
        {
        }

        /// <summary>
        /// The separator is normalised before the base call so the base class only ever sees
        /// commas, e.g. "12.5" arrives as "12,5".
        /// </summary>
        protected override void OnEingabeText(EreignisModel ereignisModel)
        {
            // InputData sollte nicht null sein ... (numeric value as number separator)
            ReplaceDecimalNumberSeparator(ereignisModel);

            base.OnEingabeText(ereignisModel);
        }

        protected override void RefreshFormWithSelectedValue(string inputValue)
        {
            SetShowReplacementInputControlText(inputValue);

            SetShowReplacementInputControlReadonly(true);
            SetShowReplacementInputTextCallToAction();

            base.RefreshFormWithSelectedValue(inputValue);
        }

        /// <summary>
        /// The caller's label id is ignored: the base always gets "inputnumberCallToAction_text" so
        /// the label exists, and SetShowReplacementInputTextCallToAction fills its text later.
        /// </summary>
        protected override void SetSelectedShowReplacements(string qmlIdCallToActionText = null, bool isSelectable = false)
        {
            SetShowReplacementInputControlReadonly(false);
            SetShowReplacementInputControlText(string.Empty);

            SetShowReplacementInputControlKeyboardRegex();
            SetShowReplacementInputControlSeparator();

            // CallToayction cannot be empty, otherwise label does not exists - we set it after
            base.SetSelectedShowReplacements("inputnumberCallToAction_text", isSelectable: false);
        }

        private void SetShowReplacementInputTextCallToAction()
        {
            string inputnumberTextMessage = string.Empty;
            string callToActionFirstmessage = string.Empty;

            // Use Zeitwirtschaft Variables "Buchungsaktion_VORGABEWERT" , "Buchungsaktion_VORGABEWERTTEXT" , "Buchungsaktion_VORGABEWERTLISTE"
            string[]? callToACtionMessages = GetCallToActionDisplayMessage(false);

            // With ["A","B","C"] the text is "A" and the call to action is "B<br>C"; with ["A"] or
            // a null array the missing parts stay empty strings.
            if (callToACtionMessages is not null && callToACtionMessages.Length > 0)
            {
                inputnumberTextMessage = callToACtionMessages[0];
            }
            SetShowReplacement("inputnumberTextMessage_text", inputnumberTextMessage);

            
            if (callToACtionMessages is not null && callToACtionMessages.Length > 1)
            {
                callToActionFirstmessage = callToACtionMessages[1];
            }
            // Second message optional
            if (callToACtionMessages is not null && callToACtionMessages.Length > 2)
            {
                callToActionFirstmessage = callToActionFirstmessage + "<br>" + callToACtionMessages[2];
            }
            SetShowReplacement("inputnumberCallToAction_text", callToActionFirstmessage);

        }

        private void SetShowReplacementInputControlReadonly(bool isReadonly)
        {
            SetShowReplacement(_QmlIdControlInput + "_readonly", isReadonly.ToString());
        }

        /// <summary>
        /// A null value is sent as an empty string.
        /// </summary>
        private void SetShowReplacementInputControlText(string value)
        {
            if (value is null)
            {
                value = string.Empty;
            }

            SetShowReplacement(_QmlIdControlInput + "_text", value);
        }

        private void SetShowReplacementInputControlKeyboardRegex()
        {
            // The trailing + requires at least one character, so an empty string does not match;
            // digits, commas and periods may appear in any order or count.
            string keyboardRegexString = @"^[0-9,.]+$";

            SetShowReplacement("inputnumberReg_exp", keyboardRegexString);
        }

        private void SetShowReplacementInputControlSeparator()
        {
            SetShowReplacement("inputnumber_seperator", _DefaultNumberSeparator);
        }

        private void ReplaceDecimalNumberSeparator(EreignisModel ereignisModel)
        {
            // A null event or blank input is passed on unchanged and nothing is logged.
            if (string.IsNullOrWhiteSpace(ereignisModel?.InputData))
            {
                return;
            }

            string separatorSource = ".";

            // Replace swaps every period, not only the last, so "1.234.5" becomes "1,234,5".
            ereignisModel.InputData = ereignisModel.InputData.Replace(separatorSource, _DefaultNumberSeparator);

            _logger.LORVENIADebug("OnEingabeText Form '{0}' Identmedium '{1}' BuchungAktion '{2}' EreignisTyp '{3}' Ersetze Dezimaltrennzeichen mit '{4}'", FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, ereignisModel.EreignisTyp.ToString(), _DefaultNumberSeparator);
        }
    }
}
