using LORVENIA.Base.Service.Helpers;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Extensions.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.Extensions.DependencyInjection;
using Unity;

// The device web app: the settings (appsettings.json beside the program, the data folder in the environment
// variable 'ctihomedir'), the Unity container with the base service, the door controller and the time
// terminal, their start, and the MVC pages and the Razor page FirmwareUpload (beside the views) behind the login filter.
var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });

ConfigHelper.Configuration = builder.Configuration;
var container = UnityConfigWebApp.GetConfiguredContainer();
container.Resolve<IApplicationInitializeService>().Initialize();
var lifecycle = container.Resolve<IDeviceControllerLifecycle>();

builder.Services.AddHttpContextAccessor();
builder.Services.AddSingleton(lifecycle);
builder.Services
    .AddControllersWithViews(options => options.Filters.Add(new AuthFilterAttribute("Auth", "Login")))
    .AddRazorOptions(options =>
    {
        options.ViewLocationFormats.Add("/src/WebApp/Views/{1}/{0}" + RazorViewEngine.ViewExtension);
        options.ViewLocationFormats.Add("/src/WebApp/Views/Shared/{0}" + RazorViewEngine.ViewExtension);
    });
builder.Services.AddRazorPages(options => options.RootDirectory = "/src/WebApp/Views");

var app = builder.Build();
RenbetixHttpContext.Configure(app.Services.GetRequiredService<IHttpContextAccessor>());

app.UseExceptionHandler("/Home/Error");
app.UseStaticFiles();
app.UseRouting();
// The login filter (AuthFilterAttribute) sets the principal from the auth cookie as an action filter, after the
// antiforgery check of [ValidateAntiForgeryToken]; the forms' tokens are issued to the logged-in user, so the
// principal is set from the cookie here as well, before MVC, so that check sees the same user.
app.Use(async (context, next) =>
{
    var cookieValue = AuthCookie.GetValue(context.Request);
    if (!string.IsNullOrEmpty(cookieValue))
    {
        var principalModel = container.Resolve<IAuthorizationService>().Authorize(cookieValue);
        if (principalModel is not null)
        {
            context.User = new AuthPrincipal(principalModel);
        }
    }
    await next();
});
app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");
app.MapRazorPages();

lifecycle.Start();
app.Lifetime.ApplicationStopping.Register(() => lifecycle.Stop("WebApp"));

app.Run();
