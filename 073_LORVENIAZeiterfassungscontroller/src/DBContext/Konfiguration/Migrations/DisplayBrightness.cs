/*
 * Converts the display brightness settings in TAB_HARDWAREPARAMETER from values on a wider scale
 * into three levels, 1, 2 and 3, and records the model snapshot that holds once that is done. Up
 * runs six raw SQL updates, one per level for each of the DisplayBrightnessCommon and
 * DisplayBrightnessHome columns. The order of those updates means no row is rewritten twice. Down
 * resets only the seeded hardware parameter row to 50 in both columns. BuildTargetModel describes
 * every entity with its SQLite column types, indexes and seed rows, and the migrations tooling
 * compares later model changes against it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

#nullable disable

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to ZeiterfassungscontrollerDBContext. The
    /// Migration attribute supplies the identifier that EF Core sorts migrations by and writes to
    /// its history table, so it must stay unique and unchanged once applied.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20230815104801_DisplayBrightness")]
    public class DisplayBrightness : Migration
    {
        /// <summary>
        /// Maps each brightness value to a level, per column. Traced through the updates below: 0,
        /// 10 or 29 become 1, while 30, 50 or 70 become 2. 71 or 100 become 3, and 1, 2 or 3 stay
        /// unchanged. Every row of the table is affected, not only the seeded one, because the
        /// statements have no ID filter.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Values below 30 drop to level 1, but 1, 2 and 3 are excluded so rows that already
            // hold a level keep it. Without the exclusion a row at 3 or 2 would fall to 1, and
            // running these statements against already converted data would corrupt it.
            string query = "UPDATE TAB_HARDWAREPARAMETER SET DisplayBrightnessCommon = 1 WHERE DisplayBrightnessCommon < 30 AND DisplayBrightnessCommon <> 1 AND DisplayBrightnessCommon <> 2 AND DisplayBrightnessCommon <> 3;";
            // Sql only queues the statement; EF Core runs the queued operations in the order they
            // were added when the migration is applied, which is what the ordering argument below
            // relies on.
            migrationBuilder.Sql(query);
            // Same rule as the Common column above, applied independently to
            // DisplayBrightnessHome, so a row may end with different levels in the two columns,
            // for example Common 10 becomes 1 while Home 80 becomes 3.
            query = "UPDATE TAB_HARDWAREPARAMETER SET DisplayBrightnessHome = 1 WHERE DisplayBrightnessHome < 30 AND DisplayBrightnessHome <> 1 AND DisplayBrightnessHome <> 2 AND DisplayBrightnessHome <> 3;";
            migrationBuilder.Sql(query);
            // Values above 70 become level 3. A 3 written here lies outside the 30 to 70 range of
            // the last step, so it is not touched again; likewise the 1s from the first step are
            // below 30 and stay as they are.
            query = "UPDATE TAB_HARDWAREPARAMETER SET DisplayBrightnessCommon = 3 WHERE DisplayBrightnessCommon > 70;";
            migrationBuilder.Sql(query);
            // DisplayBrightnessHome counterpart of the step above; 71 becomes 3, while 70 is left
            // for the BETWEEN step and ends as 2.
            query = "UPDATE TAB_HARDWAREPARAMETER SET DisplayBrightnessHome = 3 WHERE DisplayBrightnessHome > 70;";
            migrationBuilder.Sql(query);
            // BETWEEN includes both ends, so 30 and 70 both become 2. This step runs last because
            // the earlier outputs 1 and 3 fall outside 30 to 70. If it ran first its 2s would
            // still survive the below-30 step only thanks to that step's exclusion list.
            query = "UPDATE TAB_HARDWAREPARAMETER SET DisplayBrightnessCommon = 2 WHERE DisplayBrightnessCommon BETWEEN 30 AND 70;";
            migrationBuilder.Sql(query);
            // DisplayBrightnessHome counterpart; after all six statements each value in both
            // columns is 1, 2 or 3, the same level range the seed row in BuildTargetModel uses.
            query = "UPDATE TAB_HARDWAREPARAMETER SET DisplayBrightnessHome = 2 WHERE DisplayBrightnessHome BETWEEN 30 AND 70;";
            migrationBuilder.Sql(query);
        }

        /// <summary>
        /// Reverts only the row whose key matches the hardware parameter seed row in
        /// BuildTargetModel, setting both brightness columns to 50. Other rows keep their level
        /// values 1 to 3, and since 50 lies in 30 to 70, applying Up again turns the reset row back
        /// into level 2.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // UpdateData emits an UPDATE keyed on the ID column, so if no row has that key nothing
            // changes and no error follows. The columns and values arrays are matched by position:
            // Common gets the first 50, Home the second.
            migrationBuilder.UpdateData(
                table: "TAB_HARDWAREPARAMETER",
                keyColumn: "ID",
                keyValue: new Guid("cedb5af2-2ef8-4057-9d03-bb5de998c238"),
                columns: new[] { "DisplayBrightnessCommon", "DisplayBrightnessHome" },
                values: new object[] { 50, 50 });
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Stores the EF Core version of the tooling as a model annotation; it has no effect on
            // the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.9");

            // Entities are named by their full type name as a string rather than by type, so the
            // snapshot still describes the model even if those classes are later renamed or moved.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
                {
                    // Guid keys are stored as TEXT in SQLite and mapped to the ID column;
                    // ValueGeneratedOnAdd lets EF Core create the Guid when a new entity is added
                    // without one. Every entity in this snapshot declares its key the same way.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // IsRequired makes the column NOT NULL; string properties without it, such as
                    // VoreinstellungAktion below, are nullable columns.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("VoreinstellungAktion")
                        .HasColumnType("TEXT");

                    // ZeitVon and ZeitBis are required strings, so the time range is kept as text
                    // rather than as a date or time type.
                    b.Property<string>("ZeitBis")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ZeitVon")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Every entity in this snapshot carries the same four columns with the S_
                    // prefix: comment, last change, last modifier and MandantToken. Only
                    // LastChange is a non-nullable value type among them.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // DateTime is stored as TEXT in SQLite and, being a non-nullable value type,
                    // becomes a NOT NULL column even without IsRequired.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Id is the sole primary key; no relationships between entities are configured
                    // anywhere in this snapshot.
                    b.HasKey("Id");

                    // Maps the entity to TAB_AUTOMATIKMODUS; the table names used here are what
                    // the raw SQL in migrations such as Up must match.
                    b.ToTable("TAB_AUTOMATIKMODUS");
                });

            // Entity for the selectable booking actions, seeded below with six rows. Type and
            // BuchungslogikStandardaktionType are strings even though the seed values are numeric
            // text.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Nullable, and among the seed rows only the Kommen action sets it, to "1";
                    // the other five leave it null.
                    b.Property<string>("BuchungslogikStandardaktionType")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT");

                    // Kategorie holds a semicolon-separated list; each seed row pairs its own
                    // group name with WildcardCategory, for example "Pause;WildcardCategory".
                    b.Property<string>("Kategorie")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The three ordering columns are non-nullable ints, so rows without an
                    // explicit value get 0 in the database.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGAKTIONEN");

                    // Seed rows that migrations insert, update or delete by their fixed Guid keys.
                    // Changing a value here in a later model produces an UpdateData step, just as
                    // Down does for the hardware row. Sortierung runs 1 to 6, each
                    // (SortierungSpalte, SortierungZeile) pair occurs once, and the Type values
                    // are the distinct powers of two 1, 2, 4, 8, 16 and 32.
                    b.HasData(
                        new
                        {
                            Id = new Guid("cde66b11-57ef-4eab-9edf-98ea28750113"),
                            AnzeigeName = "Kommen",
                            BuchungslogikStandardaktionType = "1",
                            IconId = "action_kommen",
                            Kategorie = "KommenGehen;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Kommen",
                            Sortierung = 1,
                            SortierungSpalte = 1,
                            SortierungZeile = 1,
                            Type = "1"
                        },
                        new
                        {
                            Id = new Guid("e1b2f95e-0d18-4b11-b72d-4604be42152c"),
                            AnzeigeName = "Gehen",
                            IconId = "action_gehen",
                            Kategorie = "KommenGehen;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Gehen",
                            Sortierung = 2,
                            SortierungSpalte = 2,
                            SortierungZeile = 1,
                            Type = "2"
                        },
                        new
                        {
                            Id = new Guid("06295388-77fe-43dd-907d-88d32df390ea"),
                            AnzeigeName = "Pausenbeginn",
                            IconId = "action_pause_beginn",
                            Kategorie = "Pause;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Pausenbeginn",
                            Sortierung = 3,
                            SortierungSpalte = 1,
                            SortierungZeile = 2,
                            Type = "16"
                        },
                        new
                        {
                            Id = new Guid("73767f46-5dce-4865-848a-4820cc6c391b"),
                            AnzeigeName = "Pausenende",
                            IconId = "action_pause_ende",
                            Kategorie = "Pause;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Pausenende",
                            Sortierung = 4,
                            SortierungSpalte = 2,
                            SortierungZeile = 2,
                            Type = "32"
                        },
                        new
                        {
                            Id = new Guid("3964c2b2-c5e3-40db-82c8-2834172bc1bc"),
                            AnzeigeName = "Dienstgangende",
                            IconId = "action_dienstgang_ende",
                            Kategorie = "Dienstgang;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Dienstgangende",
                            Sortierung = 5,
                            SortierungSpalte = 1,
                            SortierungZeile = 3,
                            Type = "4"
                        },
                        new
                        {
                            Id = new Guid("5bec0730-c53f-4802-8161-7d503741820d"),
                            AnzeigeName = "Dienstgangbeginn",
                            IconId = "action_dienstgang_beginn",
                            Kategorie = "Dienstgang;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Dienstgangbeginn",
                            Sortierung = 6,
                            SortierungSpalte = 2,
                            SortierungZeile = 3,
                            Type = "8"
                        });
                });

            // Lookup values belonging to a booking value through RefIdBuchungValue. Sortierung is
            // a nullable int here, unlike the required ordering columns of the booking actions.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungLookupValueModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DisplayValue")
                        .HasColumnType("TEXT");

                    // GiltVonDate and GiltBisDate are optional DateTimeOffset values stored as
                    // TEXT, so either end of the validity range may be left open as null.
                    b.Property<DateTimeOffset?>("GiltBisDate")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset?>("GiltVonDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("Kategorien")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Key")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // A plain Guid column with no foreign key or index configured, so the database
                    // itself does not check that the referenced booking value exists.
                    b.Property<Guid>("RefIdBuchungValue")
                        .HasColumnType("TEXT");

                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
                });

            // Booking values attached to a booking action through RefIdBuchungAktion.
            // DefaultValue, ScanOption and Use are required text columns, while InputControl may
            // be null.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungValueModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DefaultValue")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("InputControl")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Like the other RefId columns, this Guid is stored as TEXT with no
                    // relationship configured; matching rows is left to the queries that read it.
                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.Property<string>("ScanOption")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Use")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGVALUES");
                });

            // Follow-up action rules keyed to a booking action. Folgeaktion is required, while
            // FolgeaktionenUnerwartet is nullable text.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungslogikFolgeaktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("Folgeaktion")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("FolgeaktionenUnerwartet")
                        .HasColumnType("TEXT");

                    // Non-nullable minute count; the seed row sets 720, which is 12 hours.
                    b.Property<int>("LastBookingMaxAgeMinutes")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN");

                    // The single seed rule refers, through RefIdBuchungAktion, to the same Guid as
                    // the Kommen action seeded above, and names Gehen as its follow-up action.
                    // Deleting or rekeying that action seed would leave this reference pointing at
                    // nothing.
                    b.HasData(
                        new
                        {
                            Id = new Guid("86a3d053-7885-443b-8a6b-66f1f7901745"),
                            Folgeaktion = "Gehen",
                            LastBookingMaxAgeMinutes = 720,
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungslogikFolgeaktionSeedData",
                            RefIdBuchungAktion = new Guid("cde66b11-57ef-4eab-9edf-98ea28750113")
                        });
                });

            // Hardware settings entity whose two brightness columns are the ones rewritten by Up
            // and Down in this migration.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBHardwareParameterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<int>("BarcodeMode")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Both brightness columns are NOT NULL integers. After Up they hold the levels
                    // 1 to 3; Down writes 50 back into the seeded row only.
                    b.Property<int>("DisplayBrightnessCommon")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DisplayBrightnessHome")
                        .HasColumnType("INTEGER");

                    // KeyBeep and KeyRepeat are plain non-nullable integers; the seed row stores
                    // -1 and 4000.
                    b.Property<int>("KeyBeep")
                        .HasColumnType("INTEGER");

                    b.Property<int>("KeyRepeat")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.HasKey("Id");

                    // The null schema argument keeps the table in the default schema; SQLite has
                    // no separate schemas, so only the table name matters.
                    b.ToTable("TAB_HARDWAREPARAMETER", (string)null);

                    // The seed row's key is the one Down targets. Its brightness values are
                    // already 2 in both columns, the middle level that Up assigns to anything from
                    // 30 to 70.
                    b.HasData(
                        new
                        {
                            Id = new Guid("cedb5af2-2ef8-4057-9d03-bb5de998c238"),
                            BarcodeMode = 0,
                            DisplayBrightnessCommon = 2,
                            DisplayBrightnessHome = 2,
                            KeyBeep = -1,
                            KeyRepeat = 4000,
                            LastChange = new DateTime(2022, 5, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "HardwareParameterSeedData"
                        });
                });

            // Identification media assigned to an employee through RefIdMitarbeiter. Data is the
            // required payload and Type a non-nullable integer.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBIdentmediumModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Beschreibung")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // A non-unique index, so one employee Guid may own several media rows; it
                    // speeds lookups by employee without limiting how many exist.
                    b.HasIndex(new[] { "RefIdMitarbeiter" })
                        .HasDatabaseName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            // Holds the last booking event per identity. Zeitstempel and BuchungTyp are
            // non-nullable, while BuchungaktionName may be null.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<int>("BuchungTyp")
                        .HasColumnType("INTEGER");

                    b.Property<string>("BuchungaktionName")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // The column type carries SQLite's NOCASE collation, so comparisons and the
                    // unique index below treat tokens differing only in ASCII letter case as
                    // equal: "abc" and "ABC" collide.
                    b.Property<string>("IdentityToken")
                        .IsRequired()
                        .HasColumnType("TEXT COLLATE NOCASE");

                    b.Property<int>("IdentityTokenType")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // DateTimeOffset is stored as TEXT, which keeps the offset with the time
                    // value; it is required because it is a non-nullable value type.
                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Unique over the pair of token and token type, so the same token may appear
                    // once per type. A second insert with an equal pair, case-insensitively for
                    // the token, fails instead of adding a row.
                    b.HasIndex(new[] { "IdentityToken", "IdentityTokenType" })
                        .IsUnique()
                        .HasDatabaseName("UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE");

                    b.ToTable("TAB_LASTEVENTS");
                });

            // Messages addressed to an employee through RefIdMitarbeiter. Message and Type are
            // required text, and Sended is a non-nullable DateTime stored as TEXT.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // SQLite has no boolean type, so bool columns such as IsPermanent are stored
                    // as INTEGER, with 0 for false and 1 for true.
                    b.Property<bool>("IsPermanent")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Message")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("Sended")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // A non-unique index on the employee reference, so any number of messages may
                    // point to the same employee.
                    b.HasIndex(new[] { "RefIdMitarbeiter" })
                        .HasDatabaseName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            // Employee records; apart from the key, LastChange and IsActive, every column is
            // nullable text, so a row can exist with no name or personnel number.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMitarbeiterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Anrede")
                        .HasColumnType("TEXT");

                    b.Property<string>("Anzeigename")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Non-nullable bool stored as INTEGER, so every employee row carries an
                    // explicit active flag.
                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Kategorie")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Nachname")
                        .HasColumnType("TEXT");

                    b.Property<string>("PersonToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("Personalnummer")
                        .HasColumnType("TEXT");

                    b.Property<string>("Titel")
                        .HasColumnType("TEXT");

                    b.Property<string>("Vorname")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_MITARBEITER");
                });

            // User interface colour and icon settings, one row per device identity scope. Every
            // setting column is required text.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBUserInterfaceStyleParameterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Each setting comes as a pair of a current value and a Default column; both
                    // seed rows set every pair to the same value, so the Default column holds the
                    // value the current one starts from.
                    b.Property<string>("ActiveColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ActiveColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ClockLargeColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ClockLargeColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Required scope name that selects which style row applies; the unique index
                    // below makes it the row's natural key next to Id.
                    b.Property<string>("DeviceIdentityScope")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("DisplayBackgroundColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("DisplayBackgroundColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("IconCollection")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("IconCollectionDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("ListButtonFillColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ListButtonFillColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ListButtonTextColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ListButtonTextColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("TextColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("TextColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("TextStatusColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("TextStatusColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ThirdColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ThirdColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Unique, so at most one style row can exist per scope. Adding a second row
                    // for ZTKaro or ZTKaroTouch fails at the database rather than creating a
                    // duplicate.
                    b.HasIndex(new[] { "DeviceIdentityScope" })
                        .IsUnique()
                        .HasDatabaseName("UQ_TAB_USERINTERFACEPARAMETER_DEVICEIDENTITYSCOPE");

                    // Like the hardware table, mapped with a null schema, which SQLite ignores.
                    b.ToTable("TAB_USERINTERFACEPARAMETER", (string)null);

                    // Seeds one style row for each of the two scopes, ZTKaro and ZTKaroTouch. In
                    // each row IconCollection names the same value as its scope, and the colours
                    // are hex strings stored as plain text.
                    b.HasData(
                        new
                        {
                            Id = new Guid("65084c18-a4fb-4c3d-9560-6bbe51a5e19e"),
                            ActiveColor = "#2196F3",
                            ActiveColorDefault = "#2196F3",
                            ClockLargeColor = "#BABDBD",
                            ClockLargeColorDefault = "#BABDBD",
                            DeviceIdentityScope = "ZTKaro",
                            DisplayBackgroundColor = "#000000",
                            DisplayBackgroundColorDefault = "#000000",
                            IconCollection = "ZTKaro",
                            IconCollectionDefault = "ZTKaro",
                            LastChange = new DateTime(2022, 7, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "UserInterfaceStyleParameterSeedData",
                            ListButtonFillColor = "#464545",
                            ListButtonFillColorDefault = "#464545",
                            ListButtonTextColor = "#2196F3",
                            ListButtonTextColorDefault = "#2196F3",
                            TextColor = "#BABDBD",
                            TextColorDefault = "#BABDBD",
                            TextStatusColor = "#BABDBD",
                            TextStatusColorDefault = "#BABDBD",
                            ThirdColor = "#FFFF00",
                            ThirdColorDefault = "#FFFF00"
                        },
                        new
                        {
                            Id = new Guid("3ba451dc-a5a5-4d8a-817b-81ae3f2993b5"),
                            ActiveColor = "#2196F3",
                            ActiveColorDefault = "#2196F3",
                            ClockLargeColor = "#FAFAFA",
                            ClockLargeColorDefault = "#FAFAFA",
                            DeviceIdentityScope = "ZTKaroTouch",
                            DisplayBackgroundColor = "#000000",
                            DisplayBackgroundColorDefault = "#000000",
                            IconCollection = "ZTKaroTouch",
                            IconCollectionDefault = "ZTKaroTouch",
                            LastChange = new DateTime(2022, 7, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "UserInterfaceStyleParameterSeedData",
                            ListButtonFillColor = "#464545",
                            ListButtonFillColorDefault = "#464545",
                            ListButtonTextColor = "#FAFAFA",
                            ListButtonTextColorDefault = "#FAFAFA",
                            TextColor = "#FAFAFA",
                            TextColorDefault = "#FAFAFA",
                            TextStatusColor = "#BBBABABA",
                            TextStatusColorDefault = "#BBBABABA",
                            ThirdColor = "#FFFF00",
                            ThirdColorDefault = "#FFFF00"
                        });
                });
#pragma warning restore 612, 618
        }
    }
}
