using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System.IdentityModel.Tokens.Jwt;
using CloudServices.DataHub;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using Microsoft.Data.Sqlite;
using RENBETIX.Extensions.Authentication.Extensions;
using Security.Tests.Clients;
using Microsoft.EntityFrameworkCore;
using RENBETIX.Core.BusinessLayer;

namespace Security.Tests.BaseService
{
    [Collection(nameof(BaseServiceCollection))]
    public class BaseServiceTests(BaseServiceFixture fixture)
    {
        [Fact]
        public void StartUp_MigratesBothDatabasesFromEmptyToTheModel()
        {
            // Each factory call gives a new context, which the test disposes; both databases are
            // checked the same way in the loop below.
            using var config = fixture.Resolve<IDevicecontrollerConfigurationDBContextFactory>().CreateDbContext();
            using var events = fixture.Resolve<IDevicecontrollerEventsDBContextFactory>().CreateDbContext();

            foreach (DbContext db in new DbContext[] { config, events })
            {
                // No pending and at least one applied migration shows the start-up ran the
                // migrations; EnsureCreated would leave no migration history and fail the second
                // check.
                Assert.Empty(db.Database.GetPendingMigrations());
                Assert.NotEmpty(db.Database.GetAppliedMigrations());

                // Every table and column of the model is in the database.
                var connection = (SqliteConnection)db.Database.GetDbConnection();
                connection.Open();
                // Entity types mapped to no table return a null table name and are skipped.
                foreach (var entity in db.Model.GetEntityTypes().Where(e => e.GetTableName() != null))
                {
                    var columns = new HashSet<string>();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT name FROM pragma_table_info($table)";
                        command.Parameters.AddWithValue("$table", entity.GetTableName());
                        using var reader = command.ExecuteReader();
                        while (reader.Read()) columns.Add(reader.GetString(0));
                    }
                    Assert.True(columns.Count > 0, $"table {entity.GetTableName()} missing");
                    // SQLite has no schemas, so the table is identified with a null schema and
                    // each property is checked by its store column name.
                    var table = Microsoft.EntityFrameworkCore.Metadata.StoreObjectIdentifier.Table(entity.GetTableName()!, null);
                    foreach (var property in entity.GetProperties())
                        Assert.Contains(property.GetColumnName(table), columns);
                }
            }

            // The seed rows came with the migrations.
            Assert.NotNull(fixture.Resolve<IEinstellungService>().GetByName(EnumEinstellungNamen.Sprachausgabe.ToString()));
            // Enumerating the DbSet queries the table, so a table that exists but lacks its seed
            // rows still fails here.
            Assert.NotEmpty(config.TAB_MOBILFUNK_MCCMNC);
        }

        [Fact]
        public void Login_AcceptsThePasswordOfTheFileAndItsToken_RejectsAnother()
        {
            // Both password files are rewritten, so contents left by earlier tests in the shared
            // data directory do not carry over; the admin file holds one line of the form
            // user:hash:role.
            File.WriteAllText(Path.Combine(fixture.DataDir, "TC.Password.txt"), "");
            File.WriteAllText(Path.Combine(fixture.DataDir, "admin.password.txt"),
                "admin:" + LORVENIA.Base.Service.BusinessLayer.Services.Security.CryptoHelper.CreateHashV2("Geheim-123") + ":Experte\n");
            var authorization = fixture.Resolve<IAuthorizationService>();

            // Authenticate takes only a password, so the account returned is the line whose stored
            // hash matches it, with its name and role.
            var principal = authorization.Authenticate("Geheim-123");
            Assert.Equal("admin", principal.User.LoginName);
            Assert.Equal(EnumRole.Experte, principal.User.Role);
            // The token the login cookie carries identifies the user again.
            Assert.Equal("admin", authorization.Authorize(principal.AuthToken)!.User.LoginName);

            // This password differs only in the case of its first letter, so the check must be
            // case-sensitive; a failed login throws, while an unknown token gives null.
            Assert.Throws<BusinessLayerException>(() => authorization.Authenticate("geheim-123"));
            Assert.Null(authorization.Authorize("not a token"));
        }

