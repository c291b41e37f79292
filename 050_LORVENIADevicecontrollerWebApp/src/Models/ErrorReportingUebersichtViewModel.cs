/*
 * Holds the error report form. The user fills Name, Email and Bemerkung, while Create presets only
 * the mail subject and recipient, so the three user fields stay null until the form is posted back
 * and bound.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The error report form: sender, e-mail address and remark; subject and recipient for the mail link.
    /// </summary>
    public class ErrorReportingUebersichtViewModel
    {
        [Display(Name = nameof(WebAppText.ErrorReportingUebersichtViewModel_Name_Display), ResourceType = typeof(WebAppText))]
        public string Name { get; set; }

        /// <summary>
        /// A null value passes this check, so only an address that is filled in is checked for its
        /// form.
        /// </summary>
        [EmailAddress]
        [Display(Name = nameof(WebAppText.ErrorReportingUebersichtViewModel_Email_Display), ResourceType = typeof(WebAppText))]
        public string Email { get; set; }

        [DataType(DataType.MultilineText)]
        [Display(Name = nameof(WebAppText.ErrorReportingUebersichtViewModel_Bemerkung_Display), ResourceType = typeof(WebAppText))]
        public string Bemerkung { get; set; }

        public string EmailSubject { get; set; }

        public string ToEmail { get; set; }

        public static ErrorReportingUebersichtViewModel Create(string emailSubject, string toEmail)
        {
            return new ErrorReportingUebersichtViewModel { EmailSubject = emailSubject, ToEmail = toEmail };
        }
    }
}
