using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Simulator.Adapter;
using LORVENIA.Interfaces.Base.Accessors;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using Microsoft.Extensions.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using Newtonsoft.Json;
using Security.Tests.Clients;
using Unity;
using ZtUnityConfig = LORVENIA.Zeiterfassungscontroller.Service.Configuration.UnityConfig;

namespace Security.Tests.Zeiterfassung
{
    /// <summary>
    /// The time-recording terminal as the web app builds it: the base service's container in a device home folder
    /// below the temp folder with the terminal's registrations on top, the base databases migrated, a simulator
    /// device identity. The base service keeps its container and paths process-wide, so these tests run alone.
    /// </summary>
    [CollectionDefinition(nameof(TerminalHost), DisableParallelization = true)]
    public sealed class TerminalCollection : ICollectionFixture<TerminalHost>
    {
    }

    public sealed class TerminalHost : IDisposable
    {
        public string HomeDir { get; } = Directory.CreateTempSubdirectory("zeiterfassung").FullName;

        public IUnityContainer Container { get; } = new UnityContainer();

        public string DataDir { get; }

        public CloudServicesFixture Cloud { get; } = new();

        public TerminalHost()
        {
            Cloud.InitializeAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("ctihomedir", HomeDir);
            var identity = new { SerialNumber = "ZT-SIM-1", DeviceType = EnumDeviceIdentityDeviceTypes.ZTSimulator.ToString() };
            Directory.CreateDirectory(Path.Combine(HomeDir, "hw_data"));
            File.WriteAllText(Path.Combine(HomeDir, "hw_data", "device_identity.json"), JsonConvert.SerializeObject(identity));
            // The device's system scripts are the stand-ins of stubs/DeviceScripts.
            var scripts = Directory.CreateDirectory(Path.Combine(HomeDir, "shellscripts")).FullName;
            foreach (var script in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "DeviceScripts")))
            {
                File.Copy(script, Path.Combine(scripts, Path.GetFileName(script)));
                File.SetUnixFileMode(Path.Combine(scripts, Path.GetFileName(script)), (UnixFileMode)0x1ED); // rwxr-xr-x
            }