        [Fact]
        public void Setting_WrittenIsReadBackFromTheDatabase()
        {
            var settings = fixture.Resolve<IEinstellungService>();
            var setting = settings.GetByName(EnumEinstellungNamen.Sprachausgabe.ToString());
            // Flipping the flag gives a changed value whatever an earlier test left in the shared
            // database.
            setting.IsEnabled = !setting.IsEnabled;
            setting.Wert = "de-DE";
            settings.Edit(setting);

            // Deinit runs before the read, so the value must come from the database and not from
            // what the service held.
            settings.Deinit();
            var readBack = settings.GetByName(EnumEinstellungNamen.Sprachausgabe.ToString());
            Assert.Equal(setting.IsEnabled, readBack.IsEnabled);
            Assert.Equal("de-DE", readBack.Wert);
        }

        [Fact]
        public void NetworkSettings_MalformedStaticAddressIsRefused()
        {
            var network = fixture.Resolve<INetworkService>();
            // The third octet, 300, is out of range, and the last part contains a letter; the
            // expected message is the resource text formatted with the address exactly as given.
            var ex = Assert.Throws<BusinessLayerException>(() => network.EditNetworkSettings(
                new NetworkV4Model { InterfaceName = "eth0", IpAdresse = "192.168.300.7x", Netzmaske = "255.255.255.0" }));
            Assert.Equal(string.Format(LORVENIA.Interfaces.Resources.InterfacesTexts.NetzwerkEinstellungModel_MetaData_FormatRENBETIX_FKeyIPv4AdressFormat, "192.168.300.7x"), ex.Message);
        }

        [Fact]
        public void NetworkSettings_StaticAddressWithoutGatewayIsReadBack()
        {
            var conf = Directory.CreateDirectory(Path.Combine(fixture.HomeDir, "conf")).FullName;
            // The interfaces file starts with eth0 on DHCP, so the edit has to turn it into a
            // static entry that has no gateway.
            File.WriteAllLines(Path.Combine(conf, "netzwerk.conf"), new[] { "auto lo", "iface lo inet loopback", "", "auto eth0", "iface eth0 inet dhcp" });

            fixture.Resolve<INetworkService>().EditNetworkSettings(
                new NetworkV4Model { InterfaceName = "eth0", IsEnabled = true, IpAdresse = "192.168.10.7", Netzmaske = "255.255.255.0", UseDefaultMtuSize = true });

            // The entry is read back through the network repository, not taken from the model that
            // was passed in.
            var entry = fixture.Resolve<LORVENIA.Base.Service.PersistenceLayer.Interfaces.INetworkRepository>().Get("eth0");
            Assert.Equal("192.168.10.7", entry?.IpAdresse);
            Assert.Equal("255.255.255.0", entry?.Netzmaske);
        }

        [Fact]
        public void WlanSettings_SsidWithUmlautIsStoredAsEntered()
        {
            var conf = Directory.CreateDirectory(Path.Combine(fixture.HomeDir, "conf")).FullName;
            // A minimal supplicant file with one empty network block is the starting state for the
            // edit.
            File.WriteAllLines(Path.Combine(conf, "wpa_supplicant.conf"), new[] { "ctrl_interface=/var/run/wpa_supplicant", "update_config=1", "", "network={", "}" });

            var stored = fixture.Resolve<LORVENIA.Base.Service.PersistenceLayer.Interfaces.IWpaSupplicantLinuxRepository>().Edit(
                new LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models.WpaSupplicantEntry
                {
                    Ssid = "Büro-WLAN", PreSharedKey = "geheim-123",
                    AuthenticationMode = LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums.WirelessLanAuthenticationmodeEnum.WPA2_PSK
                });

            // The umlaut must come back unchanged, so any encoding or escaping step that altered
            // it fails here.
            Assert.Equal("Büro-WLAN", stored.Ssid);
        }

        [Fact]
        public void Event_StoredIsFetchedUntilDeleted()
        {
            var add = fixture.Resolve<IEnrollFingerEventAddHandler>();
            var get = fixture.Resolve<IEnrollFingerEventGetHandler>();
            // DateTimeOffset equality compares the instant, so the stored time may come back in
            // another offset and still pass.
            var time = new DateTimeOffset(2025, 3, 4, 10, 15, 0, TimeSpan.FromHours(1));

            var stored = add.Add(new EnrollFingerEventModel { EventTime = time, PersonToken = "P-7", FingerprintData = "{\"finger\":1}", FingerJSONVersion = 2 });

            var fetched = get.Get(stored.Id);
            Assert.Equal(time, fetched.EventTime);
            Assert.Equal("P-7", fetched.PersonToken);
            Assert.Equal("{\"finger\":1}", fetched.FingerprintData);
            Assert.Equal(2, fetched.FingerJSONVersion);
            // The stored event must also be among the results listed for its person token.
            Assert.Contains(get.GetAllForPersonToken("P-7", 10, false, null, null, true), e => e.Id == stored.Id);
        }

