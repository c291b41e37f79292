/*
 * An MVC controller that lets a signed-in user change their own password and lets an admin change
 * or factory-reset another account. Both POST actions first confirm the caller's identity through
 * CheckOldPassword and then act. A finally block refills the view model's login list and reset
 * flag, so the Index view can be shown again whatever the outcome. When the caller's own
 * credentials change, the auth cookie is reissued or removed.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class PasswortAendernController : Controller
{
    private readonly IAuthorizationService _AuthorizationService;
    private readonly IDeviceIdentityService _DeviceIdentityService;
    private readonly IDeviceRegisterService _DeviceRegisterService;
    private readonly IEinstellungService _EinstellungService;
    private readonly IPasswordRepository _PasswordRepository;

    public PasswortAendernController()
    {
        // Each dependency comes from the Unity container. A null resolution throws
        // ArgumentNullException, so the controller cannot be built unless all five services
        // resolve.
        _AuthorizationService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IAuthorizationService>() ?? throw new ArgumentNullException(nameof(_AuthorizationService));
        _DeviceIdentityService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceIdentityService>() ?? throw new ArgumentNullException(nameof(_DeviceIdentityService));
        _DeviceRegisterService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceRegisterService>() ?? throw new ArgumentNullException(nameof(_DeviceRegisterService));
        _EinstellungService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEinstellungService>() ?? throw new ArgumentNullException(nameof(_EinstellungService));
        _PasswordRepository = UnityConfigWebApp.GetConfiguredContainer().Resolve<IPasswordRepository>() ?? throw new ArgumentNullException(nameof(_PasswordRepository));
    }

    public IActionResult Index()
    {
        // The cast assumes the authentication pipeline has set an AuthPrincipal as the user.
        var currentUser = (AuthPrincipal)HttpContext.User;
        var model = new PasswortAendernViewModel
            {
                LoginNames = GetAvailableLoginNames(),
                IsPasswordResetEnabled = currentUser.IsInRole(EnumRole.Admin)
            };
        // Preselects the caller's own account in the login-name selection.
        model.LoginName = currentUser.User.LoginName;
        return View(model);
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Index(PasswortAendernViewModel vm)
    {
        var currentUser = (AuthPrincipal)HttpContext.User;
        try
        {
            // Authenticate takes only a password, so the old password must resolve to the caller's
            // own login. The check verifies the caller, not the target account.
            if (!CheckOldPassword(currentUser.User.LoginName, vm.OldPassword))
            {
                ModelState.AddModelError(nameof(vm.OldPassword), WebAppText.PasswortAendernController_SuccesMsg_OldPasswordWrong);
                vm.succesMsg = string.Empty;
                return View(vm);
            }

            try
            {
                // Only admins may choose the target account. For everyone else, a LoginName in the
                // posted model is ignored.
                var changePasswordForUser = currentUser.IsInRole(EnumRole.Admin) ? vm.LoginName : currentUser.User.LoginName;
                _AuthorizationService.SetPassword(changePasswordForUser, vm.Password, vm.RepeatPassword);

                // After changing their own password, the caller is authenticated again with the
                // new password, and the new token is written to the cookie so the session
                // continues.
                if (currentUser.User.LoginName == changePasswordForUser)
                {
                    var principal = _AuthorizationService.Authenticate(vm.Password);
                    AuthCookie.SetValue(HttpContext.Response, principal.AuthToken);
                }

                vm.succesMsg = WebAppText.PasswortAendernController_SuccesMsg_SavePasswordSuccess;
            }
            catch (BusinessLayerException businessLayerEx)
            {
                // Business-layer errors become a model-level error. Other exceptions propagate,
                // but the finally block still runs.
                ModelState.AddModelError("", businessLayerEx.Message);
                vm.succesMsg = string.Empty;
            }
        }
        finally
        {
            // This also runs on the early return above. The view is rendered after the action
            // returns, so these assignments still reach the page.
            vm.IsPasswordResetEnabled = currentUser.IsInRole(EnumRole.Admin);
            vm.LoginNames = GetAvailableLoginNames();
        }

        return View(vm);
    }

    [HttpPost]
    public IActionResult ResetPassword(PasswortAendernViewModel vm)
    {
        var currentUser = (AuthPrincipal)HttpContext.User;
        // Non-admins are sent back to the GET Index page without any change.
        if (!currentUser.IsInRole(EnumRole.Admin))
        {
            return RedirectToAction(nameof(Index));
        }

        try
        {
            var currentUsername = currentUser.User.LoginName;
            if (!CheckOldPassword(currentUsername, vm.OldPassword))
            {
                ModelState.AddModelError(nameof(vm.OldPassword), WebAppText.PasswortAendernController_SuccesMsg_OldPasswordWrong);
                vm.succesMsg = string.Empty;
                return View(nameof(Index), vm);
            }

            try
            {
                var changePasswordForUser = vm.LoginName;
                // The two flags come from literal login-name matches. For example, "Experte" gives
                // (false, true), and any unlisted name gives (false, false).
                _PasswordRepository.FactoryReset(
                    changePasswordForUser == "Berechtigungs-Manager",
                    changePasswordForUser == "Experte");

                if (currentUsername == changePasswordForUser)
                {
                    // An admin who resets their own account loses the cookie and is redirected to
                    // the home page.
                    AuthCookie.RemoveValue(Request, Response);

                    return RedirectToAction(nameof(HomeController.Index), "Home");
                }

                vm.succesMsg = WebAppText.PasswortAendernController_SuccesMsg_ResetPasswordSuccess;
            }
            catch (BusinessLayerException businessLayerEx)
            {
                ModelState.AddModelError("", businessLayerEx.Message);
                vm.succesMsg = string.Empty;
            }
        }
        finally
        {
            // Only admins get past the role check above, so the flag is set directly.
            vm.IsPasswordResetEnabled = true;
            vm.LoginNames = GetAvailableLoginNames();
        }

        return View(nameof(Index), vm);
    }

    /// <summary>
    /// Returns true only when Authenticate succeeds and yields the given login name. A null
    /// principal, a different login or any exception counts as a wrong password.
    /// </summary>
    private bool CheckOldPassword(string currentUserLoginName, string oldPassword)
    {
        try
        {
            var userPrincipal = _AuthorizationService.Authenticate(oldPassword);
            if (userPrincipal == null || userPrincipal.User.LoginName != currentUserLoginName)
            {
                return false;
            }
        }
        catch
        {
            return false;
        }
        return true;
    }

    private IEnumerable<string> GetAvailableLoginNames()
    {
        // Select is deferred, so the names are produced when the caller enumerates the result.
        var users = _AuthorizationService.GetAll().Select(u => u.LoginName);
        // Berechtigungs-Manager ist nur wählbar, wenn TC-Erkennung aktiviert und gepairt ist und der benutzer-manager aktiv ist (normale funktion)
        if (!_DeviceIdentityService.IsTCAvailable() ||
            ((_DeviceRegisterService.GetRegisterDeviceModel()).RegisterDeviceState != EnumRegisterDeviceState.ApiKeyValidated) ||
            (_EinstellungService.GetByName(EnumTCEinstellungNamen.BerechtigungsManagementActive.ToString())?.IsEnabled != true))
        {
            // Also deferred, so this filter is applied when the view enumerates the list.
            users = users.Where(l => l != "Berechtigungs-Manager");
        }

        return users;
    }
}
