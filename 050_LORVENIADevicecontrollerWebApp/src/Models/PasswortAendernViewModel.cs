/*
 * Carries the password-change form: the user whose password changes, the names an administrator
 * may choose from, the old password, the new password entered twice, and a success message.
 * Nothing in this class compares Password with RepeatPassword or applies any rule to them. The
 * three password fields are only marked as password inputs for rendering.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// Change the password of a user (an administrator may choose the user) or reset it to the factory value.
    /// </summary>
    public class PasswortAendernViewModel
    {
        [Display(Name = nameof(WebAppText.LoginViewModel_LoginName_Display), ResourceType = typeof(WebAppText))]
        public string LoginName { get; set; }

        /// <summary>
        /// Defaults to an empty sequence, so a view can enumerate it even when no user list is
        /// supplied.
        /// </summary>
        public IEnumerable<string> LoginNames { get; set; } = new string[0];

        public bool IsPasswordResetEnabled { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = nameof(WebAppText.PasswortAendernViewModel_OldPassword_Display), ResourceType = typeof(WebAppText))]
        public string OldPassword { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = nameof(WebAppText.PasswortAendernViewModel_Password_Display), ResourceType = typeof(WebAppText))]
        public string Password { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = nameof(WebAppText.PasswortAendernViewModel_RepeatPassword_Display), ResourceType = typeof(WebAppText))]
        public string RepeatPassword { get; set; }

        public string succesMsg { get; set; }
    }
}
