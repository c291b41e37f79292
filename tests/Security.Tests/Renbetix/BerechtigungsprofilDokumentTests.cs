/*
 * Checks loading, saving, merging and schema version handling of access profile XML through
 * BerechtigungsprofilDokument. Each test starts from the ProfilV7.xml fixture and often changes it
 * by text replacement before loading. Load reports problems as messages with levels and codes
 * instead of throwing. Save and AddUpBerechtigungsprofile return a document with messages, and the
 * profile's Version picks the schema used on save.
 */
using System.Text;
using RENBETIX.Extensions.BerechtigungsProfil;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.BerechtigungsProfil.Abstratcs.Results;

namespace Security.Tests.Renbetix
{
    public class BerechtigungsprofilDokumentTests
    {
        /// <summary>
        /// Internal so that the card data tests can load the same fixture.
        /// </summary>
        internal static byte[] ProfilV7() => File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Renbetix", "Data", "ProfilV7.xml"));

        private static string Xml(byte[] bytes) => Encoding.UTF8.GetString(bytes);

        /// <summary>
        /// Asserts the text is present first, so an edited fixture fails here instead of silently
        /// leaving the XML unchanged.
        /// </summary>
        private static byte[] Replace(byte[] xml, string from, string to)
        {
            Assert.Contains(from, Xml(xml));
            return Encoding.UTF8.GetBytes(Xml(xml).Replace(from, to));
        }

        [Fact]
        public void ValidatedProfileLoadsSavesAndLoadsBackUnchanged()
        {
            // Loads with XSD validation switched on; the fixture must pass without a single
            // message, not even a warning.
            var loaded = BerechtigungsprofilDokument.Load(ProfilV7(), isEnabledSchemaValidation: true);

            Assert.True(loaded.IsSuccess, string.Join("; ", loaded.Messages.Select(m => m.Message)));
            Assert.Empty(loaded.Messages);
            var profil = loaded.Profil;
            Assert.Equal(new[] { "DORDALIX" }, profil.AvailableRegions);
            Assert.Equal("W. Europe Standard Time", profil.ServerZeitzone);
            var anna = profil.Personen.Single(p => p.Token == "P1");
            Assert.True(anna.IdentMedien[0].IgnoreZutrittsWiederholverzoegerung);
            Assert.Equal(EnumIdentMediumTyp.PinVerifikation, anna.IdentMedien[1].Typ);
            Assert.Equal(EnumTypToken.EingangGruppe, anna.PersonenZeitRegeln[0].TypToken);
            Assert.True(anna.PersonenZeitRegeln[1].IstVerbot);
            // The weekday set is a flags value, so the order of the members in this expression
            // does not matter.
            Assert.Equal(EnumWochentage.Montag | EnumWochentage.Freitag | EnumWochentage.Mittwoch | EnumWochentage.Dienstag | EnumWochentage.Donnerstag,
                profil.Eingaenge[0].EingangZeitRegeln[0].Wochentage);
            Assert.Equal(EnumBetriebsmodus.Dauersperrung, profil.Eingaenge[0].EingangZeitRegeln[1].Betriebsmodus);
            Assert.Equal("DORDALIX", profil.Eingaenge[1].Region);
            Assert.Equal(new[] { "E1" }, profil.EingangGruppen[0].RefEingangTokens);

            var saved = BerechtigungsprofilDokument.Save(profil);
            Assert.True(saved.IsSuccess, string.Join("; ", saved.Messages.Select(m => m.Message)));

            // The second argument switches on schema validation, so the saved form must itself
            // pass the schema.
            var again = BerechtigungsprofilDokument.Load(saved.Dokument, true);
            Assert.True(again.IsSuccess);
            // Saving the reloaded profile must give the same text, which shows the saved form is
            // stable after one round trip.
            Assert.Equal(Xml(saved.Dokument), Xml(BerechtigungsprofilDokument.Save(again.Profil).Dokument));
            // The key text and the calendar date come back exactly as stored.
            Assert.Equal("0x78??", again.Profil.Personen.Single(p => p.Token == "P2").IdentMedien.Single().Key);
            Assert.Equal("2030-12-24", again.Profil.Kalender.Single().Datum);
        }

