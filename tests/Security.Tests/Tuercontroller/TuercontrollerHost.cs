using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using RENBETIX.Extensions.BerechtigungsProfil;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using Security.Tests.Berechtigung;
using Unity;
using TcUnityConfig = LORVENIA.Tuercontroller.Service.Configuration.UnityConfig;

namespace Security.Tests.Tuercontroller
{
    /// <summary>
    /// The door controller as the web app builds it: the base service's container in a device home folder below
    /// the temp folder, the door controller's registrations on top, the databases migrated. The RS485 bus is the
    /// libhw.so stand-in; <see cref="Present"/> holds a transponder to a reader. The base service keeps its
    /// container, the running hardware and the driver process-wide, so the tests share one host.
    /// </summary>
    [CollectionDefinition(nameof(TuercontrollerHost), DisableParallelization = true)]
    public sealed class TuercontrollerCollection : ICollectionFixture<TuercontrollerHost>
    {
    }

    public sealed class TuercontrollerHost : IDisposable
    {
        private static readonly RSA ProfilKey = RSA.Create(2048);

        private readonly string _HomeDir = Directory.CreateTempSubdirectory("tuercontroller").FullName;

        public IUnityContainer Container { get; } = new UnityContainer();

        public TuercontrollerHost()
        {
            _Eingang = new Lazy<bool>(AddEingang);
            Environment.SetEnvironmentVariable("ctihomedir", _HomeDir);
            // The identity the device's hardware data names: a door controller TCI12.
            Directory.CreateDirectory(Path.Combine(_HomeDir, "hw_data"));
            File.WriteAllText(Path.Combine(_HomeDir, "hw_data", "device_identity.json"), "{\"SerialNumber\":\"TC-TEST-1\",\"DeviceType\":\"TCI12\"}");
            // The device's system scripts are the stand-ins of stubs/DeviceScripts.
            var scripts = Directory.CreateDirectory(Path.Combine(_HomeDir, "shellscripts")).FullName;
            foreach (var script in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "DeviceScripts")))
            {
                File.Copy(script, Path.Combine(scripts, Path.GetFileName(script)));
                File.SetUnixFileMode(Path.Combine(scripts, Path.GetFileName(script)), (UnixFileMode)0x1ED); // rwxr-xr-x
            }
            UnityConfigBaseService.ConfigureLogging(Container);
            UnityConfigBaseService.RegisterIModelConfiguration(Container);
            UnityConfigBaseService.RegisterRepositories(Container);
            UnityConfigBaseService.RegisterTypes(Container);
            TcUnityConfig.RegisterTypes(Container);
            // The web app also registers the time recording terminal, whose parts the base service takes in; this
            // host has none.
            Container.RegisterInstance(Fake<IZTSystemInfoService>.Create());
            Container.RegisterInstance(Fake<IZWClientFactoryService>.Create());
            Container.RegisterInstance(Fake<IZeiterfassungscontrollerService>.Create());
            Container.RegisterInstance(Fake<IZeiterfassungscontrollerCleanupService>.Create());
            Container.RegisterInstance(Fake<IZeiterfassungscontrollerFactoryDefaultService>.Create());
            Container.RegisterInstance(Fake<IZTDeviceRegisterDataService>.Create());

            // The base service keeps the device's identity, registration, settings and sign-in process-wide; this
            // device reads its own, also when another device's tests ran before in this process.
            Resolve<ITCSystemInfoService>().Deinit();
            Resolve<IDeviceIdentityService>().Deinit();
            Resolve<IDeviceRegisterService>().Deinit();
            Resolve<IEinstellungService>().Deinit();
            Resolve<IDeviceAuthenticationStateService>().Logout();

