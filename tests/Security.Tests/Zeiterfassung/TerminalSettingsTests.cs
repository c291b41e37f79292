/*
 * Runs against one TerminalHost shared by the whole collection, whose container and running
 * terminal persist between tests; the collection disables parallel runs. Each test changes
 * settings through services from the container and checks the result. The results checked are
 * profile colours and logo, hardware parameters written to a simulator file, an icon archive
 * upload, and factory resets. The resets must clear bookings and restore the factory profile that
 * the host copied into DataDir. Data left behind by one test, such as an uploaded profile, is
 * visible to later ones unless a reset clears it.
 */
using System.IO.Compression;
using System.Text;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using Newtonsoft.Json.Linq;
using RENBETIX.Extensions.ZW.Abstracts.Enums;

namespace Security.Tests.Zeiterfassung
{
    /// <summary>
    /// Design, hardware parameters, icon library and factory reset of the terminal started on the simulator.
    /// </summary>
    [Collection(nameof(TerminalHost))]
    public class TerminalSettingsTests
    {
        // A 1x1 pixel PNG.
        private const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==";

        /// <summary>
        /// The collection's single host, passed in by xUnit to every test class in it.
        /// </summary>
        private readonly TerminalHost _Host;

        public TerminalSettingsTests(TerminalHost host) => _Host = host;

        /// <summary>
        /// Resolved again from the host's container on each use.
        /// </summary>
        private IZWMBusinessService Zwm => _Host.Resolve<IZWMBusinessService>();

        [Fact]
        public void CorporateDesignAndLogoOfTheProfileAreApplied()
        {
            // The logo arrives as a data URI. The test expects the stored file to hold exactly the
            // decoded PNG bytes, without the data: prefix.
            var profil = $"""
                <ZEProfil><Name>Terminal 1</Name><BookingRepeatedWarning>true</BookingRepeatedWarning>
                  <CorporateDesign><IsActivated>true</IsActivated><PrimaryColor>#112233</PrimaryColor><SecondaryColor>#445566</SecondaryColor></CorporateDesign>
                  <CorporateIdentity><IsActivated>true</IsActivated><LogoKaroBase64>data:image/png;base64,{Png}</LogoKaroBase64></CorporateIdentity>
                </ZEProfil>
                """;
            // UpdateZEProfil returns false when it rejects the profile, which fails the test
            // before any style is checked.
            Assert.True(Zwm.UpdateZEProfil(Encoding.UTF8.GetBytes(profil), DateTimeOffset.Now));

            var style = _Host.Resolve<IUserInterfaceStyleParameterService>().Get();
            Assert.Equal("#112233", style.ActiveColorCorporateDesign);
            Assert.Equal(Convert.FromBase64String(Png), File.ReadAllBytes(Zwm.GetCorporateIdentityLogoFileInfo().FullName));
        }

        [Fact]
        public void HardwareParametersAreSentToTheAdapter()
        {
            var parameters = _Host.Resolve<IHardwareParameterService>();
            // Changes the first stored parameter set and saves it before it is applied.
            var model = parameters.GetAll().First();
            model.DisplayBrightnessHome = EnumDisplayBrightness.DIMMED_MEDIUM;
            model.DisplayBrightnessOffset = 10;
            model.KeyBeep = 150;
            model.IsEnabledKeyBeep = true;
            parameters.Edit(model);

            // On the simulator, applying the configuration writes it as JSON to
            // MobilfunkConfiguration.Sim in DataDir, which is read back here.
            Assert.True(_Host.Resolve<IHardwareKonfigurationService>().SetKonfiguration());
            var applied = JObject.Parse(File.ReadAllText(Path.Combine(_Host.DataDir, "MobilfunkConfiguration.Sim")));
            Assert.Equal(82, (int)applied["Brightness"]);
            // The key is spelled KeyPeep, just as the file writes it.
            Assert.Equal(150, (int)applied["KeyPeep"]);
        }

        [Fact]
        public async Task IconLibraryUploadSwitchesToTheCustomIcons()
        {
            using var zip = new MemoryStream();
            // leaveOpen keeps the stream usable after the archive is disposed, which is when the
            // archive's directory gets written. The single entry is empty.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                archive.CreateEntry("standard/common/buttons/kommen_48.png");
            // Rewinds so that WriteFile reads the archive from its start.
            zip.Position = 0;

            var iconLib = _Host.Resolve<IZeiterfassungscontrollerIconLibService>();
            await iconLib.WriteFile(zip, "icons.zip");

            // The stored file must be as long as the uploaded archive.
            Assert.Equal(zip.Length, iconLib.GetFile().Length);
            Assert.Equal(EnumIconCollectionTypes.Custom, _Host.Resolve<IUserInterfaceStyleParameterService>().Get().IconCollection);
            // A name with another extension is refused with NotSupportedException, even with an
            // empty stream.
            await Assert.ThrowsAsync<NotSupportedException>(() => iconLib.WriteFile(new MemoryStream(), "icons.exe"));
        }

        [Fact]
        public void FactoryResetForgetsTheLastBookings()
        {
            // Stores a last booking for a person token so that the reset has something to forget.
            Zwm.UpdateLastEvent(new ZTEventModel { PersonToken = "P-GRETA", EventTime = DateTimeOffset.Now, BuchungType = BuchungsTypeEnum.CHECK_IN, BuchungaktionName = "Kommen" });
            Assert.NotNull(Zwm.GetLastEvent("P-GRETA", IdentityTypeEnum.PersonToken));

            Assert.True(_Host.Resolve<IZTDeviceRegisterDataService>().Reset());

            Assert.Null(Zwm.GetLastEvent("P-GRETA", IdentityTypeEnum.PersonToken));
        }

        [Fact]
        public void FactoryResetRestoresTheFactoryProfile()
        {
            // Holds a booking action and an employee with a card, so the reset's effect on both
            // can be seen.
            var profil = """
                <ZEProfil><Name>Terminal 1</Name><MandantToken>MANDANT-DEMO</MandantToken><BookingRepeatedWarning>true</BookingRepeatedWarning>
                  <ZEBuchungAktionen><ZEBuchungAktion><Name>Kommen</Name><AnzeigeName>Kommen</AnzeigeName><Type>CHECK_IN</Type><Kategorien><Kategorie>Alle</Kategorie></Kategorien></ZEBuchungAktion></ZEBuchungAktionen>
                  <ZEMitarbeiterProfil><ZEMitarbeiter><PersonToken>P-FRANK</PersonToken><ZEIdentmedien><ZEIdentmedium><Type>CARD</Type><Data>0FFFFFFF</Data></ZEIdentmedium></ZEIdentmedien></ZEMitarbeiter></ZEMitarbeiterProfil>
                </ZEProfil>
                """;
            Assert.True(Zwm.UpdateZEProfil(Encoding.UTF8.GetBytes(profil), DateTimeOffset.Now));
            Assert.NotNull(Zwm.GetMitarbeiterByPersonToken("P-FRANK"));

            Assert.True(_Host.Resolve<IZTDeviceRegisterDataService>().Reset());

            Assert.Null(Zwm.GetMitarbeiterByPersonToken("P-FRANK"));
            Assert.Empty(Zwm.GetAllBuchungAktionen());
            // The stored profile must equal, byte for byte, the factory file the host copied into
            // FactoryDefault.
            Assert.Equal(File.ReadAllBytes(Path.Combine(_Host.DataDir, "FactoryDefault", "zeprofil.xml")), Zwm.GetZEProfileXmlFileContent());
        }
    }
}