        [Fact]
        public void SchemaAndProfileRulesAreReportedAsMessages()
        {
            var badTime = Replace(ProfilV7(), "ZeitVon=\"07:00\"", "ZeitVon=\"25:00\"");
            var schemaChecked = BerechtigungsprofilDokument.Load(badTime, true);
            Assert.False(schemaChecked.IsSuccess);
            // With the schema on, the out-of-range hour fails XSD validation and the error names
            // the attribute.
            Assert.Contains(schemaChecked.Messages, m => m.Level == EnumValidationMessageLevel.Error && m.Message.Contains("ZeitVon"));

            // Without the schema the profile rules still refuse the time.
            var ruleChecked = BerechtigungsprofilDokument.Load(badTime);
            // A bad time is an error with or without the schema, and the rule's message quotes the
            // bad value.
            Assert.False(ruleChecked.IsSuccess);
            Assert.Contains(ruleChecked.Messages, m => m.Level == EnumValidationMessageLevel.Error && m.Message.Contains("25:00"));

            // Giving the second entrance E1's token and id leaves two entrances named E1. Loading
            // then yields no profile and exactly two matching errors.
            var duplicate = BerechtigungsprofilDokument.Load(Replace(ProfilV7(), "Token=\"E2\" DordalixId=\"2\" Region=\"DORDALIX\"", "Token=\"E1\" DordalixId=\"1\""));
            Assert.Null(duplicate.Profil);
            Assert.Equal(2, duplicate.Messages.Count(m => m.Level == EnumValidationMessageLevel.Error && m.Message.Contains("Token 'E1' is not unique")));

            var warned = BerechtigungsprofilDokument.Load(Replace(ProfilV7(), "ZeitVon=\"06:00\" ZeitBis=\"20:00\"", "ZeitVon=\"21:00\" ZeitBis=\"20:00\""));
            // A start after the end, 21:00 to 20:00, only raises a warning: the profile still
            // loads and that warning is its single message.
            Assert.True(warned.IsSuccess);
            Assert.Equal(EnumValidationMessageLevel.Warning, Assert.Single(warned.Messages).Level);

            var notXml = BerechtigungsprofilDokument.Load(Encoding.UTF8.GetBytes("<Berechtigungsprofil"));
            // Truncated XML gives a single message with code 1.
            Assert.Equal(1, Assert.Single(notXml.Messages).Code);

            var notANumber = BerechtigungsprofilDokument.Load(Replace(ProfilV7(), "DordalixId=\"1\"", "DordalixId=\"x\""));
            // A non-numeric id gives a single message quoting the bad value.
            Assert.Contains("'x'", Assert.Single(notANumber.Messages).Message);
        }

        [Fact]
        public void OlderSchemaVersionsUseTheirOwnNamesAndDropNewerData()
        {
            var profil = BerechtigungsprofilDokument.Load(ProfilV7()).Profil;
            // Setting Version to 2.0 makes Save write that older schema.
            profil.Version = "2.0";

            var saved = BerechtigungsprofilDokument.Save(profil);

            Assert.True(saved.IsSuccess, string.Join("; ", saved.Messages.Select(m => m.Message)));
            var xml = Xml(saved.Dokument);
            // Version 2.0 writes the tokens as GlobalId and RefGlobalIdEingang. It has no place
            // for regions, entrance groups or the server time zone, so those are dropped.
            Assert.Contains("GlobalId=\"E1\"", xml);
            Assert.Contains("RefGlobalIdEingang=\"E1\"", xml);
            Assert.DoesNotContain("Region", xml);
            Assert.DoesNotContain("EingangGruppen", xml);
            Assert.DoesNotContain("ServerZeitzone", xml);
            var v2 = BerechtigungsprofilDokument.Load(saved.Dokument, true);
            Assert.True(v2.IsSuccess);
            // Persons keep their tokens and their order through the older schema.
            Assert.Equal(new[] { "P1", "P2" }, v2.Profil.Personen.Select(p => p.Token));

            profil.Version = "8.0";
            profil.Personen[0].Berechtigungsgueltigkeit = new Berechtigungsgueltigkeit { Dauer = TimeSpan.FromHours(36), DauerTyp = EnumBerechtigungsgueltigkeitDauerTyp.TodayWithTime };
            var v8 = BerechtigungsprofilDokument.Load(BerechtigungsprofilDokument.Save(profil).Dokument, true);
            // Saved as 8.0, the 36-hour validity comes back intact.
            Assert.Equal(TimeSpan.FromHours(36), v8.Profil.Personen.Single(p => p.Token == "P1").Berechtigungsgueltigkeit.Dauer);
        }