            UnityConfigBaseService.ConfigureLogging(Container);
            // What the web app registers before the base service: its settings and its directory.
            Container.RegisterInstance<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AppSettings:DefaultIdmServiceUrl"] = Cloud.BaseUrl,
                ["AppSettings:FromMail"] = "device@example.org",
                ["AppSettings:ToMail"] = "support@example.org",
                ["SmtpSettings:Server"] = "127.0.0.1",
                ["SmtpSettings:ServerPort"] = "2525",
                ["SmtpSettings:ServerSecurity"] = "None",
                ["SmtpSettings:ServerLogin"] = "sink",
                ["SmtpSettings:ServerLoginPassword"] = "sink",
                // The device checks the tokens of its cloud with the cloud's key.
                ["Authentication:SigningKey"] = Cloud.State<IConfiguration>()["Authentication:SigningKey"],
                ["Authentication:Issuer"] = "CloudServices",
                ["Authentication:Audience"] = "RENBETIX"
            }).Build());
            Container.RegisterInstance<IWebAppDirectoryAccessor>(new WebAppDirectory(Path.Combine(HomeDir, "netcoreapp")));
            UnityConfigBaseService.RegisterIModelConfiguration(Container);
            UnityConfigBaseService.RegisterRepositories(Container);
            UnityConfigBaseService.RegisterTypes(Container);
            ZtUnityConfig.RegisterTypes(Container);
            ZtUnityConfig.RegisterTypesBerechtigungRepro(Container);
            // The web app also registers the door controller (with the hardware abstraction layer); it is not started on
            // a time terminal.
            LORVENIA.Tuercontroller.Service.Configuration.UnityConfig.RegisterTypes(Container);

            // The base service keeps the device's identity, registration, settings and sign-in process-wide; this
            // device reads its own, also when another device's tests ran before in this process.
            Resolve<IDeviceIdentityService>().Deinit();
            Resolve<IDeviceRegisterService>().Deinit();
            Resolve<IEinstellungService>().Deinit();
            Resolve<IDeviceAuthenticationStateService>().Logout();
            Resolve<IApplicationInitializeService>().Initialize();
            // The terminal's factory profile, which the firmware puts beside the application.
            DataDir = Resolve<IModelConfiguration>().DataDirPath;
            Directory.CreateDirectory(Path.Combine(DataDir, "FactoryDefault"));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "App_Data", "FactoryDefault", "zeprofil.xml"), Path.Combine(DataDir, "FactoryDefault", "zeprofil.xml"));

            Assert.Equal(EnumRegisterDeviceState.Registered, Register()?.RegisterDeviceState);
            Resolve<IDeviceControllerLifecycle>().Start();
            Assert.True(Terminal.IsRunning());
        }

        public T Resolve<T>() => Container.Resolve<T>();

        /// <summary>
        /// Registers the device at the cloud stand-in as the time terminal ZT-1, signed in as its user, the way the
        /// web app's registration page does.
        /// </summary>
        public RegisterDeviceModel Register()
        {
            var principal = new AuthPrincipalModel(Cloud.SignInUser(), true, "admin", CloudServicesFixture.MandantToken, "DEMO");
            var registerService = Resolve<IDeviceRegisterService>();
            var model = registerService.CreateRegisterDeviceModelForIdm(Cloud.BaseUrl, principal);
            model.ZwmZeiterfassungsgeraetToken = "ZT-1";
            return registerService.Register(model, principal);
        }

        public IZeiterfassungscontrollerService Terminal => Resolve<IZeiterfassungscontrollerService>();

        public SimulatorMain Simulator => SimulatorMain.Current;

        /// <summary>The reader of the simulated terminal reports that it has booted, which ends the boot screen.</summary>
        public void Boot() => Simulator.Raise(new EreignisModel { EreignisTyp = EnumPortEreignisTyp.BootCompleted, EreignisZeit = DateTimeOffset.Now });

        /// <summary>A transponder held to the simulated terminal's reader.</summary>
        public void Present(string transponder) => Simulator.Raise(new EreignisIdentmediumModel
        {
            EreignisTyp = EnumPortEreignisTyp.TRANSPONDER, EreignisZeit = DateTimeOffset.Now, IdentMedium = transponder, Adresse = "ZT1#0"
        });

        /// <summary>A booking key of the simulated terminal, carrying the button id the display was given.</summary>
        public void Press(string buttonId) => Simulator.Raise(new EreignisTasteModel
        {
            EreignisTyp = EnumPortEreignisTyp.HID_KeyDown, EreignisZeit = DateTimeOffset.Now, TastenTyp = EreignisTasteTypesEnum.Taste1, TastenValue = buttonId
        });

        /// <summary>A profile document signed as the management signs it (RSA, SHA-256, PKCS#1).</summary>
        public static byte[] Sign(string profil, RSA key)
        {
            var data = Encoding.UTF8.GetBytes(profil);
            var signed = new XDocument(new XElement("SignedData",
                new XElement("Data", Convert.ToBase64String(data)),
                new XElement("Signature", Convert.ToBase64String(key.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)))));
            return Encoding.UTF8.GetBytes(signed.ToString());
        }

        /// <summary>Sets how the device checks the signature of a time-recording profile.</summary>
        public void SetSigning(ProfilSignierungModeEnum mode, string key)
        {
            var signierung = Resolve<IProfilSignierungGetHandler>().GetByScope(ProfilSignierungScopeEnum.ZEProfil);
            signierung.Mode = mode;
            signierung.Key = key;
            Resolve<IProfilSignierungEditHandler>().Edit(signierung);
        }
        public static void WaitUntil(Func<bool> condition, string what, int seconds = 30)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, "Timeout waiting for " + what);
                Thread.Sleep(50);
            }
        }

        private sealed class WebAppDirectory(string path) : IWebAppDirectoryAccessor
        {
            public DirectoryInfo GetWebAppRootDirectory() => new(path);
        }

        public void Dispose()
        {
            try
            {
                Resolve<IDeviceControllerLifecycle>().Stop("test");
                Cloud.DisposeAsync().GetAwaiter().GetResult();
                Directory.Delete(HomeDir, true);
            }
            catch (IOException)
            {
                // A database file may still be held open by a pool.
            }
        }
    }
}
