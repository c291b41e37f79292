/*
 * Builds a BerechtigungService over the XML file repository in a temp folder that belongs to one
 * test. Fakes answer from this class's fields and record saved signing settings and TC events in
 * lists. Profiles are built in code, saved to XML by BerechtigungsprofilDokument, and optionally
 * wrapped in a signed envelope. They are loaded with UpdateV2 and then checked with
 * PruefeBerechtigung at given hours of a fixed day. The signing fake returns the same _Signierung
 * object for its scope, so a test may change its mode or key before or after CreateService and the
 * next load sees the change.
 */
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using LORVENIA.Berechtigung.Abstractions.Interfaces;
using LORVENIA.Berechtigung.Repositories;
using LORVENIA.Berechtigung.Services;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using RENBETIX.Extensions.BerechtigungsProfil;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;

namespace Security.Tests.Berechtigung
{
    /// <summary>
    /// The permission service as the door controller registers it: the XML file repository in a data folder, the
    /// profile loader and the RSA check; the database-backed handlers around it answer from memory.
    /// </summary>
    public class BerechtigungServiceTests : IDisposable
    {
        /// <summary>
        /// The signer whose public key is the stored signing key. The other two keys give
        /// signatures the service must refuse and serve as keys offered by the ZKM fake.
        /// </summary>
        private static readonly RSA _ProfilKey = RSA.Create(2048);
        private static readonly RSA _OtherKey = RSA.Create(2048);
        private static readonly RSA _ThirdKey = RSA.Create(2048);
        /// <summary>
        /// Midnight of a fixed day at the machine's current offset, so AddHours(10) is 10:00 for
        /// the profile's "08:00"–"17:00" style rules.
        /// </summary>
        private static readonly DateTimeOffset _Monday = new DateTimeOffset(2025, 6, 2, 0, 0, 0, DateTimeOffset.Now.Offset);

        /// <summary>
        /// Created anew for each test instance and deleted with its contents in Dispose.
        /// </summary>
        private readonly string _DataDir = Directory.CreateTempSubdirectory("berechtigung").FullName;
        /// <summary>
        /// The stored signing setting: scope ZK, Manual mode, and the public key of _ProfilKey.
        /// Tests change Mode and Key on this very object.
        /// </summary>
        private readonly ProfilSignierungModel _Signierung = new() { Scope = ProfilSignierungScopeEnum.ZK, Mode = ProfilSignierungModeEnum.Manual, Key = PublicKey(_ProfilKey) };
        /// <summary>
        /// Every object passed to the edit handler's Edit, in call order. The ZKM test counts these
        /// to see when a key was saved.
        /// </summary>
        private readonly List<ProfilSignierungModel> _EditedSignierungen = new();
        /// <summary>
        /// Every TC event the service adds. The first test expects exactly one after a successful
        /// load.
        /// </summary>
        private readonly List<TCEventModel> _TcEvents = new();
        /// <summary>
        /// Null until a test sets it. The ZKM fake reads the field at call time, so later
        /// assignments take effect without a new service.
        /// </summary>
        private PublicRsaKeyModel _ZkmKey;

        public void Dispose() => Directory.Delete(_DataDir, true);

        private BerechtigungService CreateService()
        {
            // "get_DataDirPath" is the getter of DataDirPath. The repository keeps
            // berechtigungprofil.xml there, where the tests read it back.
            var modelConfiguration = Fake<IModelConfiguration>.Create(("get_DataDirPath", _ => _DataDir));
            // Only the ZK scope has a setting. Any other scope gets null.
            var signierungGet = Fake<IProfilSignierungGetHandler>.Create(("GetByScope", a => (ProfilSignierungScopeEnum)a[0] == _Signierung.Scope ? _Signierung : null));
            var signierungEdit = Fake<IProfilSignierungEditHandler>.Create(("Edit", a => { _EditedSignierungen.Add((ProfilSignierungModel)a[0]); return a[0]; }));
            var tcEventAdd = Fake<ITCEventAddHandler>.Create(("Add", a => { _TcEvents.Add((TCEventModel)a[0]); return a[0]; }));
            var systemService = Fake<ISystemService>.Create(("EditTC", _ => new SystemModel()));
            var zkmKeyGet = Fake<IZKMPublicRsaKeyGetHandler>.Create(("Get", _ => _ZkmKey));

            // DeInitBerechtigungsprofile runs before the service is handed out, so each test
            // begins with no profile loaded by itself.
            var service = new BerechtigungService(new BerechtigungXmlFileRepository(modelConfiguration), signierungGet, tcEventAdd, systemService, zkmKeyGet, signierungEdit);
            service.DeInitBerechtigungsprofile();
            return service;
        }

