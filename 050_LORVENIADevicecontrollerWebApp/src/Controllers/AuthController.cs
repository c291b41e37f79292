/*
 * Handles cookie-based sign-in for the web app. The POST Login checks the submitted password
 * through the authorization service resolved from the Unity container, writes the returned auth
 * token into the auth cookie and redirects. Logout removes that cookie and returns to Home/Index.
 */
using System;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    /// <summary>
    /// Controller für Anmeldevorgänge per Cookies einer WebApp.
    /// </summary>
    public class AuthController : Controller
    {
        private readonly IAuthorizationService _AuthorizationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthController"/> class.
        /// </summary>
        public AuthController()
        {
            _AuthorizationService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IAuthorizationService>();
            if (_AuthorizationService == null) { throw new ArgumentNullException("_AuthorizationService"); }
        }


        public IActionResult Login(string returnUrl)
        {
            var viewModel = new LoginViewModel { ReturnUrl = returnUrl };
            return View(viewModel);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Login(LoginViewModel vm)
        {
            try
            {
                // Only the password is checked. A BusinessLayerException from failed
                // authentication is shown as a model error on the re-rendered form, while any
                // other exception propagates.
                var principal = _AuthorizationService.Authenticate(vm.Password);
                AuthCookie.SetValue(HttpContext.Response, principal.AuthToken);
                // Only local URLs are followed, so a returnUrl pointing at another host, or a null
                // or empty one, falls back to Home/Index.
                if (Url.IsLocalUrl(vm.ReturnUrl))
                {
                    return Redirect(vm.ReturnUrl);
                }
                return RedirectToAction("Index", "Home");
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException ex)
            {
                ModelState.AddModelError("", ex.Message);
                return View(vm);
            }
        }

        public IActionResult Logout()
        {
            AuthCookie.RemoveValue(Request, Response);
            return RedirectToAction("Index", "Home");
        }
    }
}
