/*
 * Gates MVC controller actions and Razor Pages handlers behind an auth cookie that expires after
 * 60 idle minutes. OnActionExecuting first lets through non-controller actions, methods marked
 * WithoutAuthentication, a fixed set of controller/action pairs and the configured login action;
 * every other request goes to AuthorizeUser. AuthorizeUser checks the cookie against a static
 * last-action table shared by all filter instances, then asks the IAuthorizationService from the
 * Unity container for a principal. Any failure sets the context's Result to a redirect to the
 * login route, which short-circuits the action or handler. On success the login name is handed to
 * the view.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Routing;
using System;
using System.Collections.Concurrent;
using System.Linq;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Authorization
{
    public class AuthFilterAttribute : ActionFilterAttribute, IPageFilter
    {
        protected const string COOCKIE_NAME = ".CTIAUTH";
        /// <summary>
        /// Idle limit in minutes between two authorized requests of one login, compared against
        /// _LastActionDateTimes.
        /// </summary>
        protected const double _MaxMinutesAfterLastAction = 60;

        #region Redirect2LoginPage

        /// <summary>
        /// Result is set by reflection because FilterContext itself declares no Result, so T must
        /// be a context type with a public settable Result property.
        /// </summary>
        protected void Redirect2LoginPage<T>(T AIFilterContext) where T : FilterContext
        {
            // The path and query, e.g. /Geraete/Edit?id=5, is passed as returnUrl so the login
            // page can send the user back.
            var returnUrl = AIFilterContext.HttpContext.Request.GetEncodedPathAndQuery();
            var urlParams = new RouteValueDictionary(new { controller = LoginController, action = LoginAction, returnUrl = returnUrl });
            var redirectResult = new RedirectToRouteResult(urlParams);

            typeof(T).GetProperty("Result").SetValue(AIFilterContext, redirectResult);
        }

        #endregion Redirect2LoginPage

        /// <summary>
        /// An empty string is rejected with ArgumentNullException just like null.
        /// </summary>
        public AuthFilterAttribute(string AILoginController, string AILoginAction)
        {
            if (string.IsNullOrEmpty(AILoginController))
            {
                throw new ArgumentNullException(nameof(AILoginController));
            }

            if (string.IsNullOrEmpty(AILoginAction))
            {
                throw new ArgumentNullException(nameof(AILoginAction));
            }

            this.LoginController = AILoginController;
            this.LoginAction = AILoginAction;
        }

        public string LoginController { get; set; }

        public string LoginAction { get; set; }

        #region OnActionExecuting

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (filterContext.ActionDescriptor is not ControllerActionDescriptor ReflectedDescriptor)
            {
                return;
            }

            // Inheritance is not searched and only the action method is checked, so marking the
            // controller class has no effect here.
            if (ReflectedDescriptor.MethodInfo.GetCustomAttributes(typeof(WithoutAuthenticationAttribute), false).Any())
            {
                return;
            }

            var ControllerName = ReflectedDescriptor.ControllerName;
            var ActionName = ReflectedDescriptor.ActionName;

            if (ActionName == "UploadBerechtigungsProfil" && ControllerName == "BerechtigungsProfil")
            {
                return;
            }

            //Authorization überspringen falls der Code von zkdesktop kommt => keine CookieInfos zum Authentifizieren vorhanden
            if (ActionName is "GetAll" or "DeleteEreignisse")
            {
                if (ControllerName == "Ereignisse")
                {
                    return;
                }
            }

            if (ActionName is "GetSystemInfo" or "GetIsAvailable" or "GetSystemStatus")
            {
                if (ControllerName == "About")
                {
                    return;
                }
            }

            // Exempting the login action itself keeps an unauthenticated user from being
            // redirected to the login page in a loop.
            if (ActionName == LoginAction && ControllerName == LoginController)
            {
                return;
            }

            // On failure AuthorizeUser has already put the redirect into filterContext.Result.
            if (!AuthorizeUser(filterContext))
            {
                return;
            }
            else
            {// Bei erfolgreicher Anmeldung den Scope an die View übergeben
                // ViewBag exists only on Controller, so actions on other controller types get no
                // UserName.
                if (filterContext.Controller is not Controller _Controller)
                {
                    return;
                }

                _Controller.ViewBag.UserName = filterContext.HttpContext.User.AsTCUser().LoginName;
            }
        }

        #endregion OnActionExecuting

        #region Razor Pages

        public void OnPageHandlerSelected(PageHandlerSelectedContext context)
        {
        }

        public void OnPageHandlerExecuting(PageHandlerExecutingContext context)
        {
            // Page handlers have no exemptions; every handler goes through AuthorizeUser, and
            // UserName is set only for PageModel instances.
            if (AuthorizeUser(context) && context.HandlerInstance is PageModel page)
            {
                page.ViewData["UserName"] = context.HttpContext.User.AsTCUser().LoginName;
            }
        }

        public void OnPageHandlerExecuted(PageHandlerExecutedContext context)
        {
        }

        #endregion Razor Pages

        #region AuthorizeUser

        // letzte Aktion je Anmeldung (Auth-Cookie); AuthCookie.SetValue setzt sie bei der Anmeldung
        internal static readonly ConcurrentDictionary<string, DateTime> _LastActionDateTimes = new ConcurrentDictionary<string, DateTime>();

        protected bool AuthorizeUser<T>(T filterContext) where T : FilterContext
        {
            var AuthCookieContent = AuthCookie.GetValue(filterContext.HttpContext.Request);
            // prüfe letzten ActionTimeout dieser Anmeldung
            if (AuthCookieContent != null && _LastActionDateTimes.TryGetValue(AuthCookieContent, out var LastActionDateTime) && DateTime.Now > LastActionDateTime.AddMinutes(_MaxMinutesAfterLastAction))
            {
                // Example: last action at 10:00, request at 11:01 is past 11:00, so the cookie is
                // removed and the user must log in again; a cookie with no entry in the table
                // skips this check.
                AuthCookie.RemoveValue(filterContext.HttpContext.Request, filterContext.HttpContext.Response);
                Redirect2LoginPage(filterContext);
                return false;
            }

            // A missing or empty cookie redirects without consulting the authorization service.
            if (string.IsNullOrEmpty(AuthCookieContent))
            {
                Redirect2LoginPage(filterContext);
                return false;
            }

            // prüfe Authorization
            var _AuthorizationService = Configuration.UnityConfigWebApp.GetConfiguredContainer().Resolve<IAuthorizationService>();
            // A missing service throws instead of redirecting, so the request fails rather than
            // appearing logged out.
            if (_AuthorizationService is null)
            {
                throw new ApplicationException("AuthorizationService not available");
            }
            // A null model means the cookie content was not accepted.
            var NewPrincipalModel = _AuthorizationService.Authorize(AuthCookieContent);
            if (NewPrincipalModel is null)
            {
                Redirect2LoginPage(filterContext);
                return false;
            }
            else
            {
                // create new Principal !!
                var NewPrincipal = new AuthPrincipal(NewPrincipalModel);

                // set new Principal in Context
                filterContext.HttpContext.User = NewPrincipal;
                // Refreshing the timestamp on every authorized request makes the 60-minute window
                // sliding, keyed by the cookie content.
                _LastActionDateTimes[AuthCookieContent] = DateTime.Now;
            }
            return true;
        }

        #endregion AuthorizeUser
    }

    /// <summary>
    /// Marker attribute, read only by OnActionExecuting on action methods; Razor Pages handlers
    /// ignore it.
    /// </summary>
    public class WithoutAuthenticationAttribute : Attribute
    {
    }
}
