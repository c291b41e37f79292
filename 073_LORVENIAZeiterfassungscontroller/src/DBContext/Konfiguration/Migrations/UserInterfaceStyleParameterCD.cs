/*
 * Adds two optional corporate-design color columns to the user interface parameter table, and
 * records the complete entity model that the database matches once that change has run. Up adds
 * the columns first. It then writes null into both of them for the two seeded interface rows,
 * selected by primary key, so EF's seed tracking agrees with the model, whose seeds set no value
 * for the new properties. Down drops the same two columns. BuildTargetModel declares every entity
 * by its type name string, along with its column mapping, key, indexes and seed rows. The TEXT and
 * INTEGER column types and the NOCASE collation clause are SQLite types.
 */
using LORVENIA.Zeiterfassungscontroller.Service.DBContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

#nullable disable

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to ZeiterfassungscontrollerDBContext, so the
    /// migration tooling applies it only to that context's database. The Migration attribute
    /// supplies the id that EF uses to order migrations. EF writes that id into its migrations
    /// history table once Up has run. If the id is changed, EF sees an unapplied migration and runs
    /// Up again against a table that already has the columns, and AddColumn then fails.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20260527073539_UserInterfaceStyleParameterCD")]
    public class UserInterfaceStyleParameterCD : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this id. The order of steps is required:
        /// both AddColumn calls must come before the UpdateData calls, because the generated UPDATE
        /// statements name the new columns and fail on a table that does not have them yet.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so SQLite can add it to a table that already holds rows
            // without a default value being supplied. Every existing row, including both seeds,
            // starts with null here. The TEXT type matches the other color columns of this table,
            // which also store colors as strings.
            migrationBuilder.AddColumn<string>("ActiveColorCorporateDesign", "TAB_USERINTERFACEPARAMETER", "TEXT", nullable: true);
            // Added the same way as the column above, and nullable for the same reason. The name
            // must match the ThirdColorCorporateDesign property in the entity block below, because
            // model and table are paired by column name.
            migrationBuilder.AddColumn<string>("ThirdColorCorporateDesign", "TAB_USERINTERFACEPARAMETER", "TEXT", nullable: true);

            // Targets the row whose ID equals the second seed in the HasData block further down.
            // The values array pairs with the column name array by position, so index 0 goes to
            // ActiveColorCorporateDesign and index 1 to ThirdColorCorporateDesign. Because a
            // freshly added nullable column already holds null, the statement leaves the stored
            // data unchanged. It only brings the seed row into line with what the model records
            // for that seed.
            migrationBuilder.UpdateData("TAB_USERINTERFACEPARAMETER", "ID", new Guid("3ba451dc-a5a5-4d8a-817b-81ae3f2993b5"),
                new[] { "ActiveColorCorporateDesign", "ThirdColorCorporateDesign" }, new object[] { null, null });

            // The same update for the row whose ID equals the first seed in the HasData block. A
            // row added by other code, with some other ID, is not touched, so its new columns keep
            // the null they received from AddColumn.
            migrationBuilder.UpdateData("TAB_USERINTERFACEPARAMETER", "ID", new Guid("65084c18-a4fb-4c3d-9560-6bbe51a5e19e"),
                new[] { "ActiveColorCorporateDesign", "ThirdColorCorporateDesign" }, new object[] { null, null });
        }

        /// <summary>
        /// Reverts only the schema change. Dropping the columns discards any corporate-design
        /// colors stored in them, which cannot be recovered by running Up again. No inverse of the
        /// UpdateData calls is needed here, because those values disappear together with the
        /// columns.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column and table names must match those used in Up exactly; a name that does not
            // exist on the table makes the drop fail.
            migrationBuilder.DropColumn("ActiveColorCorporateDesign", "TAB_USERINTERFACEPARAMETER");
            migrationBuilder.DropColumn("ThirdColorCorporateDesign", "TAB_USERINTERFACEPARAMETER");
        }

        /// <summary>
        /// Describes the model as it stands after Up has run. Entity types are named by full type
        /// name strings rather than typeof, so this block keeps compiling even if a model class is
        /// later renamed or removed. Editing anything here changes what EF treats as this
        /// migration's model state. It never changes the database itself.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core version that produced this model description; the annotation has
            // no effect on tables or columns.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.23");

            // Maps to TAB_AUTOMATIKMODUS and has no seed rows. Apart from the shared audit
            // columns, it holds only strings. This means the mapping does not constrain the format
            // of the time values in ZeitVon and ZeitBis beyond their being required.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
                {
                    // The Guid key is stored as TEXT in column ID. ValueGeneratedOnAdd makes EF
                    // create a new Guid on insert when the key is left at Guid.Empty, so callers
                    // may add entities without assigning an id. The same key setup is repeated in
                    // every entity below.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Comment, LastChange, LastModifier and MandantToken occur in every entity of
                    // this model, always under the same S_ prefixed column names. Apart from ID,
                    // these are the only properties given an explicit column name. Every other
                    // column takes the property name unchanged, so renaming such a property
                    // renames its column in the next migration.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // A non-nullable DateTime becomes a NOT NULL TEXT column. An entity saved
                    // without setting LastChange therefore stores DateTime.MinValue rather than
                    // null.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // IsRequired turns the column NOT NULL, so saving a row whose Type is null
                    // fails with a constraint error from SQLite. This applies to every required
                    // string below.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("VoreinstellungAktion")
                        .HasColumnType("TEXT");

                    // ZeitBis and ZeitVon are both required. An Automatikmodus row can therefore
                    // only be stored with both ends of its time range filled in.
                    b.Property<string>("ZeitBis")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ZeitVon")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The single-column primary key on Id. EF tracks entities by this key and
                    // updates or deletes rows by it.
                    b.HasKey("Id");

                    b.ToTable("TAB_AUTOMATIKMODUS");
                });

            // Maps to TAB_BUCHUNGAKTIONEN and carries six seed rows. AnzeigeName, Kategorie, Name
            // and Type are required. The remaining strings, including IconId and
            // BuchungslogikStandardaktionType, may be null.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Optional. Among the seeds only the first one sets it, to "1". For the other
                    // five seeds the anonymous objects leave it out, so it is null.
                    b.Property<string>("BuchungslogikStandardaktionType")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT");

                    // Required. In the seeds it holds two semicolon-joined tokens, and all six
                    // rows share the second token. The mapping itself does not split the value; it
                    // stores the whole string.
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

                    // The three sort columns are non-nullable integers, so a row saved without
                    // them stores 0 in each rather than null.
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

                    // Seeds are anonymous objects matched to the entity by property name. Any
                    // property they leave out is stored as null or as its default. EF tracks seed
                    // rows by Id. Changing a value here in a later model yields UpdateData steps
                    // like the ones in Up, and removing a seed yields DeleteData. Worked layout:
                    // Kommen is column 1 row 1 and Gehen is column 2 row 1; Pausenbeginn and
                    // Pausenende fill row 2; Dienstgangende and Dienstgangbeginn fill row 3.
                    // Sortierung runs 1 to 6 in that same order.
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

            // Maps to TAB_BUCHUNGLOOKUPVALUES with no seeds. Kategorien and Key are required;
            // everything else apart from the key and LastChange is optional.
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

                    // Nullable DateTimeOffset values stored as TEXT. A row may leave either end of
                    // its validity range empty, and the mapping does not require GiltVonDate to
                    // come before GiltBisDate.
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

                    b.Property<string>("LookupName")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("ParentLookupKeys")
                        .HasColumnType("TEXT");

                    b.Property<string>("ParentLookupName")
                        .HasColumnType("TEXT");

                    // A plain Guid column. No relationship or foreign key is configured for it in
                    // this model, so the database does not check that it refers to an existing
                    // TAB_BUCHUNGVALUES row. Deleting that row leaves the reference dangling.
                    b.Property<Guid>("RefIdBuchungValue")
                        .HasColumnType("TEXT");

                    // Nullable, unlike the non-nullable sort columns of the booking actions, so a
                    // lookup value may have no position at all.
                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
                });

            // Maps to TAB_BUCHUNGVALUES with no seeds. AnzeigeName, DefaultValue, Name, ScanOption
            // and Use are required. ValidationRegEx and ValidationErrorMsg are optional strings,
            // and this mapping does not check their content.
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

                    // Refers to a booking action by Guid value only. As with the other RefId
                    // columns, no foreign key is declared, so the reference is not enforced.
                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    // Required even though it is plain text, so every booking value row must carry
                    // some ScanOption string.
                    b.Property<string>("ScanOption")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Use")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ValidationErrorMsg")
                        .HasColumnType("TEXT");

                    b.Property<string>("ValidationRegEx")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGVALUES");
                });

            // Maps to TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN. Folgeaktion is required, and
            // FolgeaktionenUnerwartet is optional.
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

                    // A non-nullable integer count of minutes; a row saved without it stores 0.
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

                    // The single seed is linked to the booking action seed named Kommen through
                    // its RefIdBuchungAktion, which equals that seed's Id. Its Folgeaktion string
                    // equals the Name of the Gehen seed. Both links hold only by value: renaming
                    // the Gehen seed's Name, or deleting the Kommen seed, would not update this
                    // row. LastBookingMaxAgeMinutes is 720 minutes, which is 12 hours.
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

            // Maps to TAB_HARDWAREPARAMETER and carries one seed row. Passing (string)null as the
            // schema means no schema is set, which matches SQLite, where tables have no schemas.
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

                    b.Property<int>("DisplayBrightnessCommon")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DisplayBrightnessHome")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DisplayBrightnessOffset")
                        .HasColumnType("INTEGER");

                    // HasDefaultValue(40) combined with ValueGeneratedOnAdd makes EF leave this
                    // column out of an INSERT whenever the property still holds the CLR default 0,
                    // so SQLite fills in 40. Worked example: inserting an entity with the value 35
                    // stores 35, but inserting one with 0 stores 40. A value of 0 can only be
                    // written later by an update.
                    b.Property<int>("FingerprintMatchScoreMinimum")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(40);

                    b.Property<string>("FingerprintSensorDeviceParameters")
                        .HasColumnType("TEXT");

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

                    b.ToTable("TAB_HARDWAREPARAMETER", (string)null);

                    // The seed sets FingerprintMatchScoreMinimum to 40 explicitly, which equals
                    // the column default, so the seeded row holds the same value either way.
                    b.HasData(
                        new
                        {
                            Id = new Guid("cedb5af2-2ef8-4057-9d03-bb5de998c238"),
                            BarcodeMode = 0,
                            DisplayBrightnessCommon = 2,
                            DisplayBrightnessHome = 2,
                            DisplayBrightnessOffset = 0,
                            FingerprintMatchScoreMinimum = 40,
                            KeyBeep = -1,
                            KeyRepeat = 4000,
                            LastChange = new DateTime(2022, 5, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "HardwareParameterSeedData"
                        });
                });

            // Maps to TAB_IDENTMEDIUM with no seeds. Data is required; Beschreibung is optional;
            // Type is stored as an integer.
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

                    // A non-unique index, so one RefIdMitarbeiter may own several ident media. The
                    // index speeds up lookups by employee id, but it does not create a foreign key
                    // to TAB_MITARBEITER.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasDatabaseName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            // Maps to TAB_LASTEVENTS. At most one row exists for each identity token and token
            // type, as enforced by the unique index below.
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

                    // The column type is given as raw SQL, TEXT COLLATE NOCASE. SQLite therefore
                    // compares this column without regard to ASCII letter case, both in queries
                    // and in the unique index that covers it. Case folding under NOCASE applies to
                    // ASCII letters only.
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

                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Because the index uses the column's NOCASE collation, two tokens that differ
                    // only in ASCII case clash. Worked example: rows (abc, 1) and (ABC, 1) violate
                    // the index, and saving the second fails. Rows (abc, 1) and (abc, 2) are
                    // allowed, because their token types differ.
                    b.HasIndex("IdentityToken", "IdentityTokenType")
                        .IsUnique()
                        .HasDatabaseName("UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE");

                    b.ToTable("TAB_LASTEVENTS");
                });

            // Maps to TAB_MESSAGES. Message and Type are required, while Sended is a non-nullable
            // DateTime stored as TEXT.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // A bool stored as an INTEGER column, holding 0 or 1; the same mapping is used
                    // for IsActive and the clock flags below.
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

                    // Another non-unique index on an employee reference, so many messages can
                    // belong to one RefIdMitarbeiter. As with the ident media, no foreign key is
                    // declared.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasDatabaseName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            // Maps to TAB_MITARBEITER. Apart from the key and the audit columns, every string here
            // is optional, and IsActive is the only other non-nullable property. No index exists
            // on Personalnummer or PersonToken, so a query filtering on them scans the table.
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

            // Maps to TAB_USERINTERFACEPARAMETER, the table that Up alters. Most style values come
            // in pairs, such as TextColor and TextColorDefault, and both members of each pair are
            // required. In both seeds each value equals its Default partner.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBUserInterfaceStyleParameterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("ActiveColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Optional, unlike ActiveColor and ActiveColorDefault. This matches the
                    // nullable column that Up adds, so existing rows stay valid without a value.
                    b.Property<string>("ActiveColorCorporateDesign")
                        .HasColumnType("TEXT");

                    b.Property<string>("ActiveColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("AnalogClockEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("AnalogClockEnabledDefault")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ClockLargeColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ClockLargeColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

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

                    // The second new column; it is optional for the same reason, while ThirdColor
                    // and ThirdColorDefault remain required.
                    b.Property<string>("ThirdColorCorporateDesign")
                        .HasColumnType("TEXT");

                    b.Property<string>("ThirdColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Allows only one style row per DeviceIdentityScope. Inserting a third row
                    // with a scope that one of the seeds already uses fails with a unique
                    // constraint error. This is why the two seeds carry distinct scope strings.
                    b.HasIndex("DeviceIdentityScope")
                        .IsUnique()
                        .HasDatabaseName("UQ_TAB_USERINTERFACEPARAMETER_DEVICEIDENTITYSCOPE");

                    b.ToTable("TAB_USERINTERFACEPARAMETER", (string)null);

                    // Neither seed sets ActiveColorCorporateDesign or ThirdColorCorporateDesign,
                    // so the model records null for both. This is exactly the value that the two
                    // UpdateData calls in Up write to these seed rows. In each seed,
                    // DeviceIdentityScope and IconCollection hold the same string.
                    b.HasData(
                        new
                        {
                            Id = new Guid("65084c18-a4fb-4c3d-9560-6bbe51a5e19e"),
                            ActiveColor = "#2196F3",
                            ActiveColorDefault = "#2196F3",
                            AnalogClockEnabled = false,
                            AnalogClockEnabledDefault = false,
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
                            AnalogClockEnabled = false,
                            AnalogClockEnabledDefault = false,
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