        [Fact]
        public void ProfilesOfAnotherRegionAreAddedUp()
        {
            var source = BerechtigungsprofilDokument.Load(ProfilV7()).Profil;
            var other = BerechtigungsprofilDokument.Load(ProfilV7()).Profil;
            // Keeps only the persons and entrances without a region, which are the ones that will
            // be assigned the new region.
            other.Personen.RemoveAll(p => p.Region != null);
            other.Eingaenge.RemoveAll(e => e.Region != null);

            var result = BerechtigungsprofilDokument.AddUpBerechtigungsprofile(source, other, "Nord");

            Assert.True(result.IsSuccess, string.Join("; ", result.Messages.Select(m => m.Message)));
            var merged = BerechtigungsprofilDokument.Load(result.Dokument, true).Profil;
            Assert.Equal(new[] { "DORDALIX", "Nord" }, merged.AvailableRegions);
            // P1 appears once from each profile. The added E1 carries region Nord, while source's
            // own E1 is not the one with a region.
            Assert.Equal(2, merged.Personen.Count(p => p.Token == "P1"));
            Assert.Equal("Nord", merged.Eingaenge.Single(e => e.Token == "E1" && e.Region != null).Region);

            source.Version = "4.0";
            // With source at version 4.0, adding up is refused, and the single message names 5.0.
            var refused = BerechtigungsprofilDokument.AddUpBerechtigungsprofile(source, other, "Sued");
            Assert.False(refused.IsSuccess);
            Assert.Contains("5.0", Assert.Single(refused.Messages).Message);
        }

        [Fact]
        public void ProfileWithoutVersionIsSavedAsTheNewestSchemaWithItsRegions()
        {
            var profil = BerechtigungsprofilDokument.Load(ProfilV7()).Profil;
            // A profile without a version is still saved with its regions, unlike the 2.0 form,
            // which drops them.
            profil.Version = null;

            var saved = BerechtigungsprofilDokument.Load(BerechtigungsprofilDokument.Save(profil).Dokument, true);

            Assert.True(saved.IsSuccess, string.Join("; ", saved.Messages.Select(m => m.Message)));
            Assert.Equal(new[] { "DORDALIX" }, saved.Profil.AvailableRegions);
            Assert.Equal("Haus A", saved.Profil.Name);
        }

        [Fact]
        public void OpenEndDefaultIsAValidValidityDate()
        {
            // The open-end timestamp 9999-12-31T23:59:59.999 is accepted as GueltigBis without any
            // message.
            var openEnd = BerechtigungsprofilDokument.Load(Replace(ProfilV7(), "GueltigBis=\"2099-12-31\"", "GueltigBis=\"9999-12-31T23:59:59.999\""));

            Assert.True(openEnd.IsSuccess, string.Join("; ", openEnd.Messages.Select(m => m.Message)));
            Assert.Empty(openEnd.Messages);
        }

        [Fact]
        public void FirmwareVersionsMapToTheNewestSchemaTheyRead()
        {
            // An empty firmware version maps to the oldest schema, 1.0.
            Assert.Equal("1.0", BerechtigungsprofilDokument.GetXsdSchemaVersionForFirmwareVersion(""));
            Assert.Equal("3.0", BerechtigungsprofilDokument.GetXsdSchemaVersionForFirmwareVersion("3.17.9.9"));
            Assert.Equal("4.0", BerechtigungsprofilDokument.GetXsdSchemaVersionForFirmwareVersion("3.18.0.42"));
            // Firmware 8.6 and anything later maps to 8.0.
            Assert.Equal("8.0", BerechtigungsprofilDokument.GetXsdSchemaVersionForFirmwareVersion("9.0.0"));
            Assert.Equal("8.0", BerechtigungsprofilDokument.GetXsdSchemaVersionForFirmwareVersion("8.6"));
            // Text that is not a version is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => BerechtigungsprofilDokument.GetXsdSchemaVersionForFirmwareVersion("x"));
            Assert.Equal(new[] { "1.0.0", "1.4.0", "1.10.0", "3.18.0" }, BerechtigungsprofilDokument.GetAllSelectableFirwareVersionen("3.18.0.7"));
            // The selectable schema versions run from 1.0 up to the one given.
            Assert.Equal(new[] { "1.0", "2.0", "3.0" }, BerechtigungsprofilDokument.GetAllSelectableSchemaVersionen("3.0"));
        }
    }
}
