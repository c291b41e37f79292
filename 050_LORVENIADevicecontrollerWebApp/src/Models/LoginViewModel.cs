/*
 * Holds the login form's password, required with a fixed English error message rather than a
 * resource text, plus an unvalidated ReturnUrl.
 */
using LORVENIA.Devicecontroller.WebApp.Resources;
using System.ComponentModel.DataAnnotations;

namespace LORVENIA.Devicecontroller.WebApp.Models {
  public class LoginViewModel {
    [Required(ErrorMessage = "Password is required")]
    [DataType(DataType.Password)]
    [Display(Name = nameof(WebAppText.LoginViewModel_Password_Display), ResourceType = typeof(WebAppText))]
    public string Password { get; set; }

    public string ReturnUrl { get; set; }
  }
}
