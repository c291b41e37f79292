/*
 * Maps the service's business, data-access, client and handler interfaces to their concrete
 * classes in a Unity container. Mappings made with RegisterType give a new instance on every
 * resolve, while RegisterSingleton ones give one shared instance for the container's lifetime, so
 * any state those classes keep is seen by all their consumers. Registration ends by passing the
 * same container to the hardware adapter's own configuration. RegisterTypes has to finish before
 * anything resolves these interfaces, or those resolves fail or get other mappings.
 */
using Unity;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.ClientServices;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using HardwareAdapterUnityConfig = LORVENIA.Base.HardwareAdapter.Configuration.UnityConfig;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Berechtigung;
using LORVENIA.Berechtigung.Abstractions.Interfaces;
using LORVENIA.Berechtigung.Handlers;
using LORVENIA.Berechtigung.Repositories;
using LORVENIA.Berechtigung.Services;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.WorkerServices;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.WorkerServices;

namespace LORVENIA.Tuercontroller.Service.Configuration;

public static class UnityConfig
{
    public static void RegisterTypes(IUnityContainer container)
    {
        // Transient, so each class that takes this repository gets its own instance.
        container.RegisterType<IBerechtigungRepository, BerechtigungXmlFileRepository>();

        // Start and cleanup are singletons, so every consumer works with the same instance and any
        // state it keeps.
        container.RegisterSingleton<ITuercontrollerStartService, TuercontrollerStartService>();
        container.RegisterSingleton<ITuercontrollerCleanupService, TuercontrollerCleanupService>();

        // These three are transient: each resolve builds a fresh factory, helper and
        // factory-default service, so the container never shares one of their instances between
        // consumers.
        container.RegisterType<ITuercontrollerConfigurationDBContextFactory, TuercontrollerConfigurationDBContextFactory>();
        container.RegisterType<ITuercontrollerConfigurationDBContextHelperService, TuercontrollerConfigurationDBContextHelperService>();
        container.RegisterType<ITuercontrollerFactoryDefaultService, TuercontrollerFactoryDefaultService>();

        // Both DataHub permission-profile services are singletons, while the management service
        // between them is transient.
        container.RegisterSingleton<IBerechtigungsprofilDataHubBusinessService, BerechtigungsprofilDataHubBusinessService>();
        container.RegisterType<IBerechtigungsManagementService, BerechtigungsManagementService>();
        container
            .RegisterSingleton<IBerechtigungsprofilDataHubNotificationService,
                BerechtigungsprofilDataHubNotificationService>();
        // The permission profile is pulled from the DataHub on its schedule and when the
        // notification hub reports a new one; the start service starts and registers both.
        container.RegisterSingleton<IDataHubZKMessageBusinessService, DataHubZKMessageBusinessService>();
        container.RegisterSingleton<ITuercontrollerNotificationService, TuercontrollerNotificationService>();

        container.RegisterType<IHardwareService, HardwareService>();

        container.RegisterType<ITuercontrollerMainService, TuercontrollerMainService>();

        // A singleton's own dependencies are resolved once, when it is first built, so any
        // transient service it takes is kept for its whole lifetime and not re-created per call.
        container.RegisterSingleton<IBerechtigungService, BerechtigungService>();
        container.RegisterType<IProfilTuerControllerService, ProfilTuerControllerService>();
        container.RegisterType<IEingangService, EingangService>();
        container.RegisterType<IEingangDefinitionService, EingangDefinitionService>();
        container.RegisterType<IEingangPortAktionService, EingangPortAktionService>();
        container.RegisterType<IEingangParameterService, EingangParameterService>();
        container.RegisterType<IHardwareDefinitionService, HardwareDefinitionService>();
        container.RegisterType<IGeraeteService, GeraeteService>();
        container.RegisterType<IGeraeteDefinitionService, GeraeteDefinitionService>();
        container.RegisterType<IModulPortAktionDefinitionService, ModulPortAktionDefinitionService>();

        container.RegisterType<ITCSystemInfoService, TCSystemInfoService>();
        // Only the system service is a singleton here; the system-info service above is rebuilt on
        // each resolve.
        container.RegisterSingleton<ISystemService, SystemService>();

        container.RegisterType<ITCDeviceRegisterDataService, TCDeviceRegisterDataService>();
        
        container.RegisterType<IZutrittskontrolleManagementClientService, ZutrittskontrolleManagementClientService>();

        // The client factory is transient, like the client service it sits next to.
        container.RegisterType<IZutrittskontrolleManagementClientFactoryService,
            ZutrittskontrolleManagementClientFactoryService>();

        container.RegisterType<IZKMPublicRsaKeyGetHandler, ZKMPublicRsaKeyGetHandler>();

        container.RegisterType<IPortaktionsetDefinitionService, PortaktionsetDefinitionService>();
        container.RegisterType<IPortaktionDefinitionService, PortaktionDefinitionService>();
        container.RegisterType<IEingangPortAktionDefinitionService, EingangPortAktionDefinitionService>();

        // Runs last: if it maps an interface already registered above, its mapping replaces that
        // one, because Unity keeps the latest default registration for a type.
        HardwareAdapterUnityConfig.RegisterTypes(container);
    }
}
