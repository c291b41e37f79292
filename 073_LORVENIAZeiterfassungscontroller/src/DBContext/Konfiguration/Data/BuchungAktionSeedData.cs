/*
 * Seeds the six standard booking actions through EF Core HasData, so a migration inserts them with
 * fixed Ids and later migrations update or delete rows when these entries change. Each entry
 * carries its grid position on the display and semicolon-separated categories, and every one of
 * them includes WildcardCategory.
 */
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Data
{
    public class BuchungAktionSeedData : IEntityTypeConfiguration<DBBuchungAktionModel>
    {
        public void Configure(EntityTypeBuilder<DBBuchungAktionModel> builder)
        {
            // The timestamp is a constant instead of the current time because HasData compares
            // seed values between migrations; a changing value would make every new migration emit
            // an update for every row.
            var last = new DateTime(2022, 10, 11);

            // This is the only entry that sets BuchungslogikStandardaktionType; the other five
            // leave it null. The seed row in BuchungslogikFolgeaktionSeedData repeats this Id, so
            // a change here must be made there too.
            builder.HasData(new DBBuchungAktionModel()
            {
                Id = Guid.Parse("cde66b11-57ef-4eab-9edf-98ea28750113"),
                Name = "Kommen",
                Type = "1",
                AnzeigeName = "Kommen",
                BuchungslogikStandardaktionType = "1",
                IconId = "action_kommen",
                Kategorie = "KommenGehen;WildcardCategory",
                Sortierung = 1,
                SortierungSpalte = 1,
                SortierungZeile = 1,

                LastChange = last,
                LastModifier = nameof(BuchungAktionSeedData),
            });

            // Sortierung runs from 1 to 6 across the entries in row order, while SortierungZeile
            // and SortierungSpalte place each action in a two-column grid. For example, Gehen is
            // number 2 at row 1, column 2, next to Kommen at row 1, column 1.
            builder.HasData(new DBBuchungAktionModel()
            {
                Id = Guid.Parse("e1b2f95e-0d18-4b11-b72d-4604be42152c"),
                Name = "Gehen",
                Type = "2",
                AnzeigeName = "Gehen",
                IconId = "action_gehen",
                Kategorie = "KommenGehen;WildcardCategory",
                Sortierung = 2,
                SortierungSpalte = 2,
                SortierungZeile = 1,

                LastChange = last,
                LastModifier = nameof(BuchungAktionSeedData),
            });

            builder.HasData(new DBBuchungAktionModel()
            {
                Id = Guid.Parse("06295388-77fe-43dd-907d-88d32df390ea"),
                Name = "Pausenbeginn",
                Type = "16",
                AnzeigeName = "Pausenbeginn",
                IconId = "action_pause_beginn",
                Kategorie = "Pause;WildcardCategory",
                Sortierung = 3,
                SortierungSpalte = 1,
                SortierungZeile = 2,

                LastChange = last,
                LastModifier = nameof(BuchungAktionSeedData),
            });

            builder.HasData(new DBBuchungAktionModel()
            {
                Id = Guid.Parse("73767f46-5dce-4865-848a-4820cc6c391b"),
                Name = "Pausenende",
                Type = "32",
                AnzeigeName = "Pausenende",
                IconId = "action_pause_ende",
                Kategorie = "Pause;WildcardCategory",
                Sortierung = 4,
                SortierungSpalte = 2,
                SortierungZeile = 2,

                LastChange = last,
                LastModifier = nameof(BuchungAktionSeedData),
            });

            // In the Dienstgang row the end action comes first: Dienstgangende is at column 1 with
            // Sortierung 5 and Dienstgangbeginn at column 2 with Sortierung 6, the reverse of the
            // order in the Pause row.
            builder.HasData(new DBBuchungAktionModel()
            {
                Id = Guid.Parse("3964c2b2-c5e3-40db-82c8-2834172bc1bc"),
                Name = "Dienstgangende",
                Type = "4",
                AnzeigeName = "Dienstgangende",
                IconId = "action_dienstgang_ende",
                Kategorie = "Dienstgang;WildcardCategory",
                Sortierung = 5,
                SortierungSpalte = 1,
                SortierungZeile = 3,

                LastChange = last,
                LastModifier = nameof(BuchungAktionSeedData),
            });

            builder.HasData(new DBBuchungAktionModel()
            {
                Id = Guid.Parse("5bec0730-c53f-4802-8161-7d503741820d "),
                Name = "Dienstgangbeginn",
                Type = "8",
                AnzeigeName = "Dienstgangbeginn",
                IconId = "action_dienstgang_beginn",
                Kategorie = "Dienstgang;WildcardCategory",
                Sortierung = 6,
                SortierungSpalte = 2,
                SortierungZeile = 3,

                LastChange = last,
                LastModifier = nameof(BuchungAktionSeedData),
            });
        }
    }
}