            Directory.CreateDirectory(Container.Resolve<IModelConfiguration>().DataDirPath);
            Container.Resolve<IDevicecontrollerConfigurationDBContextFactory>().DataBaseMigrate();
            Container.Resolve<IDevicecontrollerEventsDBContextFactory>().DataBaseMigrate();
            Container.Resolve<ITuercontrollerConfigurationDBContextFactory>().DataBaseMigrate();
        }

        public T Resolve<T>() => Container.Resolve<T>();

        private readonly Lazy<bool> _Eingang;

        /// <summary>
        /// Sets up once: the reader with I/O box at 1.1 and the standard entrance "Haupteingang" (global token E1)
        /// in the standard profile.
        /// </summary>
        public void EnsureEingang() => _ = _Eingang.Value;

        private bool AddEingang()
        {
            var profil = Resolve<IProfilTuerControllerService>().GetStandardProfil();
            var geraet = Resolve<IGeraeteService>().Add(new GeraeteModel
            {
                Name = "Leser Haupteingang",
                Adresse = "1.1",
                RefIdGeraeteDefinition = WandleserMitIOBox,
                RefIdProfilTuerController = profil.Id,
                LastModifier = "Test",
            });
            Resolve<IEingangService>().Add(new EingangModel
            {
                Name = "Haupteingang",
                RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                RefIdProfilTuerController = profil.Id,
                RefIdGeraet_Leser = geraet.Id,
                RefIdGeraet_IO = geraet.Id,
                RefTokenGlobalEingang = "E1",
                RefNameGlobalEingang = "Haupteingang",
                FreigabezeitInSec = 5,
                EingangParameter = [],
                LastModifier = "Test",
            });

            return true;
        }

        /// <summary>
        /// The permission profile in which Anna (P1, transponder 0A0B0C0D) may pass E1, signed.
        /// </summary>
        public void LoadProfil()
        {
            var berechtigungsprofil = new Berechtigungsprofil { Version = "8.0", Name = "TC Test" };
            berechtigungsprofil.Eingaenge.Add(new Eingang { Token = "E1", GlobalName = "Haupteingang" });
            var person = new Person { Token = "P1", Name = "Anna" };
            person.IdentMedien.Add(new IdentMedium { Key = "0A0B0C0D" });
            person.PersonenZeitRegeln.Add(new PersonZeitRegel { RefToken = "E1" });
            berechtigungsprofil.Personen.Add(person);
            LoadProfil(berechtigungsprofil);
        }

        public static readonly Guid WandleserMitIOBox = Guid.Parse("da100fff-ffff-0000-1000-000000000000");

        /// <summary>
        /// Loads a permission profile signed with <see cref="ProfilKey"/>, the key the device is set to trust.
        /// </summary>
        public void LoadProfil(Berechtigungsprofil profil)
        {
            var signierungGet = Resolve<IProfilSignierungGetHandler>();
            var signierung = signierungGet.GetByScope(ProfilSignierungScopeEnum.Berechtigungsprofil);
            signierung.Mode = ProfilSignierungModeEnum.Manual;
            signierung.Key = ProfilKey.ExportSubjectPublicKeyInfoPem();
            Resolve<IProfilSignierungEditHandler>().Edit(signierung);

            var saved = BerechtigungsprofilDokument.Save(profil);
            Assert.True(saved.IsSuccess, string.Join("; ", saved.Messages.Select(m => m.Message)));
            var signature = ProfilKey.SignData(saved.Dokument, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var signed = new XDocument(new XElement("SignedData",
                new XElement("Data", Convert.ToBase64String(saved.Dokument)),
                new XElement("Signature", Convert.ToBase64String(signature))));

            Assert.True(Resolve<IBerechtigungService>().UpdateV2(Encoding.UTF8.GetBytes(signed.ToString()), DateTimeOffset.Now, isSigned: true, throwException: true));
        }

        /// <summary>
        /// A transponder held to the reader at the RS485 address bus.device.
        /// </summary>
        public static void Present(int bus, int device, string transponder)
        {
            var json = $"{{\"iEventTyp\":1,\"iEventSubTyp\":6,\"iBusAdr\":{bus},\"iDeviceAdr\":{device},\"iPortNr\":0,\"cData\":\"{transponder}\",\"cCSN_Hex\":\"{transponder}\"}}";
            Assert.Equal(1, HwStub_SendEvent(json));
        }

        /// <summary>
        /// The action sets the bus received since the last call, as the JSON the driver got.
        /// </summary>
        public static string[] TakeActions()
        {
            return Marshal.PtrToStringAnsi(HwStub_TakeActions())!.Split('\n', StringSplitOptions.RemoveEmptyEntries);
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

        public void Dispose()
        {
            Resolve<IHardwareService>().Stop();
            try
            {
                Directory.Delete(_HomeDir, true);
            }
            catch (IOException)
            {
                // A database file may still be held open by the pool of another test.
            }
        }

        [DllImport("libhw.so")]
        private static extern int HwStub_SendEvent(string json);

        [DllImport("libhw.so")]
        private static extern IntPtr HwStub_TakeActions();
    }
}