        /// <summary>Registration as the web page does it, with the user's sign-in at the cloud.</summary>
        private void RegisterAtTheCloud()
        {
            var jwt = fixture.Cloud.SignInUser();
            var user = new JwtSecurityTokenHandler().ReadJwtToken(jwt).GetAuthenticationModel();
            var principal = new AuthPrincipalModel(jwt, true, user.UserName, user.MandantToken, user.MandantKurzname);
            var register = fixture.Resolve<IDeviceRegisterService>();
            var model = register.CreateRegisterDeviceModelForIdm(fixture.Cloud.BaseUrl, principal);
            model.ZwmZeiterfassungsgeraetToken = "ZT-1";
            model.RegisterDeviceState = EnumRegisterDeviceState.IdmUriEntered;
            Assert.NotNull(register.Register(model, principal));
        }

        [Fact]
        public void Speedtest_DownloadReportsTheSizeOfTheDataTheDataHubReturned()
        {
            RegisterAtTheCloud();

            var speedtest = fixture.Resolve<ISpeedtestService>();
            // Starts the test for every DataHub service the registered device sees; Assert.Single
            // below then requires exactly one result.
            speedtest.StartTest(speedtest.GetDataHubServices().Select(s => s.ServiceToken).ToArray());
            // Polls every 500 ms for at most 240 rounds, about two minutes; a null or unfinished
            // result keeps waiting, and a timeout shows up as a failed assertion below.
            for (var i = 0; i < 240 && speedtest.GetResult()?.IsCompleted != true; i++)
                Thread.Sleep(500);

            var download = Assert.Single(speedtest.GetResult().SpeedtestResults).SpeedtestDownloadResult;
            Assert.True(download.IsSucceeded, download.Message);
            // The test message the DataHub stand-in holds and hands back.
            var message = Assert.Single(fixture.Cloud.State<DataHubState>().Query(false, "SpeedtestModel", BaseServiceFixture.SerialNumber, null, null, null, null));
            Assert.Equal(message.Data.Length, download.SizeBytes);
        }

        [Fact]
        public void DataHubSync_StartedWithTheSystem_SendsTheStoredEventsOfARegisteredDeviceAndMarksThemSent()
        {
            var sync = fixture.Resolve<IDataHubEventBusinessService>();
            // An unregistered device has nowhere to send to.
            Assert.Throws<BusinessLayerException>(() => sync.ForceSyncBuchungen());

            RegisterAtTheCloud();

            var stored = fixture.Resolve<IEnrollFingerEventAddHandler>().Add(new EnrollFingerEventModel
            {
                EventTime = DateTimeOffset.Now, PersonToken = "P-9", FingerprintData = "{\"finger\":3}", FingerJSONVersion = 2
            });

            // The system's start runs the sync on its schedule; nothing has to force it.
            var system = fixture.Resolve<IDevicecontrollerBaseService>();
            // StartSystem runs the scheduled sync; StopSystem in the finally block stops it even
            // if polling throws, so the shared fixture is not left running.
            system.StartSystem();
            try
            {
                // Polls every 500 ms for at most 60 rounds, about 30 seconds, until no event is
                // left undeleted, since sent events are marked deleted.
                for (var i = 0; i < 60 && fixture.Resolve<IEnrollFingerEventGetHandler>().GetNotDeletedCount() > 0; i++)
                    Thread.Sleep(500);
            }
            finally
            {
                system.StopSystem("test");
            }

            // Received enrolment messages are queried by the fixture's tenant token, and the new
            // event is recognised by its person token within the data.
            var received = fixture.Cloud.State<DataHubState>().Query(true, "EnrollFingerModel", null, CloudServicesFixture.MandantToken, null, null, null);
            Assert.Contains(received, e => e.Data.Contains("P-9"));
            Assert.True(fixture.Resolve<IEnrollFingerEventGetHandler>().Get(stored.Id).IsDeleted);
            Assert.Equal(0, fixture.Resolve<IEnrollFingerEventGetHandler>().GetNotDeletedCount());
        }
    }
}
