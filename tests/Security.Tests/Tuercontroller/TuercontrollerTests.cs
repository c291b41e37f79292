/*
 * Drives the door controller through the shared host: start, transponders presented on the bus,
 * montage mode, person management and device validation. Results are read back in two ways: stored
 * access events, filtered to entrance E1, and the action sets the bus stub recorded. The host and
 * its event store are shared by every test in the collection, so tests compare event counts before
 * and after instead of absolute numbers. Each test that starts the controller stops it in
 * `finally`.
 */
using System.Text.Json;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using RENBETIX.Core.BusinessLayer;

namespace Security.Tests.Tuercontroller
{
    /// <summary>
    /// The door controller started for its standard profile with one entrance whose reader and I/O box sit at
    /// RS485 address 1.1.
    /// </summary>
    [Collection(nameof(TuercontrollerHost))]
    public class TuercontrollerTests
    {
        /// <summary>
        /// Output port numbers that the tests look for in the recorded bus actions.
        /// </summary>
        private const int _TuerRelaisPort = 11;
        private const int _HupePort = 4;

        private readonly TuercontrollerHost _Host;

        public TuercontrollerTests(TuercontrollerHost host) => _Host = host;

        /// <summary>
        /// Returns one entry per matching stored event, read from at most 1000 events. Callers use
        /// only `Length`. A null person matches events of any person.
        /// </summary>
        private int[] Stored(EnumTCEventType type, string person = null)
        {
            return _Host.Resolve<ITCEventGetHandler>().GetAll(1000, false, null, null, false)
                .Where(e => e.EingangToken == "E1" && e.EventType == (int)type && (person == null || e.PersonToken == person))
                .Select(e => e.EventType).ToArray();
        }

        /// <summary>
        /// Each recorded set is a JSON object with an "Aktionen" array. All sets are flattened into
        /// one list of actions.
        /// </summary>
        private static JsonElement[] Actions(IEnumerable<string> actionSets)
        {
            return actionSets.SelectMany(set => JsonDocument.Parse(set).RootElement.GetProperty("Aktionen").EnumerateArray()).ToArray();
        }

        /// <summary>
        /// Counts the actions on the port whose `iAktionsTyp` is 1.
        /// </summary>
        private static int Enabled(JsonElement[] actions, int port)
        {
            return actions.Count(a => a.GetProperty("iPortNr").GetInt32() == port && a.GetProperty("iAktionsTyp").GetInt32() == 1);
        }

        /// <summary>
        /// Starts the door controller and waits until the reader booted after the bus reset; only then does the
        /// entrance check transponders. The profile is stored, not held, as after a restart of the device.
        /// </summary>
        private ITuercontrollerStartService Start()
        {
            _Host.EnsureEingang();
            _Host.LoadProfil();
            // Drops the profiles held in memory so that `Start` must load the stored one.
            _Host.Resolve<IBerechtigungService>().DeInitBerechtigungsprofile();
            // Counted before start, so only a boot caused by this start ends the wait.
            var boots = Stored(EnumTCEventType.ModulBoot).Length;
            var startService = _Host.Resolve<ITuercontrollerStartService>();
            startService.Start();
            TuercontrollerHost.WaitUntil(() => Stored(EnumTCEventType.ModulBoot).Length > boots, "boot of the reader");
            return startService;
        }

        [Fact]
        public void PermittedTransponderOpensTheDoorAndBothAccessEventsAreStored()
        {
            var startService = Start();
            try
            {
                Assert.True(startService.IsRunning());
                // Exactly one device is configured, the reader at 1.1, and it must report Ok.
                var status = Assert.Single(_Host.Resolve<IHardwareService>().GetGeraeteStatus());
                Assert.Equal(GeraeteStatusEnumV2.Ok, status.Status);
                var granted = Stored(EnumTCEventType.ZutrittFreigeben, "P1").Length;
                var denied = Stored(EnumTCEventType.ZutrittVerweigern).Length;
                // Discards actions recorded earlier, so the next call sees only this test's
                // actions.
                TuercontrollerHost.TakeActions();

                TuercontrollerHost.Present(1, 1, "0A0B0C0D");
                TuercontrollerHost.WaitUntil(() => Stored(EnumTCEventType.ZutrittFreigeben, "P1").Length > granted, "access granted");
                // This code is not in the profile, so it must be denied.
                TuercontrollerHost.Present(1, 1, "0E0E0E0E");
                TuercontrollerHost.WaitUntil(() => Stored(EnumTCEventType.ZutrittVerweigern).Length > denied, "access denied");
                // Gives the trailing bus actions time to arrive before they are taken.
                Thread.Sleep(300);

                Assert.Equal(granted + 1, Stored(EnumTCEventType.ZutrittFreigeben).Length);
                Assert.Equal(denied + 1, Stored(EnumTCEventType.ZutrittVerweigern).Length);
                // One relay enable for two transponders shows that only the permitted one opened
                // the door.
                Assert.Equal(1, Enabled(Actions(TuercontrollerHost.TakeActions()), _TuerRelaisPort));
                // While the controller runs, at least one factory-reset precondition is not met.
                // After `Stop` all are met again.
                Assert.False(_Host.Resolve<ITuercontrollerFactoryDefaultService>().GetFactoryDefaultResetPreconditions().All(p => p.IsConditionComplied));
            }
            finally
            {
                startService.Stop();
            }

            Assert.False(startService.IsRunning());
            Assert.True(_Host.Resolve<ITuercontrollerFactoryDefaultService>().GetFactoryDefaultResetPreconditions().All(p => p.IsConditionComplied));
        }

