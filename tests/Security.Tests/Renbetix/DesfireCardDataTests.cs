/*
 * Checks the DESFire card records built from access profile data. The card create handler builds
 * user, lock and no-access cards, and AuthorizationSegmentService builds authorization and project
 * segments. Cards are hex strings, and Parse reads a record back into a segment model so tests can
 * assert its project code, doors, groups, day masks and validity end. Profiles come from the
 * shared ProfilV7.xml fixture.
 */
using Microsoft.Extensions.Logging.Abstractions;
using RENBETIX.Extensions.BerechtigungsProfil;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using RENBETIX.Extensions.DORDALIX.UuZ.Handlers;
using RENBETIX.Extensions.DORDALIX.UuZ.Helper;
using RENBETIX.Extensions.DORDALIX.UuZ.Services;

namespace Security.Tests.Renbetix
{
    public class DesfireCardDataTests
    {
        private const string Csn = "04A1B2C3D4E5F6";
        private const string AesKey = "00112233445566778899AABBCCDDEEFF";

        /// <summary>
        /// One handler instance is shared by all tests, and its logger discards everything.
        /// </summary>
        private static readonly MifareDesfireUuZUserCardCreateHandler Handler = new(NullLogger<MifareDesfireUuZUserCardCreateHandler>.Instance);

        /// <summary>
        /// Reuses the profile fixture of BerechtigungsprofilDokumentTests.
        /// </summary>
        private static Berechtigungsprofil Profil() => BerechtigungsprofilDokument.Load(BerechtigungsprofilDokumentTests.ProfilV7()).Profil;

        /// <summary>
        /// Reads a card record (body from the special-function byte on) back with the segment parser.
        /// </summary>
        private static AuthorizationSegmentUuZModelV2 Parse(string header, string body)
        {
            // Header bytes 2-3 carry the project code and bytes 4-5 the user id. The body is cut
            // into fixed slices, skipping body byte 8 and bytes 13 to 24.
            byte[] h = Convert.FromHexString(header), b = Convert.FromHexString(body);
            byte[] At(byte[] a, int from, int count) => a.Skip(from).Take(count).ToArray();
            return UuZParserHelper.ParseRawDataIntoAuthSegmentModelV2(At(h, 4, 2), At(h, 2, 2), At(h, 6, 1), At(b, 0, 1), At(b, 1, 3), At(b, 4, 3),
                At(b, 7, 1), At(b, 9, 4), At(b, 25, 32), At(b, 57, 32), true);
        }

        [Fact]
        public void InitCardOfAProfilePersonCarriesItsDoorsGroupsAndValidity()
        {
            var profil = Profil();
            var anna = profil.Personen.Single(p => p.Token == "P1");

            var card = Handler.CreateForInitAccess(Csn, "0001", 1, 42, AesKey, anna, profil.EingangGruppen.ToArray(), profil.Eingaenge.ToArray());

            // An init card starts at offset 0 and holds 192 hex characters, which is 96 bytes
            // including the header.
            Assert.Equal(0, card.StartOffset);
            Assert.Equal("7317F5", card.AppId);
            Assert.Equal(192, card.CardData.Length);
            // After the first two bytes come 002A, which is project code 42 in hex, and then 0001,
            // the user id passed in.
            Assert.StartsWith("841C" + "002A" + "0001" + "01" + "00" + "FF008F" + "000000" + "01" + "00", card.CardData);
            // The first 14 hex characters are the seven header bytes; the rest is the body that
            // Parse expects.
            var segment = Parse(card.CardData[..14], card.CardData[14..]);
            Assert.Equal(42, segment.ProjectCode);
            // The person's door and group come from the fixture profile.
            Assert.Equal(new[] { 1 }, segment.DoorIds);
            Assert.Equal(new[] { 7 }, segment.DoorGroups);
            Assert.False(segment.AlwaysValid);
            // Validity ends at the person's GueltigBis of 2099-12-31 from the fixture, read back
            // as local time.
            Assert.Equal(new DateTimeOffset(new DateTime(2099, 12, 31)), segment.ValidyEnd.ToLocalTime());
        }

