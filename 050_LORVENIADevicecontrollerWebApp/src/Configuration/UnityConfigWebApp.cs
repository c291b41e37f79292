/*
 * Lazily builds one shared Unity container for the web app and hands out that same instance on
 * every later call. GetConfiguredContainer returns the cached container if present and otherwise
 * calls Initialize, which builds it under a lock and publishes it only when all registrations are
 * done.
 */
using LORVENIA.Devicecontroller.WebApp.Base.Accessors;
using LORVENIA.Interfaces.Base.Accessors;
using LORVENIA.Base.Service.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Net.Http.Headers;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using LORVENIA.Base.Service.BusinessLayer.Services.HealthMonitoring;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Base.Service.BusinessLayer.Services.ClientServices;

namespace LORVENIA.Devicecontroller.WebApp.Configuration;


public class UnityConfigWebApp
{
    #region private Felder

    /// <summary>
    /// Volatile so that threads reading it outside the lock see the reference only once it has been
    /// assigned.
    /// </summary>
    private static volatile IUnityContainer _container;
    private static readonly object _lock = new();


    #endregion
    #region Public Methoden

    public static IUnityContainer GetConfiguredContainer()
    {
        if (_container != null)
        {
            return _container;
        }

        // Several threads may reach this at once; the lock and re-check in Initialize let only one
        // of them build the container.
        Initialize();
        return _container;
    }

    /// <summary>Register service and repository types.</summary>
    /// <param name="container">The unity container to configure.</param>
    private static void RegisterTypes(IUnityContainer container)
    {
        container.RegisterInstance(MapConfigWebApp.GetMapper());

        container.RegisterType<IIdmSetupClientService, IdmSetupClientService>();
        container.RegisterType<IWebAppDirectoryAccessor, WebAppDirectoryAccessor>();
        container.RegisterType<ILogfileInfoReaderService, LogfileInfoReaderService>();
        // Resolves ILogfileInfoReaderService immediately, so that type must already be registered
        // above this line.
        container.RegisterInstance(typeof(HealthMonitorModel), new HealthMonitorModel(), new HealthMonitorLifetimeManager(container.Resolve<ILogfileInfoReaderService>()));
    }

    private static void Initialize()
    {
        lock (_lock)
        {
            // Re-check inside the lock, since another thread may have finished building while this
            // one waited.
            if (_container != null)
                return;

            Console.WriteLine("Unity Initialize START");
            UnityContainer container = new();

            UnityConfigBaseService.ConfigureLogging(container);
            RegisterTypes(container);
            UnityConfigBaseService.RegisterIModelConfiguration(container);
            UnityConfigBaseService.RegisterRepositories(container);
            UnityConfigBaseService.RegisterTypes(container);
            Zeiterfassungscontroller.Service.Configuration.UnityConfig.RegisterTypes(container);
            Zeiterfassungscontroller.Service.Configuration.UnityConfig.RegisterTypesBerechtigungRepro(container);
            Tuercontroller.Service.Configuration.UnityConfig.RegisterTypes(container);

            // Assigned only after every registration, so no caller ever receives a partly
            // configured container.
            _container = container;
            Console.WriteLine("Unity Initialize DONE");
        }

    }

    #endregion
}
