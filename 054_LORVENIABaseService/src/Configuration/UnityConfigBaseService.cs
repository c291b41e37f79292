/*
 * Builds the Unity container of the base service in four steps the host calls in order: logging,
 * the device paths, the file and Linux repositories, then the business services and handlers. Each
 * step records its container in a static field that GetConfiguredContainer hands out; if no step
 * has run, it fills the field by running all four steps on a new container. Most registrations are
 * singletons, one instance per container. Infrastructure the host may already have registered,
 * such as configuration, telemetry, HTTP clients and the mapper, is added only when missing. The
 * mapper and the JWT validator are built on first resolve.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using Authentication.Client;
using log4net.Config;
using LORVENIA.Base.Service.Businesslayer;
using LORVENIA.Base.Service.Businesslayer.Services;
using LORVENIA.Base.Service.BusinessLayer.Handlers;
using LORVENIA.Base.Service.BusinessLayer.Handlers.DatabaseMaintenance;
using LORVENIA.Base.Service.BusinessLayer.Handlers.FirmwareUpdate;
using LORVENIA.Base.Service.BusinessLayer.Handlers.SystemShutdown;
using LORVENIA.Base.Service.BusinessLayer.Handlers.TC;
using LORVENIA.Base.Service.BusinessLayer.Handlers.ZT;
using LORVENIA.Base.Service.BusinessLayer.Handlers.ZutrittskontrolleManagment;
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.BusinessLayer.Services.ClientServices;
using LORVENIA.Base.Service.BusinessLayer.Services.HealthMonitoring;
using LORVENIA.Base.Service.BusinessLayer.Services.TService;
using LORVENIA.Base.Service.BusinessLayer.Services.WorkerServices;
using LORVENIA.Base.Service.Helpers;
using LORVENIA.Base.Service.PersistenceLayer.Services;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.SystemShutdown;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZutrittskontrolleManagement;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using LORVENIA.Interfaces.BusinessLayer;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Unity.Lifetime;

namespace LORVENIA.Base.Service.Configuration
{
    /// <summary>
    /// Registers the services, handlers and repositories of the base service in the Unity container
    /// the host builds (the web app calls ConfigureLogging, RegisterIModelConfiguration,
    /// RegisterRepositories and RegisterTypes in this order). The door and time controllers and a few
    /// migrations resolve from that same container through GetConfiguredContainer.
    /// </summary>
    public static class UnityConfigBaseService
    {
        /// <summary>
        /// Guards the first creation in GetConfiguredContainer, so two threads don't both build a
        /// container.
        /// </summary>
        private static readonly object _Lock = new object();
        /// <summary>
        /// Set by every public step through SetContainer, so it ends up holding the container
        /// configured last. It is volatile so the unlocked read in GetConfiguredContainer sees a
        /// value written by another thread.
        /// </summary>
        private static volatile IUnityContainer _Container;

        /// <summary>
        /// The container the host configured; without a host the base service builds its own.
        /// </summary>
        public static IUnityContainer GetConfiguredContainer()
        {
            // Fast path without the lock once a container exists.
            if (_Container != null)
            {
                return _Container;
            }

            lock (_Lock)
            {
                // Checked again under the lock, since another thread may have built the container
                // while this one waited.
                if (_Container == null)
                {
                    var container = new UnityContainer();
                    // The steps run in the same order the host uses. ConfigureLogging stores the
                    // new container through SetContainer, so _Container is already set when the
                    // block returns it below.
                    ConfigureLogging(container);
                    RegisterIModelConfiguration(container);
                    RegisterRepositories(container);
                    RegisterTypes(container);
                }

                // Returns the field that SetContainer filled, which here is the container just
                // built.
                return _Container;
            }
        }

        /// <summary>
        /// Configures log4net from log4net.config beside the program, when there is one.
        /// </summary>
        public static void ConfigureLogging(IUnityContainer container)
        {
            // Once this is stored, GetConfiguredContainer returns the host's container from this
            // point on, even before the later steps have run.
            SetContainer(container);

            // AppContext.BaseDirectory is the program's folder, not the working directory, so the
            // file is found wherever the process was started from.
            var configFile = new FileInfo(Path.Combine(AppContext.BaseDirectory, "log4net.config"));
            if (configFile.Exists)
            {
                // ConfigureAndWatch also reloads the settings when the file changes. The
                // repository is that of the entry assembly, or of this assembly when
                // GetEntryAssembly gives null.
                XmlConfigurator.ConfigureAndWatch(LogManager.GetRepository(Assembly.GetEntryAssembly() ?? typeof(UnityConfigBaseService).Assembly), configFile);
            }
        }

        /// <summary>
        /// The paths of the device below the home directory in the environment variable 'ctihomedir'.
        /// </summary>
        public static void RegisterIModelConfiguration(IUnityContainer container)
        {
            SetContainer(container);

            // A missing variable stops this step with InvalidOperationException before any path is
            // registered.
            var homeDir = EnvironmentHelper.GetEnvironmentVariable(GlobalConst.EnvironmentVariablePathName)
                          ?? throw new InvalidOperationException($"Environment variable '{GlobalConst.EnvironmentVariablePathName}' not set");
            // Registered as an instance, so every resolve gets this one object built from the home
            // directory.
            container.RegisterInstance<IModelConfiguration>(new ModelConfiguration(homeDir));
        }

        public static void RegisterRepositories(IUnityContainer container)
        {
            SetContainer(container);

            // RegisterSingleton keeps one instance per container, created on first resolve and
            // shared by every service that takes the interface.
            container.RegisterSingleton<INetworkRepository, NetworkLinuxRepository>();
            container.RegisterSingleton<IPasswordRepository, PasswordTextFileRepository>();
            container.RegisterSingleton<ISysHelperScriptRepository, SysHelperScriptLinuxRepository>();
            container.RegisterSingleton<ISysScriptRepository, SysScriptLinuxRepository>();
            container.RegisterSingleton<ISyslogRepository, SyslogLinuxRepository>();
            container.RegisterSingleton<ISystemConfigRepository, SystemConfigJSONFileRepository>();
            container.RegisterSingleton<IWpaSupplicantLinuxRepository, WpaSupplicantLinuxRepository>();
            container.RegisterSingleton<IZeitserverRepository, ZeitserverLinuxRepository>();
            container.RegisterSingleton<IAesTextFileRepository, AesTextFileRepository>();
            container.RegisterSingleton<IDeviceIdentityRepository, DeviceIdentityJSONFileRepository>();
            container.RegisterSingleton<IHostnameRepository, HostnameLinuxRepository>();
            container.RegisterSingleton<IMobilfunkLogRepository, MobilfunkLogRepository>();
            container.RegisterSingleton<INameserverRepository, NameserverJSONFileRepository>();
            container.RegisterSingleton<ISystemImageRepository, SystemImageLinuxRepository>();
            container.RegisterSingleton<ISystemenvironmentVariableRepository, SystemenvironmentVariableJSONFileRepository>();
            container.RegisterSingleton<ISystemversionRepository, SystemversionJSONFileRepository>();
        }

        public static void RegisterTypes(IUnityContainer container)
        {
            SetContainer(container);

            // Runs first, so the services below, and the factories that read
            // ConfigHelper.Configuration, find the host's configuration, HTTP clients and mapper.
            RegisterInfrastructure(container);

            // Databases
            container.RegisterSingleton<IDevicecontrollerConfigurationDBContextFactory, DevicecontrollerConfigurationDBContextFactory>();
            // The context factories are singletons; services such as ScheduleService create and
            // dispose a context per call from them.
            container.RegisterSingleton<IDevicecontrollerEventsDBContextFactory, DevicecontrollerEventsDBContextFactory>();
            container.RegisterSingleton<IDevicecontrollerConfigurationDBContextHelperService, DevicecontrollerConfigurationDBContextHelperService>();
            container.RegisterSingleton<IDatabaseMaintenanceCheckHandler, DatabaseMaintenanceCheckHandler>();
            container.RegisterSingleton<IDatabaseMaintenanceRepairHandler, DatabaseMaintenanceRepairHandler>();
            container.RegisterSingleton<IDatabaseMaintenanceBackupFilesGetHandler, DatabaseMaintenanceBackupFilesGetHandler>();
            container.RegisterSingleton<IDatabaseMaintenanceBackupFilesDeleteHandler, DatabaseMaintenanceBackupFilesDeleteHandler>();

            // Start-up and life cycle
            container.RegisterSingleton<IApplicationInitializeService, ApplicationInitializeService>();
            container.RegisterSingleton<IDeviceControllerLifecycle, DeviceControllerLifecycle>();
            container.RegisterSingleton<IDevicecontrollerBaseService, DevicecontrollerBaseService>();
            container.RegisterSingleton<IMonitoringBussinessService, MonitoringBussinessService>();
            container.RegisterSingleton<ICleanupService, CleanupService>();
            container.RegisterSingleton<ICleanupDatabasesService, CleanupDatabasesService>();
            container.RegisterSingleton<ICleanupFirmwareupdateService, CleanupFirmwareupdateService>();
            container.RegisterSingleton<ICleanupLogfilesService, CleanupLogfilesService>();
            container.RegisterSingleton<ISystemCrashDetectionService, SystemCrashDetectionService>();
            container.RegisterSingleton<IRestartRequiredService, RestartRequiredService>();
            container.RegisterSingleton<ISystemShutdownService, SystemShutdownService>();
            container.RegisterSingleton<ISystemShutdownRequestHandler, SystemShutdownRequestHandler>();
            container.RegisterSingleton<ISystemShutdownDatabasesFlushHandler, SystemShutdownDatabasesFlushHandler>();
            container.RegisterSingleton<ISystemShutdownFilesystemSyncHandler, SystemShutdownFilesystemSyncHandler>();
            container.RegisterSingleton<INetAppStartedCreateHandler, NetAppStartedCreateHandler>();
            container.RegisterSingleton<INetAppStartedDeleteHandler, NetAppStartedDeleteHandler>();
            container.RegisterSingleton<INetAppUeberwachungStartHandler, NetAppUeberwachungStartHandler>();
            container.RegisterSingleton<INetAppUeberwachungStopHandler, NetAppUeberwachungStopHandler>();
            container.RegisterSingleton<IRebootService, RebootService>();
            container.RegisterSingleton<IFactoryDefaultService, FactoryDefaultService>();
            container.RegisterSingleton<IBackupRestoreService, BackupRestoreService>();

            // Device, settings and users
            container.RegisterSingleton<IAuthorizationService, AuthorizationService>();
            container.RegisterSingleton<IAdministratorSecretCheckHandler, AdministratorSecretCheckHandler>();
            container.RegisterSingleton<IPasswortStatusService, PasswortStatusService>();
            container.RegisterSingleton<IDeviceIdentityService, DeviceIdentityService>();
            container.RegisterSingleton<IEinstellungService, EinstellungService>();
            container.RegisterSingleton<ITransponderEinstellungenService, TransponderEinstellungenService>();
            container.RegisterSingleton<IDordalixService, DordalixService>();
            container.RegisterSingleton<IDordalixMifareDesfireService, DordalixMifareDesfireService>();
            container.RegisterSingleton<RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Interfaces.IMifareDesfireCardService, RENBETIX.Extensions.DORDALIX.UuZ.Services.MifareDesfireCardService>();
            // ScheduleService keeps no per-call state beyond a context it disposes, so one shared
            // instance serves all callers.
            container.RegisterSingleton<IScheduleService, ScheduleService>();
            container.RegisterSingleton<IProfilSignierungGetHandler, ProfilSignierungGetHandler>();
            container.RegisterSingleton<IProfilSignierungEditHandler, ProfilSignierungEditHandler>();
            container.RegisterSingleton<IHardwareDeviceParameterService, HardwareDeviceParameterService>();
            container.RegisterSingleton<ISystemService, SystemService>();
            container.RegisterSingleton<ISystemInfoService, SystemInfoService>();
            container.RegisterSingleton<ISystemImageService, SystemImageService>();
            container.RegisterSingleton<ISystemconfigGetHandler, SystemconfigGetHandler>();
            container.RegisterSingleton<ISystemversionGetHandler, SystemversionGetHandler>();
            container.RegisterSingleton<IFirmwareversionGetHandler, FirmwareversionGetHandler>();
            container.RegisterSingleton<ISystemenvironmentVariableService, SystemenvironmentVariableService>();
            container.RegisterSingleton<IMemoryDumpService, MemoryDumpService>();
            container.RegisterSingleton<IProcessExecuteHandler, ProcessExecuteHandler>();
            // ShellService holds only a static logger and no instance state, so one shared
            // instance serves all callers.
            container.RegisterSingleton<IShellService, ShellService>();
            container.RegisterSingleton<ISysScriptService, SysScriptService>();
            container.RegisterSingleton<ISysHelperScriptService, SysHelperScriptService>();
            container.RegisterSingleton<IErrorReportingService, ErrorReportingService>();
            container.RegisterSingleton<ILogfileInfoReaderService, LogfileInfoReaderService>();
            container.RegisterSingleton<RENBETIX.Mail.Service.Interfaces.IEmailService, RENBETIX.Mail.Service.Services.EmailService>();

            // Events
            container.RegisterSingleton<IEventService, EventService>();
            container.RegisterSingleton<ITCEventAddHandler, TCEventAddHandler>();
            container.RegisterSingleton<ITCEventGetHandler, TCEventGetHandler>();
            container.RegisterSingleton<ITCEventDeleteHandler, TCEventDeleteHandler>();
            container.RegisterSingleton<IZTEventAddHandler, ZTEventAddHandler>();
            container.RegisterSingleton<IZTEventGetHandler, ZTEventGetHandler>();
            container.RegisterSingleton<IZTEventDeleteHandler, ZTEventDeleteHandler>();
            container.RegisterSingleton<IEnrollFingerEventAddHandler, EnrollFingerEventAddHandler>();
            container.RegisterSingleton<IEnrollFingerEventGetHandler, EnrollFingerEventGetHandler>();
            container.RegisterSingleton<IEnrollFingerEventDeleteHandler, EnrollFingerEventDeleteHandler>();

            // Registration, authentication and the servers
            container.RegisterSingleton<IClientFactoryService, ClientFactoryService>();
            container.RegisterSingleton<IIdmIdentityManagementUrlResolverClientService, IdmIdentityManagementUrlResolverClientService>();
            // With no lifetime manager given, this factory runs on every resolve. Each resolve
            // builds a new client whose authentication URL comes from the resolver at that moment
            // and whose HttpClient is the default named client. The two services it resolves must
            // be registered before the first resolve, not before this line.
            container.RegisterFactory<IIdmAuthClientService>(c => new IdmAuthClientService(new AuthenticationClient(
                new Uri(c.Resolve<IIdmIdentityManagementUrlResolverClientService>().GetAuthenticationService()),
                c.Resolve<IHttpClientFactory>().CreateClient(GlobalConst.RenbetixDefaultHttpClientName))));
            container.RegisterSingleton<IIdentityManagementService, IdentityManagementService>();
            container.RegisterSingleton<IDeviceRegisterService, DeviceRegisterService>();
            container.RegisterSingleton<IDeviceRegisterDataService, DeviceRegisterDataService>();
            container.RegisterSingleton<IDeviceAuthenticationStateService, DeviceAuthenticationStateService>();
            container.RegisterSingleton<IDeviceAuthenticationV2Service, DeviceAuthenticationV2Service>();
            container.RegisterSingleton<IIdmAuthenticationTokenGetHandler, IdmAuthenticationTokenGetHandler>();
            container.RegisterSingleton<IAuthenticationModelGetHandler, AuthenticationModelGetHandler>();
            // ContainerControlledLifetimeManager makes this one instance, built on first resolve,
            // so the Authentication section is read once at that time; later configuration changes
            // don't reach it.
            container.RegisterFactory<RENBETIX.Extensions.Authentication.Abstracts.Interfaces.IJWTTokenValidateHandler>(
                _ => new RENBETIX.Extensions.Authentication.Handlers.JWTTokenValidateHandler(CreateJwtValidationParameters()), new ContainerControlledLifetimeManager());
            container.RegisterSingleton<IProgrammierstationEnableHandler, ProgrammierstationEnableHandler>();
            container.RegisterSingleton<IProgrammierstationDisableHandler, ProgrammierstationDisableHandler>();
            container.RegisterSingleton<IZkmTuercontrollerGetHandler, ZkmTuercontrollerGetHandler>();
            container.RegisterSingleton<IZkmTuercontrollerExternaltokenAddHandler, ZkmTuercontrollerExternaltokenAddHandler>();
            container.RegisterSingleton<IZkmTuercontrollerExternaltokenDeleteHandler, ZkmTuercontrollerExternaltokenDeleteHandler>();

            // DataHub
            container.RegisterSingleton<IDataHubBusinessService, DataHubBusinessService>();
            container.RegisterSingleton<IDataHubUrlResolverService, DataHubUrlResolverService>();
            container.RegisterSingleton<IDataHubEventSendHandler, DataHubEventSendHandler>();
            container.RegisterSingleton<IDataHubLatestMessageGetHandler, DataHubLatestMessageGetHandler>();
            container.RegisterSingleton<IDataHubMessageDeserializeHandler, DataHubMessageDeserializeHandler>();
            container.RegisterSingleton<IDataHubRequestMessageValidateHandler, DataHubRequestMessageValidateHandler>();
            container.RegisterSingleton<IIdmDataHubNotificationService, IdmDataHubNotificationService>();
            container.RegisterSingleton<ITServiceDataHubNotificationService, TServiceDataHubNotificationService>();
            container.RegisterSingleton<IRemoteProgressNotificationService, RemoteProgressNotificationService>();
            container.RegisterSingleton<IRemoteProgressRequestProcessHandler, RemoteProgressRequestProcessHandler>();

            // Worker services
            container.RegisterSingleton<IDataHubEventBusinessService, DataHubEventBusinessService>();
            container.RegisterSingleton<IHeartBeatBusinessService, HeartBeatBusinessService>();
            container.RegisterSingleton<IPasswordResetBusinessService, PasswordResetBusinessService>();
            container.RegisterSingleton<INotificationHubClientService, NotificationHubClientService>();
            container.RegisterSingleton<IFirmwareAutomaticUpdateService, FirmwareAutomaticUpdateService>();

            // Firmware and certificates
            container.RegisterSingleton<IFirmwareService, FirmwareService>();
            container.RegisterSingleton<IUpdateSystemImageService, UpdateSystemImageService>();
            container.RegisterSingleton<IUpdateNetcoreAppService, UpdateNetcoreAppService>();
            container.RegisterSingleton<IUpdateCertificatesService, UpdateCertificatesService>();
            container.RegisterSingleton<ICustomCACertificatesService, CustomCACertificatesService>();
            container.RegisterSingleton<IFirmwareUpdateSettingGetHandler, FirmwareUpdateSettingGetHandler>();
            container.RegisterSingleton<IFirmwareUpdateSettingUpdateHandler, FirmwareUpdateSettingUpdateHandler>();
            container.RegisterSingleton<IFirmwareUpdateStateGetHandler, FirmwareUpdateStateGetHandler>();
            container.RegisterSingleton<IFirmwareUpdateStateUpdateHandler, FirmwareUpdateStateUpdateHandler>();
            container.RegisterSingleton<IFirmwareUpdateFinalProgressSendHandler, FirmwareUpdateFinalProgressSendHandler>();
            container.RegisterSingleton<IFirmwareUpdateRemoteProgressExecuteHandler, FirmwareUpdateRemoteProgressExecuteHandler>();

            // Network and system settings
            container.RegisterSingleton<INetworkService, NetworkService>();
            container.RegisterSingleton<INetworkTcpDumpService, NetworkTcpDumpService>();
            container.RegisterSingleton<INetworkMonitorService, NetworkMonitorService>();
            container.RegisterSingleton<INetworkCheckDhcpService, NetworkCheckDhcpService>();
            container.RegisterSingleton<INameserverService, NameserverService>();
            container.RegisterSingleton<IHostnameService, HostnameService>();
            container.RegisterSingleton<IHostnameUIService, HostnameUIService>();
            container.RegisterSingleton<IWirelessLanService, WirelessLanService>();
            container.RegisterSingleton<IWirelessLanHardwareService, WirelessLanHardwareService>();
            container.RegisterSingleton<IMobilfunkService, MobilfunkService>();
            container.RegisterSingleton<IMobilfunkHardwareService, MobilfunkHardwareService>();
            container.RegisterSingleton<IMobilfunkHardwareAdapterService, MobilfunkHardwareAdapterService>();
            container.RegisterSingleton<IMobilfunkMccMncService, MobilfunkMccMncService>();
            container.RegisterSingleton<IVpnService, VpnService>();
            container.RegisterSingleton<ISystemzeitService, SystemzeitService>();
            container.RegisterSingleton<ISpeedtestService, SpeedtestService>();

            // Speech output
            container.RegisterType<IAudioFactoryService, AudioFactoryAzureService>();
            // Unlike its neighbours, IAudioFactoryService above is registered with RegisterType
            // and so is transient: each resolve yields a new AudioFactoryAzureService.
            container.RegisterSingleton<IAudioFactoryServiceFactory, AudioFactoryServiceFactory>();
            container.RegisterSingleton<IAudiofileFactoryService, AudiofileFactoryService>();
            container.RegisterSingleton<IAudiofileConvertService, AudiofileConvertMp3Service>();
            container.RegisterSingleton<IAudioPlayerServiceFactory, AudioPlayerServiceFactory>();
            container.RegisterSingleton<ISprachausgabeService, SprachausgabeService>();
        }

        /// <summary>
        /// What the services take from the host, registered here unless the host did: the
        /// configuration, the telemetry client, the named HTTP clients and the object mapper.
        /// </summary>
        private static void RegisterInfrastructure(IUnityContainer container)
        {
            // A configuration the host registered takes precedence and is copied into
            // ConfigHelper. Static readers such as CreateJwtValidationParameters then see the same
            // settings the container hands out.
            if (container.IsRegistered<IConfiguration>())
            {
                ConfigHelper.Configuration = container.Resolve<IConfiguration>();
            }
            else
            {
                // Otherwise ConfigHelper's own configuration becomes the container's
                // IConfiguration, so both stay one object either way.
                container.RegisterInstance(ConfigHelper.Configuration);
            }

            if (!container.IsRegistered<TelemetryClient>())
            {
                // Gives the services that take a TelemetryClient one to resolve when the host
                // registered none; its configuration is a new, default TelemetryConfiguration.
                container.RegisterInstance(new TelemetryClient(new TelemetryConfiguration()));
            }

            if (!container.IsRegistered<IHttpClientFactory>())
            {
                // A private ServiceCollection provides IHttpClientFactory for a container built
                // without the host; both named clients are defined on it, and the resulting
                // factory instance is put into the container.
                var services = new ServiceCollection();
                services.AddHttpClient(GlobalConst.RenbetixDefaultHttpClientName);
                services.AddHttpClient(GlobalConst.DisabledSslValidationHttpClientName)
                    .ConfigurePrimaryHttpMessageHandler(() => new HttpClientHandler
                    {
                        ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator
                    });
                // AddHttpClient registers IHttpClientFactory in the collection, so
                // GetRequiredService finds it here.
                container.RegisterInstance(services.BuildServiceProvider().GetRequiredService<IHttpClientFactory>());
            }

            // The web app registers its own mapper (base, door and time controller maps) first.
            if (!container.IsRegistered<IMapper>())
            {
                // The mapper is built once, on first resolve rather than here, so the assemblies
                // loaded by then decide which MapConfig classes join.
                container.RegisterFactory<IMapper>(_ => CreateMapper(), new ContainerControlledLifetimeManager());
            }
        }

        /// <summary>
        /// One mapper for the base service and the controllers: the base maps plus those of every
        /// loaded LORVENIA assembly with a static MapConfig.Initialize(IMapperConfigurationExpression).
        /// </summary>
        private static IMapper CreateMapper()
        {
            // An assembly is kept when its name starts with "LORVENIA." (ordinal, case-sensitive)
            // and it is not this assembly, whose maps MapConfigBaseService adds itself. A type
            // named MapConfig in any namespace of such an assembly is picked, and only if it has a
            // public static Initialize taking one IMapperConfigurationExpression. Any other
            // signature gives null from GetMethod and is dropped by the check below.
            var controllerMapConfigs = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetName().Name?.StartsWith("LORVENIA.", StringComparison.Ordinal) == true && a != typeof(UnityConfigBaseService).Assembly)
                .SelectMany(a => a.GetTypes().Where(t => t.Name == "MapConfig"))
                .Select(t => t.GetMethod("Initialize", BindingFlags.Public | BindingFlags.Static, new[] { typeof(IMapperConfigurationExpression) }))
                .Where(m => m != null)
                .ToArray();

            return new MapperConfiguration(cfg =>
            {
                // The base maps go in first, then each controller's, all into one configuration,
                // so a single IMapper covers them.
                MapConfigBaseService.Initialize(cfg);
                foreach (var initialize in controllerMapConfigs)
                {
                    // Initialize is static, so the target is null and cfg is the only argument.
                    initialize!.Invoke(null, new object[] { cfg });
                }
            }).CreateMapper();
        }

        /// <summary>
        /// The JWTs of the Authentication service are checked against the settings of section
        /// "Authentication": Issuer, Audience and the symmetric SigningKey.
        /// </summary>
        private static Microsoft.IdentityModel.Tokens.TokenValidationParameters CreateJwtValidationParameters()
        {
            // Read from ConfigHelper.Configuration, which RegisterInfrastructure has aligned with
            // the container's IConfiguration.
            var section = ConfigHelper.Configuration.GetSection("Authentication");
            var signingKey = section["SigningKey"];
            // The issuer and audience checks are each switched on only when their setting has a
            // value, so an empty Audience turns the audience check off. The SigningKey text
            // becomes key bytes through UTF-8. The signing key and the token lifetime are always
            // validated.
            return new Microsoft.IdentityModel.Tokens.TokenValidationParameters
            {
                ValidIssuer = section["Issuer"],
                ValidateIssuer = !string.IsNullOrEmpty(section["Issuer"]),
                ValidAudience = section["Audience"],
                ValidateAudience = !string.IsNullOrEmpty(section["Audience"]),
                IssuerSigningKey = string.IsNullOrEmpty(signingKey) ? null : new Microsoft.IdentityModel.Tokens.SymmetricSecurityKey(System.Text.Encoding.UTF8.GetBytes(signingKey)),
                ValidateIssuerSigningKey = true,
                ValidateLifetime = true
            };
        }

        private static void SetContainer(IUnityContainer container)
        {
            // Each public step calls this first, so a null container fails here before any
            // registration is made.
            if (container == null) throw new ArgumentNullException(nameof(container));

            // The container being configured is the program's; a program configures one.
            _Container = container;
        }
    }
}
