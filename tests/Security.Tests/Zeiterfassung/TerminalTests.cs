/*
 * Tests drive a time-recording terminal through a shared host fixture that holds the dependency
 * container, a terminal simulator and cloud-side states. Employee profiles are built as XML and
 * loaded as bytes, either directly, signed with an RSA key, or as a Base64 message in the data
 * hub. Bookings are made by presenting a transponder and pressing a button on the simulator, then
 * checked in storage, in the last-event list and in the data hub. Signing tests set a mode and
 * restore it to None in finally, so later tests on the shared host can load unsigned profiles
 * again.
 */
using System.Security.Cryptography;
using System.Text;
using CloudServices.DataHub;
using CloudServices.Zk;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Extensions.ZW.Abstracts.Enums;

namespace Security.Tests.Zeiterfassung
{
    /// <summary>
    /// The terminal registered at the cloud stand-in as ZT-1 and started by the base service's lifecycle on the
    /// simulator, with profiles of one employee and the actions Kommen and Gehen.
    /// </summary>
    [Collection(nameof(TerminalHost))]
    public class TerminalTests
    {
        /// <summary>
        /// Shared by every test in the collection, so profiles loaded and bookings made by one test
        /// stay visible to the others.
        /// </summary>
        private readonly TerminalHost _Host;

        public TerminalTests(TerminalHost host) => _Host = host;

        /// <summary>
        /// Each test passes its own person token and transponder, so its employee differs from
        /// those loaded by other tests on the shared host. Kommen is CHECK_IN in column 1 and Gehen
        /// is CHECK_OUT in column 2.
        /// </summary>
        private static string Profil(string personToken, string transponder) => $"""
            <ZEProfil>
              <Name>Terminal 1</Name>
              <Standort>Eingang</Standort>
              <MandantToken>MANDANT-DEMO</MandantToken>
              <BookingRepeatedWarning>true</BookingRepeatedWarning>
              <ZEBuchungAktionen>
                <ZEBuchungAktion><Name>Kommen</Name><AnzeigeName>Kommen</AnzeigeName><Type>CHECK_IN</Type>
                  <Kategorien><Kategorie>Alle</Kategorie></Kategorien><Sortierung>1</Sortierung><SortierungZeile>1</SortierungZeile><SortierungSpalte>1</SortierungSpalte></ZEBuchungAktion>
                <ZEBuchungAktion><Name>Gehen</Name><AnzeigeName>Gehen</AnzeigeName><Type>CHECK_OUT</Type>
                  <Kategorien><Kategorie>Alle</Kategorie></Kategorien><Sortierung>2</Sortierung><SortierungZeile>1</SortierungZeile><SortierungSpalte>2</SortierungSpalte></ZEBuchungAktion>
              </ZEBuchungAktionen>
              <ZEMitarbeiterProfil>
                <ZEMitarbeiter><PersonToken>{personToken}</PersonToken><Vorname>Anna</Vorname><Nachname>Muster</Nachname>
                  <Kategorien><Kategorie>Alle</Kategorie></Kategorien>
                  <ZEIdentmedien><ZEIdentmedium><Type>CARD</Type><Data>{transponder}</Data></ZEIdentmedium></ZEIdentmedien>
                </ZEMitarbeiter>
              </ZEMitarbeiterProfil>
            </ZEProfil>
            """;

        /// <summary>
        /// Resolved from the host on each access rather than held in a field.
        /// </summary>
        private IZWMBusinessService Zwm => _Host.Resolve<IZWMBusinessService>();

        [Fact]
        public void TransponderBookingIsStoredShownAsLastEventAndSentToTheDataHub()
        {
            // The unsigned profile must be accepted, with true returned, before the terminal is
            // booted and the card is presented.
            Assert.True(Zwm.UpdateZEProfil(Encoding.UTF8.GetBytes(Profil("P-ANNA", "04A1B2C3")), DateTimeOffset.Now));
            _Host.Boot();

            _Host.Present("04A1B2C3");
            // The booking screen counts as shown once the simulator page has a set_bookingData
            // property, which holds the buttons as a JSON array.
            TerminalHost.WaitUntil(() => _Host.Simulator.PageProperties.ContainsKey("set_bookingData"), "the booking screen");
            var buttons = JArray.Parse(_Host.Simulator.PageProperties["set_bookingData"]);
            // Buttons with empty text are dropped, so only the named ones are compared, in their
            // order.
            Assert.Equal(["Kommen", "Gehen"], buttons.Select(b => (string)b["ButtonText"]).Where(t => t != ""));
            // The press goes by the button's ID, which is looked up through its text.
            _Host.Press((string)buttons.First(b => (string)b["ButtonText"] == "Kommen")["ButtonID"]);

            var events = _Host.Resolve<IZTEventGetHandler>();
            // The test polls for the last event instead of reading it right after the press.
            TerminalHost.WaitUntil(() => Zwm.GetLastEvent("P-ANNA", IdentityTypeEnum.PersonToken) != null, "the stored booking");
            // Single fails unless exactly one booking exists for P-ANNA.
            var booking = events.GetAllForPersonToken("P-ANNA", 10, true, null, null, true).Single();
            Assert.Equal(BuchungsTypeEnum.CHECK_IN, booking.BuchungType);
            Assert.Equal("Kommen", booking.BuchungaktionName);
            var lastEvent = Zwm.GetLastEvent("P-ANNA", IdentityTypeEnum.PersonToken);
            Assert.Equal(BuchungsTypeEnum.CHECK_IN, lastEvent.BuchungTyp);
            // The last-event list must hold exactly one entry for this person token.
            Assert.Single(_Host.Resolve<IZTLastEventService>().GetAll(), e => e.IdentityToken == "P-ANNA");

            // Forcing the sync pushes the stored booking, and the query then expects exactly one
            // BuchungModel entry for device ZT-SIM-1.
            Assert.Equal(EnumWorkerServiceResult.SUCCEEDED, _Host.Resolve<IDataHubEventBusinessService>().ForceSyncBuchungen());
            var sent = _Host.Cloud.State<DataHubState>().Query(true, "BuchungModel", "ZT-SIM-1", null, null, null, null).Single();
            var buchung = JObject.Parse(sent.Data);
            Assert.Equal("Kommen", (string)buchung["ZEBuchungAktionName"]);
            Assert.Equal("ZT-SIM-1", (string)buchung["DeviceInfo"]);
        }