        [Fact]
        public void MontageModeRestartsTheProfileAndKeepsTheHornSilent()
        {
            var startService = Start();
            try
            {
                var hardwareService = _Host.Resolve<IHardwareService>();
                var boots = Stored(EnumTCEventType.ModulBoot).Length;
                // Montage mode restarts the profile, which reboots the reader. That boot is
                // awaited before presenting.
                hardwareService.EnableMontageModus(null);
                Assert.NotEmpty(hardwareService.GetMontageModusAktivBisInfo());
                TuercontrollerHost.WaitUntil(() => Stored(EnumTCEventType.ModulBoot).Length > boots, "boot after the restart");
                var granted = Stored(EnumTCEventType.ZutrittFreigeben, "P1").Length;
                TuercontrollerHost.TakeActions();

                TuercontrollerHost.Present(1, 1, "0A0B0C0D");
                TuercontrollerHost.WaitUntil(() => Stored(EnumTCEventType.ZutrittFreigeben, "P1").Length > granted, "access granted");
                Thread.Sleep(300);

                var actions = Actions(TuercontrollerHost.TakeActions());
                Assert.Equal(1, Enabled(actions, _TuerRelaisPort));
                // In montage mode no action at all touches the horn port.
                Assert.DoesNotContain(actions, a => a.GetProperty("iPortNr").GetInt32() == _HupePort);
            }
            finally
            {
                startService.Stop();
            }

            // After `Stop` no montage end time is reported any more.
            Assert.Empty(_Host.Resolve<IHardwareService>().GetMontageModusAktivBisInfo());
        }

        [Fact]
        public void GalsalixPersonIsStoredWithItsEntranceAndReadBack()
        {
            _Host.EnsureEingang();
            var einstellungService = _Host.Resolve<IEinstellungService>();
            var einstellung = einstellungService.GetByName(EnumTCEinstellungNamen.BerechtigungsManagementActive.ToString());
            einstellung.IsEnabled = true;
            // Person management is off by default. It is switched on here and off again in
            // `finally`, so other tests see the default.
            einstellungService.Edit(einstellung);
            var service = _Host.Resolve<IBerechtigungsManagementService>();
            // Exactly one entrance exists, the one `EnsureEingang` created.
            var eingang = Assert.Single(service.GetAllEingaengeForStandardProfilTuerController());
            var person = new GALSALIXPersonModel
            {
                Vorname = "Berta",
                Nachname = "Beispiel",
                TransponderCodierung = "0F0F0F0F",
                TransponderAufdruck = "Karte 7",
                Eingaenge = [new GALSALIXPersonEingangModel { EingangId = eingang.Id }],
            };
            try
            {
                service.Add(person);

                var stored = service.Get(person.Id);
                Assert.Equal(("Berta", "Beispiel", "0F0F0F0F", "Karte 7"), (stored.Vorname, stored.Nachname, stored.TransponderCodierung, stored.TransponderAufdruck));
                Assert.Equal(eingang.Id, Assert.Single(stored.Eingaenge).EingangId);
            }
            finally
            {
                // Deletes the person so later tests in the shared store do not see it.
                service.Delete(person.Id);
                einstellung.IsEnabled = false;
                einstellungService.Edit(einstellung);
            }
        }

        [Fact]
        public void DeviceWithAnAddressOutsideTheBusIsRefusedWithItsText()
        {
            var profil = _Host.Resolve<IProfilTuerControllerService>().GetStandardProfil();

            // The reader's address "3.1" lies outside the bus, so adding it is refused with a
            // business-layer exception.
            var error = Assert.Throws<BusinessLayerException>(() => _Host.Resolve<IGeraeteService>().Add(new GeraeteModel
            {
                Name = "Leser",
                Adresse = "3.1",
                RefIdGeraeteDefinition = TuercontrollerHost.WandleserMitIOBox,
                RefIdProfilTuerController = profil.Id,
                LastModifier = "Test",
            }));
            // Checks the start of the message text shown to the user.
            Assert.Contains("Die Adresse", error.Message);
        }
    }
}