        /// <summary>
        /// PEM text of the public key. Keys are compared as these strings, as in the ZKM test.
        /// </summary>
        private static string PublicKey(RSA rsa) => rsa.ExportSubjectPublicKeyInfoPem();

        /// <summary>
        /// Entrance E1 open to Anna (transponder 0x1234, PIN 4711) on every day from 08:00 to 17:00, to Ben
        /// (transponder 0x5678, PIN 1111) always, and to every transponder 0x78?? from 06:00 to 07:00.
        /// </summary>
        private static Berechtigungsprofil Profil(params EingangZeitRegel[] eingangZeitRegeln)
        {
            var profil = new Berechtigungsprofil { Version = "8.0", Name = "TC Nord", Standort = "Halle 1" };
            var eingang = new Eingang { Token = "E1", GlobalName = "Haupteingang" };
            eingang.EingangZeitRegeln.AddRange(eingangZeitRegeln);
            profil.Eingaenge.Add(eingang);
            profil.Personen.Add(Person("P1", "0x1234", "4711", new PersonZeitRegel { RefToken = "E1", ZeitVon = "08:00", ZeitBis = "17:00" }));
            profil.Personen.Add(Person("P2", "0x5678", "1111", new PersonZeitRegel { RefToken = "E1" }));
            // "0x78??" is a pattern key for any transponder 0x78 plus two characters. This person
            // has no PIN.
            profil.Personen.Add(Person("P9", "0x78??", null, new PersonZeitRegel { RefToken = "E1", ZeitVon = "06:00", ZeitBis = "07:00" }));
            return profil;
        }

        private static Person Person(string token, string transponder, string pin, PersonZeitRegel zeitRegel)
        {
            var person = new Person { Token = token, Name = token };
            person.IdentMedien.Add(new IdentMedium { Key = transponder });
            // A PIN medium is added only when a PIN is given, typed PinVerifikation. The
            // transponder medium keeps the default type.
            if (pin != null)
            {
                person.IdentMedien.Add(new IdentMedium { Key = pin, Typ = EnumIdentMediumTyp.PinVerifikation });
            }
            person.PersonenZeitRegeln.Add(zeitRegel);
            return person;
        }

        private static byte[] Xml(Berechtigungsprofil profil)
        {
            var saved = BerechtigungsprofilDokument.Save(profil);
            // On a failed save the assertion message lists the document's messages.
            Assert.True(saved.IsSuccess, string.Join("; ", saved.Messages.Select(m => m.Message)));
            return saved.Dokument;
        }