        [Fact]
        public void ProfilWithABadSignatureIsRefusedAndOneSignedWithTheStoredKeyLoaded()
        {
            // Only the public half of key is configured, so a profile signed with otherKey must
            // not verify.
            using var key = RSA.Create(2048);
            using var otherKey = RSA.Create(2048);
            _Host.SetSigning(ProfilSignierungModeEnum.Manual, key.ExportSubjectPublicKeyInfoPem());
            try
            {
                var forged = TerminalHost.Sign(Profil("P-EVE", "0EEEEEEE"), otherKey);
                Assert.Throws<BusinessLayerException>(() => Zwm.UpdateZEProfil(forged, DateTimeOffset.Now, isSigned: true));
                // In Manual mode an unsigned profile is refused as well.
                Assert.Throws<BusinessLayerException>(() => Zwm.UpdateZEProfil(Encoding.UTF8.GetBytes(Profil("P-EVE", "0EEEEEEE")), DateTimeOffset.Now));
                // Neither refused profile may leave its employee behind.
                Assert.Null(Zwm.GetMitarbeiterByPersonToken("P-EVE"));

                Assert.True(Zwm.UpdateZEProfil(TerminalHost.Sign(Profil("P-BEN", "0BBBBBBB"), key), DateTimeOffset.Now, isSigned: true));
                Assert.NotNull(Zwm.GetMitarbeiterByPersonToken("P-BEN"));
            }
            finally
            {
                // Restoring None here keeps a failed assertion from leaving Manual mode active for
                // the other tests.
                _Host.SetSigning(ProfilSignierungModeEnum.None, null);
            }
        }

        [Fact]
        public void AutomaticSigningDownloadsTheKeyOfTheManagement()
        {
            // No key is passed, so the key has to come from the cloud's ZkState.
            _Host.SetSigning(ProfilSignierungModeEnum.Automatic, null);
            try
            {
                var signed = TerminalHost.Sign(Profil("P-CARL", "0CCCCCCC"), _Host.Cloud.State<ZkState>().Rsa);
                Assert.True(Zwm.UpdateZEProfil(signed, DateTimeOffset.Now, isSigned: true));
                Assert.NotNull(Zwm.GetMitarbeiterByPersonToken("P-CARL"));
                var stored = _Host.Resolve<IProfilSignierungGetHandler>().GetByScope(ProfilSignierungScopeEnum.ZEProfil);
                // The stored key is the XML form of the public key whose private half signed the
                // profile.
                Assert.Equal(_Host.Cloud.State<ZkState>().PublicKeyXml, stored.Key);
                Assert.Equal("127.0.0.1", stored.LastKeySource);
            }
            finally
            {
                _Host.SetSigning(ProfilSignierungModeEnum.None, null);
            }
        }

        [Fact]
        public void ProfilSentThroughTheDataHubIsLoaded()
        {
            // Data carries the profile XML as Base64, and IsSignedData false marks it as unsigned.
            var message = JsonConvert.SerializeObject(new { Data = Convert.ToBase64String(Encoding.UTF8.GetBytes(Profil("P-DORA", "0DDDDDDD"))), IsSignedData = false });
            // Device ZT-SIM-1 and MANDANT-DEMO match the terminal and the profile's MandantToken.
            _Host.Cloud.State<DataHubState>().Add(false, "ZeiterfassungsprofilModel", message, DateTimeOffset.UtcNow, "ZT-SIM-1", "MANDANT-DEMO", null);

            Assert.Equal(EnumWorkerServiceResult.SUCCEEDED, _Host.Resolve<IDataHubZEMessageBusinessService>().SyncZEProfil("test", forceSync: true));
            Assert.NotNull(Zwm.GetMitarbeiterByPersonToken("P-DORA"));
            // The employee must also appear in the profile XML content read back from the service.
            Assert.Contains("P-DORA", Encoding.UTF8.GetString(Zwm.GetZEProfileXmlFileContent()));
        }

        [Fact]
        public void StopAndStartRestartsTheTerminalOnTheSimulator()
        {
            // After Stop, both the simulator and the registered hardware devices are gone.
            _Host.Terminal.Stop();
            Assert.False(_Host.Terminal.IsRunning());
            Assert.Null(_Host.Simulator);
            Assert.Empty(_Host.Resolve<IHardwareDeviceParameterService>().GetAllDevices());

            _Host.Terminal.Start();
            Assert.True(_Host.Terminal.IsRunning());
            Assert.True(_Host.Simulator.IsRunning);
            // Boot is repeated after Start, just as after the first start.
            _Host.Boot();
        }
    }
}
