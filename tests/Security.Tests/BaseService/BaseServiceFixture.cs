using LORVENIA.Base.Service.Configuration;
using LORVENIA.Interfaces.Base.Accessors;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using Microsoft.Extensions.Configuration;
using Security.Tests.Clients;
using Unity;

namespace Security.Tests.BaseService
{
    /// <summary>
    /// The base service (054) as the web app starts it: a Unity container with the host's settings and directory, the
    /// four UnityConfigBaseService steps and the registrations of the time terminal and the door controller (which
    /// bring the HAL of 060), then ApplicationInitializeService.Initialize on an empty home directory ('ctihomedir'),
    /// which migrates both databases. The device is the simulated time terminal, its cloud the stand-in
    /// stubs/CloudServices. The base service keeps its container and paths
    /// process-wide, so these tests run alone.
    /// </summary>
    public sealed class BaseServiceFixture : IAsyncLifetime
    {
        public const string SerialNumber = "SIM-0001";

        public CloudServicesFixture Cloud { get; } = new();

        public string HomeDir { get; } = Path.Combine(Path.GetTempPath(), "basesvc-" + Guid.NewGuid().ToString("N"));

        public IUnityContainer Container { get; private set; }

        public string DataDir => Path.Combine(HomeDir, "netcoreapp", "App_Data");

        public T Resolve<T>() => Container.Resolve<T>();

        public async Task InitializeAsync()
        {
            await Cloud.InitializeAsync();

            Directory.CreateDirectory(Path.Combine(HomeDir, "hw_data"));
            File.WriteAllText(Path.Combine(HomeDir, "hw_data", "device_identity.json"),
                $"{{\"SerialNumber\":\"{SerialNumber}\",\"DeviceType\":\"{EnumDeviceIdentityDeviceTypes.ZTSimulator}\"}}");
            // The system script API version the network settings ask for, as in the web app's sample device home.
            File.WriteAllText(Path.Combine(HomeDir, "hw_data", "system_version.json"), "{\"SysApiVersion\":\"1.2\"}");
            // The device's system scripts are the stand-ins of stubs/DeviceScripts.
            var scripts = Directory.CreateDirectory(Path.Combine(HomeDir, "shellscripts")).FullName;
            foreach (var script in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "DeviceScripts")))
            {
                File.Copy(script, Path.Combine(scripts, Path.GetFileName(script)));
                File.SetUnixFileMode(Path.Combine(scripts, Path.GetFileName(script)), (UnixFileMode)0x1ED); // rwxr-xr-x
            }
            Environment.SetEnvironmentVariable("ctihomedir", HomeDir);

            var container = new UnityContainer();
            UnityConfigBaseService.ConfigureLogging(container);
            // What the web app registers before the base service: its settings (appsettings.json), its mapper
            // (the base maps and the controllers' event maps) and its directory.
            container.RegisterInstance<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AppSettings:DefaultIdmServiceUrl"] = Cloud.BaseUrl,
                ["AppSettings:FromMail"] = "device@example.org",
                ["AppSettings:ToMail"] = "support@example.org",
                ["SmtpSettings:Server"] = "127.0.0.1",
                ["SmtpSettings:ServerPort"] = "2525",
                ["SmtpSettings:ServerSecurity"] = "None",
                ["SmtpSettings:ServerLogin"] = "sink",
                ["SmtpSettings:ServerLoginPassword"] = "sink",
                ["Authentication:SigningKey"] = Cloud.State<Microsoft.Extensions.Configuration.IConfiguration>()["Authentication:SigningKey"],
                ["Authentication:Issuer"] = "CloudServices",
                ["Authentication:Audience"] = "RENBETIX"
            }).Build());
            container.RegisterInstance<IWebAppDirectoryAccessor>(new WebAppDirectory(Path.Combine(HomeDir, "netcoreapp")));

            UnityConfigBaseService.RegisterIModelConfiguration(container);
            UnityConfigBaseService.RegisterRepositories(container);
            UnityConfigBaseService.RegisterTypes(container);
            LORVENIA.Zeiterfassungscontroller.Service.Configuration.UnityConfig.RegisterTypes(container);
            LORVENIA.Zeiterfassungscontroller.Service.Configuration.UnityConfig.RegisterTypesBerechtigungRepro(container);
            LORVENIA.Tuercontroller.Service.Configuration.UnityConfig.RegisterTypes(container);
            Container = container;

            // The base service keeps the device's identity, registration, sign-in and settings in static caches (one
            // device per process); another host of this test run may have filled them.
            container.Resolve<IDeviceIdentityService>().Deinit();
            container.Resolve<IDeviceRegisterService>().Deinit();
            container.Resolve<IDeviceAuthenticationStateService>().Logout();
            container.Resolve<IEinstellungService>().Deinit();

            container.Resolve<IApplicationInitializeService>().Initialize();
        }

        public async Task DisposeAsync()
        {
            await Cloud.DisposeAsync();
            try { Directory.Delete(HomeDir, true); } catch (IOException) { }
        }

        private sealed class WebAppDirectory(string path) : IWebAppDirectoryAccessor
        {
            public DirectoryInfo GetWebAppRootDirectory() => new(path);
        }
    }

    [CollectionDefinition(nameof(BaseServiceCollection), DisableParallelization = true)]
    public class BaseServiceCollection : ICollectionFixture<BaseServiceFixture>
    {
    }
}