        /// <summary>
        /// The signed form the service checks: the profile in Base64 with its SHA-256 RSA signature.
        /// </summary>
        private static byte[] Sign(byte[] xml, RSA key, byte[] signedContent = null)
        {
            // The signature always covers the xml bytes. When signedContent is given, the Data
            // element carries those other bytes instead, so the envelope's signature no longer
            // fits its data.
            var signature = key.SignData(xml, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var document = new XDocument(new XElement("SignedData",
                new XElement("Data", Convert.ToBase64String(signedContent ?? xml)),
                new XElement("Signature", Convert.ToBase64String(signature))));
            return Encoding.UTF8.GetBytes(document.ToString());
        }

        private static bool Berechtigt(BerechtigungService service, string key, int hour, EnumPortEreignisTyp typ = EnumPortEreignisTyp.EingabeTransponder)
            => service.PruefeBerechtigung("E1", key, typ, _Monday.AddHours(hour)).IsBerechtigt;

        [Fact]
        public void SignedProfileDecidesAccessByMediumAndTimeRule()
        {
            var service = CreateService();

            // Access is decided from here on by this loaded profile.
            Assert.True(service.UpdateV2(Sign(Xml(Profil()), _ProfilKey), DateTimeOffset.Now, isSigned: true));

            var granted = service.PruefeBerechtigung("E1", "0x1234", EnumPortEreignisTyp.EingabeTransponder, _Monday.AddHours(10));
            Assert.True(granted.IsBerechtigt, granted.Message);
            Assert.Equal("P1", granted.RefId_GlobalPerson);

            // At 18:00 the medium still identifies P1, but the 08:00–17:00 rule refuses.
            var outsideTimeRule = service.PruefeBerechtigung("E1", "0x1234", EnumPortEreignisTyp.EingabeTransponder, _Monday.AddHours(18));
            Assert.False(outsideTimeRule.IsBerechtigt);
            Assert.Equal("P1", outsideTimeRule.RefId_GlobalPerson);

            var unknownMedium = service.PruefeBerechtigung("E1", "0x9999", EnumPortEreignisTyp.EingabeTransponder, _Monday.AddHours(10));
            Assert.False(unknownMedium.IsBerechtigt);
            Assert.Null(unknownMedium.RefId_GlobalPerson);
            Assert.Equal("Person mit Transponder Nummer 0x9999 nicht vorhanden", unknownMedium.Message);

            // A known medium at an entrance the profile lacks is refused with P1 named in the
            // message.
            var otherEntrance = service.PruefeBerechtigung("E2", "0x1234", EnumPortEreignisTyp.EingabeTransponder, _Monday.AddHours(10));
            Assert.False(otherEntrance.IsBerechtigt);
            Assert.Equal("Berechtigungsprofil für P1 in E2 nicht vorhanden", otherEntrance.Message);
            // The stored file holds the unwrapped profile XML, not the signed envelope.
            Assert.Equal(Xml(Profil()), File.ReadAllBytes(Path.Combine(_DataDir, "berechtigungprofil.xml")));
            Assert.Equal(new[] { ("E1", "Haupteingang") }, service.GetAllGlobalEingaenge().Select(e => (e.Token, e.GlobalName)));
            var info = service.GetBerechtigungsProfilInfo();
            Assert.True(info.IsLoaded);
            // Three persons (P1, P2, P9) and one entrance.
            Assert.Equal((3, 1), (info.PersonCount, info.EingangCount));
            Assert.Equal(40, Assert.Single(_TcEvents).EventType);
        }

        [Fact]
        public void ProfileWithBadSignatureIsRefusedAndTheLoadedOneStays()
        {
            var service = CreateService();
            // A valid profile is loaded first, so the refusals below can be shown to leave it in
            // place.
            Assert.True(service.UpdateV2(Sign(Xml(Profil()), _ProfilKey), DateTimeOffset.Now));
            var xml = Xml(Profil());
            var changed = Profil();
            changed.Personen.RemoveAll(p => p.Token == "P1");

            // Signed with a key other than the stored one: refused.
            Assert.False(service.UpdateV2(Sign(xml, _OtherKey), DateTimeOffset.Now));
            // Signed with the right key, but the data sent is a profile without P1, so the
            // signature does not match: refused.
            Assert.False(service.UpdateV2(Sign(xml, _ProfilKey, signedContent: Xml(changed)), DateTimeOffset.Now));
            // With throwException the same refusal surfaces as BusinessLayerException instead of
            // false.
            Assert.Throws<RENBETIX.Core.BusinessLayer.BusinessLayerException>(() => service.UpdateV2(Sign(xml, _OtherKey), DateTimeOffset.Now, throwException: true));

            // After three refusals Anna still gets in at 10:00, and the file still holds the first
            // profile.
            Assert.True(Berechtigt(service, "0x1234", 10));
            Assert.Equal(xml, File.ReadAllBytes(Path.Combine(_DataDir, "berechtigungprofil.xml")));
        }

        [Fact]
        public void AutomaticModeFetchesTheZkmKeyWhenTheStoredKeyDoesNotMatch()
        {
            // Automatic mode with a stored key (_OtherKey) that does not match the signer, while
            // the ZKM fake offers the signer's key from "zkm.example".
            _Signierung.Mode = ProfilSignierungModeEnum.Automatic;
            _Signierung.Key = PublicKey(_OtherKey);
            _ZkmKey = new PublicRsaKeyModel { RsaKey = PublicKey(_ProfilKey), Source = "zkm.example", Datetime = DateTimeOffset.Now };
            var service = CreateService();

            // Accepted through the ZKM key. That key and its source are then saved through one
            // Edit call.
            Assert.True(service.UpdateV2(Sign(Xml(Profil()), _ProfilKey), DateTimeOffset.Now));

            var saved = Assert.Single(_EditedSignierungen);
            Assert.Equal((PublicKey(_ProfilKey), "zkm.example"), (saved.Key, saved.LastKeySource));

            // Now the ZKM offers _OtherKey and the profile is signed with _ThirdKey. Neither key
            // fits, so the profile is refused and nothing new is saved.
            _ZkmKey = new PublicRsaKeyModel { RsaKey = PublicKey(_OtherKey) };
            Assert.False(service.UpdateV2(Sign(Xml(Profil()), _ThirdKey), DateTimeOffset.Now));
            Assert.Single(_EditedSignierungen);

            // The download takes the ZKM key (_OtherKey) into the stored setting and saves it, a
            // second Edit.
            service.DownloadSignierung();
            Assert.Equal(PublicKey(_OtherKey), _Signierung.Key);
            Assert.Equal(2, _EditedSignierungen.Count);
        }

        [Fact]
        public void UnsignedProfilesAreTakenOnlyWithSigningDisabled()
        {
            var service = CreateService();
            var xml = Xml(Profil());

            // Manual mode refuses an unsigned profile.
            Assert.False(service.UpdateV2(xml, DateTimeOffset.Now, isSigned: false));

            // In Disabled mode it is the other way round: the signed envelope is refused and the
            // plain XML is taken. The change applies to the existing service because the fake
            // returns this same object.
            _Signierung.Mode = ProfilSignierungModeEnum.Disabled;
            Assert.False(service.UpdateV2(Sign(xml, _ProfilKey), DateTimeOffset.Now, isSigned: true));
            Assert.True(service.UpdateV2(xml, DateTimeOffset.Now, isSigned: false));
            Assert.True(Berechtigt(service, "0x1234", 10));
        }

        [Fact]
        public void PinWithTransponderMustBelongToTheSamePerson()
        {
            _Signierung.Mode = ProfilSignierungModeEnum.Disabled;
            var service = CreateService();
            Assert.True(service.UpdateV2(Xml(Profil()), DateTimeOffset.Now, isSigned: false));

            // Anna's transponder with her PIN at 10:00 passes. With Ben's PIN it is refused. With
            // her PIN at 18:00 it is refused by her time rule.
            Assert.True(service.PruefeBerechtigungPinPlusTransponder("E1", "0x1234", "4711", EnumPortEreignisTyp.EingabeTransponder, _Monday.AddHours(10)).IsBerechtigt);
            Assert.False(service.PruefeBerechtigungPinPlusTransponder("E1", "0x1234", "1111", EnumPortEreignisTyp.EingabeTransponder, _Monday.AddHours(10)).IsBerechtigt);
            Assert.False(service.PruefeBerechtigungPinPlusTransponder("E1", "0x1234", "4711", EnumPortEreignisTyp.EingabeTransponder, _Monday.AddHours(18)).IsBerechtigt);
        }

        [Fact]
        public void WildcardPersonIsOnlyTheFallbackForUnknownKeys()
        {
            _Signierung.Mode = ProfilSignierungModeEnum.Disabled;
            var service = CreateService();
            var profil = Profil();
            // P3's exact key 0x7827 also fits the pattern "0x78??", but P3 may enter only from
            // 12:00 to 13:00.
            profil.Personen.Add(Person("P3", "0x7827", null, new PersonZeitRegel { RefToken = "E1", ZeitVon = "12:00", ZeitBis = "13:00" }));
            Assert.True(service.UpdateV2(Xml(profil), DateTimeOffset.Now, isSigned: false));

            // 0x78AB belongs to no one, so P9's 06:00–07:00 rule applies: yes at 6, no at 12.
            // 0x7827 is P3's, so only P3's rule counts: no at 6 despite the pattern, yes at 12.
            Assert.True(Berechtigt(service, "0x78AB", 6));
            Assert.False(Berechtigt(service, "0x78AB", 12));
            Assert.False(Berechtigt(service, "0x7827", 6));
            Assert.True(Berechtigt(service, "0x7827", 12));
        }

        [Fact]
        public void LockedEntranceLetsOnlyRulesAboveItsPriorityThrough()
        {
            _Signierung.Mode = ProfilSignierungModeEnum.Disabled;
            var service = CreateService();
            // E1 is locked (Dauersperrung) from 09:00 to 11:00, and Ben's rule gets priority
            // 20000.
            var profil = Profil(new EingangZeitRegel { Betriebsmodus = EnumBetriebsmodus.Dauersperrung, ZeitVon = "09:00", ZeitBis = "11:00" });
            profil.Personen.Single(p => p.Token == "P2").PersonenZeitRegeln[0].RegelPrio = 20000;
            Assert.True(service.UpdateV2(Xml(profil), DateTimeOffset.Now, isSigned: false));

            // The entrance's mode is the lock at 10:00 and 0 at 12:00.
            Assert.Equal((int)EnumBetriebsmodus.Dauersperrung, service.GetAktBetriebsmodusForEingang("E1", _Monday.AddHours(10)));
            Assert.Equal(0, service.GetAktBetriebsmodusForEingang("E1", _Monday.AddHours(12)));
            // Anna is refused during the lock and let in after it. Ben's rule of priority 20000
            // passes even at 10:00.
            Assert.False(Berechtigt(service, "0x1234", 10));
            Assert.True(Berechtigt(service, "0x1234", 12));
            Assert.True(Berechtigt(service, "0x5678", 10));
        }

        [Fact]
        public void EntranceGroupRuleGrantsAccessBesideARuleWithoutReference()
        {
            _Signierung.Mode = ProfilSignierungModeEnum.Disabled;
            var service = CreateService();
            var profil = Profil();
            // Group G1 holds E1. P3's rule refers to G1 by type EingangGruppe, and P3 also has a
            // second, empty rule with no reference.
            profil.EingangGruppen.Add(new EingangGruppe { Token = "G1", GlobalName = "Nord", RefEingangTokens = { "E1" } });
            var person = Person("P3", "0x4242", null, new PersonZeitRegel { RefToken = "G1", TypToken = EnumTypToken.EingangGruppe });
            person.PersonenZeitRegeln.Add(new PersonZeitRegel());
            profil.Personen.Add(person);
            Assert.True(service.UpdateV2(Xml(profil), DateTimeOffset.Now, isSigned: false));

            // The group rule grants access at E1 despite the empty rule beside it.
            Assert.True(Berechtigt(service, "0x4242", 10));
        }

        [Fact]
        public void DataHubSyncTakesTheSignedProfileOfTheLatestMessage()
        {
            var service = CreateService();
            // The signed envelope is wrapped as a BerechtigungprofilModel and sent as JSON in the
            // message's Data, tagged with the model's type name.
            var profil = RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Models.BerechtigungprofilModel.Create(Sign(Xml(Profil()), _ProfilKey), isSigned: true);
            var latest = new DataHubLatestMessageGetResponseModel
            {
                Result = EnumWorkerServiceResult.Success,
                Data = Newtonsoft.Json.JsonConvert.SerializeObject(profil),
                Type = nameof(RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Models.BerechtigungprofilModel),
                Sended = DateTimeOffset.Now
            };
            // A registered device set to take data from management, and a sign-in that lists one
            // data hub service.
            var registerDevice = Fake<IDeviceRegisterService>.Create(("GetRegisterDeviceModel", _ => new RegisterDeviceModel { RegisterDeviceState = EnumRegisterDeviceState.Registered, IsActiveGetDataFromManagement = true }));
            var authentication = Fake<IDeviceAuthenticationV2Service>.Create(("GetAuthenticationModel", _ => new DeviceAuthenticationModel
            {
                AuthPrincipalModel = new AuthPrincipalModel("token", true),
                DataHubServices = new[] { new IdentityManagement.Service.NSwag.IdmServiceModel() }
            }));
            // The latest message is offered only for the profile message type. Any other type gets
            // null.
            var latestMessage = Fake<IDataHubLatestMessageGetHandler>.Create(("Get", a => ((DataHubLatestMessageGetRequestModel)a[0]).DataHubMessageType == typeof(RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Models.BerechtigungprofilModel) ? latest : null));
            var sync = new BerechtigungsprofilDataHubBusinessService(Fake<IClientFactoryService>.Create(), Fake<AutoMapper.IMapper>.Create(), Fake<ISystemInfoService>.Create(),
                Fake<IIdentityManagementService>.Create(), service, Fake<IScheduleService>.Create(), registerDevice, authentication, Fake<IDeviceIdentityService>.Create(),
                Fake<IDataHubBusinessService>.Create(), latestMessage, new LORVENIA.Base.Service.BusinessLayer.Handlers.DataHubMessageDeserializeHandler());

            // forceSync makes the sync load the message's profile, after which Anna gets in.
            Assert.Equal(EnumWorkerServiceResult.Success, sync.SyncBerechtigungprofil("test", forceSync: true));
            Assert.True(Berechtigt(service, "0x1234", 10));

            // The next message holds an empty profile signed with the wrong key. The sync reports
            // SyncDataEmpty and the earlier profile stays in force.
            latest.Data = Newtonsoft.Json.JsonConvert.SerializeObject(RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Models.BerechtigungprofilModel.Create(Sign(Xml(new Berechtigungsprofil { Version = "8.0" }), _OtherKey), isSigned: true));
            Assert.Equal(EnumWorkerServiceResult.SyncDataEmpty, sync.SyncBerechtigungprofil("test", forceSync: true));
            Assert.True(Berechtigt(service, "0x1234", 10));
        }

        [Fact]
        public void FactoryDefaultReplacesTheActiveProfile()
        {
            _Signierung.Mode = ProfilSignierungModeEnum.Disabled;
            var service = CreateService();
            Assert.True(service.UpdateV2(Xml(Profil()), DateTimeOffset.Now, isSigned: false));
            // The factory profile shipped with the test output is copied into the data folder's
            // FactoryDefault subfolder.
            var factoryDefault = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "App_Data", "FactoryDefault", "berechtigungprofil.xml"));
            Directory.CreateDirectory(Path.Combine(_DataDir, "FactoryDefault"));
            File.WriteAllBytes(Path.Combine(_DataDir, "FactoryDefault", "berechtigungprofil.xml"), factoryDefault);

            // After the restore Ben is refused, the active profile has no persons, and the stored
            // file equals the factory bytes.
            Assert.True(service.RestoreFactoryDefault());

            Assert.False(Berechtigt(service, "0x5678", 10));
            Assert.Equal(0, service.GetBerechtigungsProfilInfo().PersonCount);
            Assert.Equal(factoryDefault, service.GetBerechtigungsXmlFileContent());
        }
    }
}
