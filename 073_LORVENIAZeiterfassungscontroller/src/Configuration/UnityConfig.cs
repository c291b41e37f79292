/*
 * Wires the service's interfaces to their implementations in a Unity container, which the caller
 * passes in and later resolves from. RegisterTypes maps the core services, factories, handlers and
 * the identity repository. RegisterTypesBerechtigungRepro is a separate entry point that only maps
 * the permission repository, so a resolve of IBerechtigungRepository from this configuration
 * depends on the caller also invoking it. Unity resolves lazily, so the order of registrations
 * does not matter. Registering the same interface again replaces the earlier mapping.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services.ClientServices;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services.WorkerServices;
using Unity;

namespace LORVENIA.Zeiterfassungscontroller.Service.Configuration
{
    /// <summary>
    /// Zeiterfassungscontroller unity config
    /// </summary>
    public static class UnityConfig
    {
        /// <summary>
        /// Registered neue components. 
        /// </summary>
        /// <param name="container">The container.</param>
        public static void RegisterTypes(IUnityContainer container)
        {
            // RegisterSingleton gives one shared instance per container, created on first resolve
            // and reused by every later resolve, so these services keep their state across
            // callers.
            container.RegisterSingleton<IZeiterfassungscontrollerService, ZeiterfassungscontrollerService>();
            container.RegisterSingleton<IZWMBusinessService, ZWMBusinessService>();
            container.RegisterSingleton<IZeiterfassungscontrollerCleanupService, ZeiterfassungscontrollerCleanupService>();
            container.RegisterSingleton<IZTConfigurationBusinessService, ZTConfigurationBusinessService>();
            container.RegisterSingleton<IZeiterfassungscontrollerNotificationService, ZeiterfassungscontrollerNotificationService>();
            container.RegisterSingleton<IDataHubZEMessageBusinessService, DataHubZEMessageBusinessService>();

            // The permission services come from the Berechtigung namespace rather than this
            // project's BusinessLayer, so they are named with a namespace prefix.
            container.RegisterSingleton<IBerechtigungsprofilDataHubBusinessService, Berechtigung.Services.BerechtigungsprofilDataHubBusinessService>();
            container.RegisterSingleton<IBerechtigungService, Berechtigung.Services.BerechtigungService>();

            // RegisterType without a lifetime manager is transient in Unity: each resolve,
            // including each constructor injection, builds a new instance.
            container.RegisterType<IZeiterfassungscontrollerDBContextFactory, ZeiterfassungscontrollerDBContextFactory>();
            container.RegisterType<IZeiterfassungscontrollerDBContextHelperService, ZeiterfassungscontrollerDBContextHelperService>();

            // These client and worker services are also transient, so no state held in their
            // fields survives between resolves.
            container.RegisterType<IZWClientFactoryService, ZWClientFactoryService>();
            container.RegisterType<IZeitwirtschaftManagementClientService, ZeitwirtschaftManagementClientService>();
            container.RegisterType<ITerminalStateService, TerminalStateService>();
            container.RegisterType<IZeiterfassungscontrollerFactoryDefaultService, ZeiterfassungscontrollerFactoryDefaultService>();
            container.RegisterType<IZTLastEventService, ZTLastEventService>();
            container.RegisterType<IZTBuchungAktionService, ZTBuchungAktionService>();
            container.RegisterType<IZTAutomatikmodusService, ZTAutomatikmodusService>();
            container.RegisterType<IZeiterfassungscontrollerIconLibService, ZeiterfassungscontrollerIconLibService>();
            container.RegisterType<IZEProfilXmlFileService, ZEProfilXmlFileService>();
            container.RegisterType<IHardwareParameterService, HardwareParameterService>();
            container.RegisterType<IHardwareKonfigurationService, HardwareKonfigurationService>();
            container.RegisterType<IUserInterfaceStyleParameterService, UserInterfaceStyleParameterService>();
            container.RegisterType<IZTSystemInfoService, ZTSystemInfoService>();
            container.RegisterType<IZTDeviceRegisterDataService, ZTDeviceRegisterDataService>();

            // The interface and its implementation come from the Berechtigung namespaces and are
            // named with that prefix.
            container.RegisterType<Berechtigung.Abstractions.Interfaces.IZKMPublicRsaKeyGetHandler, Berechtigung.Handlers.ZKMPublicRsaKeyGetHandler>();
           
            // The lock object is a singleton while the logo handlers below are transient. Any
            // handler that takes it by injection therefore receives the same instance as every
            // other handler, and that shared instance is all that makes it usable for mutual
            // exclusion.
            container.RegisterSingleton<CorportateIdentityLogoLockObject>();
            container.RegisterType<IZTCorporateIdentityLogoSaveHandler, BusinessLayer.Handlers.ZTCorporateIdentityLogoSaveHandler>();
            container.RegisterType<IZTCorporateIdentityLogoGetHandler, BusinessLayer.Handlers.ZTCorporateIdentityLogoGetHandler>();
            container.RegisterType<IZTCorporateIdentityLogoDeleteHandler, BusinessLayer.Handlers.ZTCorporateIdentityLogoDeleteHandler>();

            // This pairs with the transient parameter handlers below in the same way: one shared
            // instance for every handler that injects it.
            container.RegisterSingleton<ZEParameterLockObject>();
            container.RegisterType<IZEParameterSaveHandler, ZEParameterSaveHandler>();
            container.RegisterType<IZEParameterGetHandler, ZEParameterGetHandler>();
            container.RegisterType<IZEParameterDeleteHandler, ZEParameterDeleteHandler>();

            // MitarbeiterIdentitySqliteRepository is the implementation resolved for
            // IMitarbeiterIdentityRepository. Like the other RegisterType mappings, it yields a
            // new repository per resolve.
            container.RegisterType<PersistenceLayer.Interfaces.IMitarbeiterIdentityRepository, PersistenceLayer.Services.MitarbeiterIdentitySqliteRepository>();
        }

        /// <summary>
        /// Registered für die Berechtigung die xmlFile repro.
        /// </summary>
        /// <param name="container"></param>
        public static void RegisterTypesBerechtigungRepro(IUnityContainer container)
        {
            // This is the only mapping for IBerechtigungRepository in either method. Calling this
            // method again, or registering another implementation after it, replaces this mapping.
            container.RegisterType<Berechtigung.Abstractions.Interfaces.IBerechtigungRepository, Berechtigung.Repositories.BerechtigungXmlFileRepository>();
        }
    }
}
