/*
 * Extends the configuration database by one step. Up adds a nullable
 * BuchungslogikStandardaktionType text column to TAB_BUCHUNGAKTIONEN and creates the
 * TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN table, and Down removes both again in reverse order.
 * BuildTargetModel describes the whole entity model as it stands once Up has run: seven entities
 * plus the six seeded TAB_BUCHUNGAKTIONEN rows, with TEXT and INTEGER column types as the EF Core
 * SQLite provider uses them. EF Core finds the class through its two attributes, runs Up when
 * applying and Down when reverting, and the model in BuildTargetModel has to describe exactly the
 * columns that Up creates.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this step to ZeiterfassungscontrollerDBContext. The Migration
    /// attribute's ID string is what EF Core orders migrations by and writes to its history table
    /// to decide whether this step has already been applied.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20220105092744_AddTabBuchungslogikFolgeaktionen")]
    public class AddTabBuchungslogikFolgeaktionen : Migration
    {
        /// <summary>
        /// The two operations below do not depend on each other, because the new table declares no
        /// foreign key to TAB_BUCHUNGAKTIONEN.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so the rows already in TAB_BUCHUNGAKTIONEN, the seeded ones included,
            // simply get null here without needing a default value. None of the seed rows in
            // BuildTargetModel sets this property either.
            migrationBuilder.AddColumn<string>(
                name: "BuchungslogikStandardaktionType",
                table: "TAB_BUCHUNGAKTIONEN",
                nullable: true);

            // Besides ID and the four S_ columns that every entity in BuildTargetModel carries,
            // the table gets RefIdBuchungAktion and LastBookingMaxAgeMinutes as NOT NULL columns.
            // Folgeaktion is also NOT NULL, so inserts without it fail, while
            // FolgeaktionenUnerwartet may stay null.
            migrationBuilder.CreateTable(
                name: "TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    RefIdBuchungAktion = table.Column<Guid>(nullable: false),
                    LastBookingMaxAgeMinutes = table.Column<int>(nullable: false),
                    Folgeaktion = table.Column<string>(nullable: false),
                    FolgeaktionenUnerwartet = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // ID is the only constraint. RefIdBuchungAktion gets neither a foreign key nor
                    // an index, so the database does not check that it names an existing
                    // TAB_BUCHUNGAKTIONEN row, and queries filtering on it get no index support.
                    table.PrimaryKey("PK_TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN", x => x.ID);
                });
        }

        /// <summary>
        /// Reverts Up in the opposite order. The step cannot be undone without loss: every
        /// follow-action row and every stored BuchungslogikStandardaktionType value is discarded.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table first mirrors Up, where it was created last.
            migrationBuilder.DropTable(
                name: "TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN");

            // Removes the column added first in Up, leaving TAB_BUCHUNGAKTIONEN with its earlier
            // column set.
            migrationBuilder.DropColumn(
                name: "BuchungslogikStandardaktionType",
                table: "TAB_BUCHUNGAKTIONEN");
        }

        /// <summary>
        /// Describes the complete model after Up, not only the parts this step changes. Each entity
        /// here must match what the database holds after this step, so editing Up without the
        /// matching edit here, or the reverse, leaves the two out of step.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.20");

            // Entities are named by their full CLR type name as a string, and properties by name
            // and CLR type, so this description does not reference the model classes themselves.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    // Properties without HasColumnName map to a column of the same name; only Id
                    // and the four audit properties are renamed, to ID and the S_ columns.
                    // ValueGeneratedOnAdd on a Guid key lets EF Core create the key value on
                    // insert when none is set.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // AnzeigeName, Kategorie, Name and Type are required, so a null in any of them
                    // fails as a NOT NULL violation; IconId may be null.
                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The column added by Up. It has no IsRequired, matching nullable: true there.
                    b.Property<string>("BuchungslogikStandardaktionType")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT");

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

                    // All three sort fields are non-nullable ints. The seed rows give each action
                    // a distinct Sortierung from 1 to 6 and a distinct pair of SortierungZeile and
                    // SortierungSpalte.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    // Type is a required string even though every seed row holds only digits in
                    // it, so it is stored and compared as TEXT.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Id is the only key. No unique index exists on Name or Type, so the database
                    // accepts duplicates there.
                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGAKTIONEN");

                    // HasData pins these six rows by their fixed Ids, so changing a value here in
                    // a later model turns into update statements for those rows. Zeile and Spalte
                    // place the rows on a 3 by 2 grid: Kommen at row 1 column 1, Gehen at row 1
                    // column 2, the two Pause actions in row 2, and the two Dienstgang actions in
                    // row 3, with Ende in column 1 and Beginn in column 2.
                    b.HasData(
                        new
                        {
                            Id = new Guid("74ba8410-f31a-4e67-8753-8a960e59fa96"),
                            AnzeigeName = "Kommen",
                            IconId = "action_kommen",
                            Kategorie = "KommenGehen",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Kommen",
                            Sortierung = 1,
                            SortierungSpalte = 1,
                            SortierungZeile = 1,
                            Type = "1"
                        },
                        new
                        {
                            Id = new Guid("be6a7607-053b-4454-ab93-c695950dfe71"),
                            AnzeigeName = "Gehen",
                            IconId = "action_gehen",
                            Kategorie = "KommenGehen",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Gehen",
                            Sortierung = 2,
                            SortierungSpalte = 2,
                            SortierungZeile = 1,
                            Type = "2"
                        },
                        new
                        {
                            Id = new Guid("0f2e7771-ee1e-40cc-935e-86b1a01492b5"),
                            AnzeigeName = "Dienstgang Beginn",
                            IconId = "action_dienstgang_beginn",
                            Kategorie = "Dienstgang",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Dienstgang Beginn",
                            Sortierung = 5,
                            SortierungSpalte = 2,
                            SortierungZeile = 3,
                            Type = "8"
                        },
                        new
                        {
                            Id = new Guid("28d4d609-0d0c-4a75-a0af-abc0492c1d3f"),
                            AnzeigeName = "Dienstgang Ende",
                            IconId = "action_dienstgang_ende",
                            Kategorie = "Dienstgang",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Dienstgang Ende",
                            Sortierung = 6,
                            SortierungSpalte = 1,
                            SortierungZeile = 3,
                            Type = "4"
                        },
                        new
                        {
                            Id = new Guid("fea16246-8873-4426-9192-b1dd4c828171"),
                            AnzeigeName = "Pausenbeginn",
                            IconId = "action_pause_beginn",
                            Kategorie = "Pause",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Pausenbeginn",
                            Sortierung = 3,
                            SortierungSpalte = 1,
                            SortierungZeile = 2,
                            Type = "16"
                        },
                        new
                        {
                            Id = new Guid("a563fa25-a3f0-45d4-8c59-e024fb92c4d7"),
                            AnzeigeName = "Pausenende",
                            IconId = "action_pause_ende",
                            Kategorie = "Pause",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Pausenende",
                            Sortierung = 4,
                            SortierungSpalte = 2,
                            SortierungZeile = 2,
                            Type = "32"
                        });
                });

            // RefIdBuchungAktion here is also a plain Guid column, with no foreign key or index
            // declared in this model.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungValueModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // DefaultValue, Name and Use are required; InputControl may be null.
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

                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.Property<string>("Use")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGVALUES");
                });

            // Must stay consistent with the CreateTable call in Up: the same nine columns, listed
            // here alphabetically by property. The column order in the table itself comes from Up.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungslogikFolgeaktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IsRequired matches nullable: false in Up, while FolgeaktionenUnerwartet
                    // below has no IsRequired, matching nullable: true.
                    b.Property<string>("Folgeaktion")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("FolgeaktionenUnerwartet")
                        .HasColumnType("TEXT");

                    // A non-nullable int, so an entity that never sets it is saved with 0.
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

                    // No HasIndex follows for this Guid, matching Up, which created only the
                    // primary key.
                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN");
                });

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

                    // Data is required; Beschreibung may be null, and Type is an int stored as
                    // INTEGER.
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

                    // The index is not unique, so one RefIdMitarbeiter value can have several rows
                    // in TAB_IDENTMEDIUM.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<int>("BuchungTyp")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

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

                    // Zeitstempel is a DateTimeOffset and so keeps its offset, whereas the
                    // LastChange columns are plain DateTime; both are stored as TEXT.
                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Unlike the TAB_IDENTMEDIUM and TAB_MESSAGES indexes, this one is unique. A
                    // second row with the same RefIdMitarbeiter fails on insert, so at most one
                    // row exists per value, and a newer event for that value has to update the
                    // existing row.
                    b.HasIndex("RefIdMitarbeiter")
                        .IsUnique()
                        .HasName("UQ_TAB_LASTEVENTS_REFIDMITARBITER");

                    b.ToTable("TAB_LASTEVENTS");
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // bool is stored as INTEGER under this provider. IsPermanent and Sended are
                    // non-nullable, while Message and Type are required strings.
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

                    // A non-unique index, so several messages may refer to the same
                    // RefIdMitarbeiter value.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMitarbeiterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Apart from Id, IsActive and the audit columns, every field here is a
                    // nullable string, Personalnummer and PersonToken included.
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

                    // Id is the only key. No unique index covers Personalnummer or PersonToken, so
                    // duplicate values are not rejected.
                    b.HasKey("Id");

                    // The other tables refer to these rows only through plain RefIdMitarbeiter
                    // values. No relationship is declared in this model, so deleting a row here
                    // leaves the referring rows in place.
                    b.ToTable("TAB_MITARBEITER");
                });
#pragma warning restore 612, 618
        }
    }
}