        [Fact]
        public void PersonalTimeRulesAndValidityTypesShapeTheSegment()
        {
            var person = new Person { Token = "P9", GueltigBis = "2030-06-30" };
            // A ZeitBis of 24:00 is accepted, since card creation with this rule succeeds.
            person.PersonenZeitRegeln.Add(new PersonZeitRegel { ZeitVon = "07:00", ZeitBis = "24:00", Wochentage = EnumWochentage.Montag | EnumWochentage.Sonntag, Sondertage = EnumSondertage.Keiner });
            person.Berechtigungsgueltigkeit = new Berechtigungsgueltigkeit { DauerTyp = EnumBerechtigungsgueltigkeitDauerTyp.HoursFromNow, Dauer = TimeSpan.FromHours(2) };

            var before = DateTimeOffset.Now;
            // An update card leaves out the header, so its data starts at byte 7, as the
            // StartOffset shows.
            var card = Handler.CreateForUpdateAccess(Csn, 42, AesKey, person, Array.Empty<EingangGruppe>(), Array.Empty<Eingang>());

            Assert.Equal(7, card.StartOffset);
            Assert.StartsWith("00" + "412A90", card.CardData);
            // A fixed header is supplied so that the update body can be parsed like a full record.
            var segment = Parse("841C0001000000", card.CardData);
            Assert.Equal(EnumDayMask.Monday | EnumDayMask.Sunday, segment.DayMask_1);
            // HoursFromNow ends validity two hours after creation. The window allows one second
            // below the time taken before the call.
            Assert.InRange(segment.ValidyEnd, before.AddHours(2).AddSeconds(-1), DateTimeOffset.Now.AddHours(2));

            // With PersonValidity, validity ends at the person's GueltigBis, 2030-06-30.
            person.Berechtigungsgueltigkeit.DauerTyp = EnumBerechtigungsgueltigkeitDauerTyp.PersonValidity;
            var personValidity = new AuthorizationSegmentService().GetAuthorizationSegmentModelV2(42, Csn, "0001", 1, person, Array.Empty<EingangGruppe>(), Array.Empty<Eingang>(), EnumUserCardFunctionality.UserKey);
            Assert.Equal(new DateTimeOffset(new DateTime(2030, 6, 30)), personValidity.ValidyEnd);

            person.PersonenZeitRegeln.Add(new PersonZeitRegel());
            person.PersonenZeitRegeln.Add(new PersonZeitRegel());
            // With three personal rules, creation fails, and the inner exception's message
            // mentions two.
            var tooMany = Assert.ThrowsAny<Exception>(() => Handler.CreateForInitAccess(Csn, "0001", 1, 42, AesKey, person, Array.Empty<EingangGruppe>(), Array.Empty<Eingang>()));
            Assert.Contains("two", tooMany.InnerException.Message);
        }

        [Fact]
        public void ATimeRestrictedCardWithoutGivenHoursIsValidForADay()
        {
            var before = DateTime.Now;

            // With time restriction on and no validity given, the segment ends 24 hours after
            // creation instead of being always valid.
            var segment = new AuthorizationSegmentService().GetAuthorizationSegmentModel(42, Csn, "0001", 1, new Person { Token = "P9" },
                Array.Empty<EingangGruppe>(), Array.Empty<Eingang>(), isTimeRestrictionActive: true);

            Assert.False(segment.AlwaysValid);
            Assert.InRange(segment.ValidyEnd, before.AddHours(24), DateTime.Now.AddHours(24));
        }

        [Fact]
        public void LockAndNoAccessCardsGrantNothing()
        {
            var lockCard = Handler.CreateForLock(Csn, "00FF", 3, 42, AesKey);

            Assert.StartsWith("841C002A00FF04", lockCard.CardData);
            var segment = Parse(lockCard.CardData[..14], lockCard.CardData[14..]);
            Assert.Empty(segment.DoorIds);
            Assert.Empty(segment.DoorGroups);
            // A lock card grants no door, no group and no weekday.
            Assert.Equal(EnumDayMask.None, segment.DayMask_1 | segment.DayMask_2);

            // A no-access update card is exactly the lock card's body, meaning the part after its
            // 14-character header.
            Assert.Equal(lockCard.CardData[14..], Handler.CreateForUpdateNoAccess(Csn, 42, AesKey).CardData);
            // The number 255 is refused for a lock card.
            Assert.ThrowsAny<Exception>(() => Handler.CreateForLock(Csn, "00FF", 255, 42, AesKey));
        }

        [Fact]
        public void GroupZeroIsRefusedOnAUserCard()
        {
            var profil = Profil();
            // Setting the first group's id to 0 makes user card creation fail, and the inner
            // message names 0.
            profil.EingangGruppen[0].DordalixId = 0;

            var error = Assert.ThrowsAny<Exception>(() => Handler.CreateForInitAccess(Csn, "0001", 1, 42, AesKey, profil.Personen[0], profil.EingangGruppen.ToArray(), profil.Eingaenge.ToArray()));

            Assert.Contains("0", error.InnerException.Message);
        }

        [Fact]
        public void ProjectSegmentOfADoorHoldsItsGroupsAndComingHolidays()
        {
            var profil = Profil();
            var kalender = new[]
            {
                new Sondertag { Datum = "2030-12-24", SondertagesTyp = EnumSondertage.Typ1 },
                new Sondertag { Datum = "2030-12-25", SondertagesTyp = EnumSondertage.Typ2 },
                new Sondertag { Datum = "2001-01-01", SondertagesTyp = EnumSondertage.Typ1 },
            };

            // Builds the project segment for the fixture's first entrance; the last argument is
            // null.
            var segment = new AuthorizationSegmentService().GetProjectSegmentModelV2(42, profil.Eingaenge[0], profil.EingangGruppen.ToArray(), kalender, null);

            Assert.Equal(1, segment.DoorId);
            // The groups are sorted before comparing, so their order inside the segment is not
            // part of the check.
            Assert.Equal(new[] { 0, 7 }, segment.DoorGroups.OrderBy(g => g));
            // Only one holiday remains: the 2001 date is in the past, and the Typ2 date of
            // 2030-12-25 is not included.
            var holiday = Assert.Single(segment.Holidays);
            // A holiday's first three bytes are its type, day and month: Typ1, 24, 12. The year is
            // checked on the model instead.
            Assert.Equal(new byte[] { 1, 24, 12 }, UuZParserHelper.ParseHolidayDateTimeListIntoHolidayByteArray(segment.Holidays).Take(3));
            Assert.Equal(2030, holiday.Year);
        }
    }
}
