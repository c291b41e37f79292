/*
 * Checks ProfilService.Load on XML held in memory. A full profile parses, and sections it omits
 * come back with defaults. Malformed or invalid documents give an unsuccessful result with at
 * least one error message instead of throwing. Schema validation is off unless a case turns it on,
 * and that setting decides whether an unknown element counts as an error.
 */
using System.Text;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using RENBETIX.Extensions.ZEProfil.Services;

namespace Security.Tests.Zeiterfassung
{
    public class ProfilServiceTests
    {
        /// <summary>
        /// Load takes bytes, so the text is encoded as UTF-8 first.
        /// </summary>
        private static ProfilLoadResult Load(string xml, bool schemaValidation = false) => ProfilService.Load(Encoding.UTF8.GetBytes(xml), schemaValidation);

        [Fact]
        public void Load_ReadsTheProfileAndFillsMissingSections()
        {
            var result = Load("""
                <ZEProfil><Name>T1</Name><BookingWildCardMode>WholeDay</BookingWildCardMode><BookingOkSeconds>3</BookingOkSeconds>
                  <ZEAutomatikmodi><ZEAutomatikmodus><Automatikmodus>Voreinstellung</Automatikmodus><Wochentage>Monday Friday</Wochentage>
                    <ZeitVon>07:00:00</ZeitVon><ZeitBis>09:00:00</ZeitBis><VoreinstellungAktion>Kommen</VoreinstellungAktion></ZEAutomatikmodus></ZEAutomatikmodi>
                  <ZEParameters><Parameter Key="Farbe" Value="blau" /></ZEParameters>
                </ZEProfil>
                """);

            Assert.True(result.IsSuccess);
            var profil = result.ZEProfil;
            Assert.Equal(ZEBookingWildCardModeEnum.WholeDay, profil.BookingWildCardMode);
            Assert.Equal(3, profil.BookingOkSeconds);
            // The XML has no PinIdentifikationMinLength, so it stays null rather than getting a
            // default number.
            Assert.Null(profil.PinIdentifikationMinLength);
            // The space-separated day names "Monday Friday" must combine into the flag value Mo |
            // Fr.
            Assert.Equal(ZEAutomatikmodusWochentagEnum.Mo | ZEAutomatikmodusWochentagEnum.Fr, profil.ZEAutomatikmodusList.Single().Wochentage);
            Assert.Equal("blau", profil.ZEParameters["Farbe"]);
            // An omitted ZEMitarbeiterProfil must still come back as an object, only with no
            // employees in it.
            Assert.Null(profil.ZEMitarbeiterProfil.ZEMitarbeiter);
            Assert.False(profil.CorporateDesign.IsActivated);
        }

        /// <summary>
        /// The cases are an unclosed root, a time that is not hh:mm:ss, a card medium with a Type
        /// but no Data, and an unknown element under schema validation.
        /// </summary>
        [Theory]
        [InlineData("<ZEProfil><Name>T1</Name>", false)]
        [InlineData("<ZEProfil><ZEAutomatikmodi><ZEAutomatikmodus><ZeitVon>7 Uhr</ZeitVon><ZeitBis>09:00:00</ZeitBis></ZEAutomatikmodus></ZEAutomatikmodi></ZEProfil>", false)]
        [InlineData("<ZEProfil><ZEMitarbeiterProfil><ZEMitarbeiter><PersonToken>P1</PersonToken><ZEIdentmedien><ZEIdentmedium><Type>CARD</Type></ZEIdentmedium></ZEIdentmedien></ZEMitarbeiter></ZEMitarbeiterProfil></ZEProfil>", false)]
        [InlineData("<ZEProfil><Name>T1</Name><Farbe>blau</Farbe></ZEProfil>", true)]
        public void Load_RefusesAFaultyProfile(string xml, bool schemaValidation)
        {
            var result = Load(xml, schemaValidation);

            Assert.False(result.IsSuccess);
            Assert.Contains(result.Messages, m => m.Level == ZEValidationMessageLevelEnum.Error);
        }

        [Fact]
        public void Load_IgnoresUnknownElementsWithoutSchemaValidation()
        {
            // The same document that fails under schema validation in the last case above loads
            // when validation is off.
            Assert.True(Load("<ZEProfil><Name>T1</Name><Farbe>blau</Farbe></ZEProfil>").IsSuccess);
        }
    }
}
