/*
 * Rebuilds the SQLite table TAB_LASTEVENTS so that each last event is identified by an
 * IdentityToken and IdentityTokenType pair instead of an employee reference, and records the model
 * that results. Up creates a replacement table and copies each event into it with its employee's
 * PersonToken and type 1. It then drops the old table, renames the new one into place and adds a
 * unique index over the pair. Foreign-key enforcement is switched off before the drop and rename
 * and switched back on after them. Down undoes the change by resolving tokens back to employee
 * IDs. BuildTargetModel gives the full entity model that EF Core compares against when it works
 * out the next migration.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to ZeiterfassungscontrollerDBContext. The
    /// Migration attribute's id sets where it falls in the order EF Core applies migrations, and it
    /// is the key written to the migrations history table once the migration has run.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20220215094628_AddTAB_LastEvent_IdentityToken")]
    public class AddTAB_LastEvent_IdentityToken : Migration
    {
        /// <summary>
        /// SQLite can't change an existing column's definition in place, so Up builds a complete
        /// new table with the new columns and moves the rows across instead of altering
        /// TAB_LASTEVENTS. The primary key on the new table is already named PK_TAB_LASTEVENTS, so
        /// after the rename the key carries the name of the table it ends up in.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // erstelle die neue Tabelle TAB_LASTEVENTS_NEU
            migrationBuilder.CreateTable("TAB_LASTEVENTS_NEU",
                table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    IdentityToken = table.Column<string>("TEXT COLLATE NOCASE", nullable: false),
                    IdentityTokenType = table.Column<int>(nullable: false),
                    Zeitstempel = table.Column<DateTimeOffset>(nullable: false),
                    BuchungTyp = table.Column<int>(nullable: false),
                    BuchungaktionName = table.Column<string>(nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true)
                },
                constraints: table => { table.PrimaryKey("PK_TAB_LASTEVENTS", x => x.ID); });

            // kopiere die Daten von TAB_LASTEVENTS nach TAB_LASTEVENTS_NEU
            migrationBuilder.Sql("PRAGMA foreign_keys=\"0\"", suppressTransaction: true);
            // The INSERT names no target columns, so the SELECT must yield values in exactly the
            // order the columns are declared in CreateTable above: ID, token, type, Zeitstempel,
            // and so on. The comma join filtered by WHERE is an inner join, so an event whose
            // RefIdMitarbeiter matches no employee is not carried over. Each copied row takes the
            // employee's PersonToken as IdentityToken, with IdentityTokenType set to 1. Down
            // reverses exactly this pairing.
            migrationBuilder.Sql(@"
                INSERT INTO TAB_LASTEVENTS_NEU
                    SELECT e2.ID, m.PersonToken, 1, e2.Zeitstempel, e2.BuchungTyp, e2.BuchungaktionName, e2.S_LASTCHANGE, e2.S_LASTMODIFIER, e2.S_COMMENT, e2.S_MANDANTTOKEN
                        FROM TAB_LASTEVENTS e2, TAB_MITARBEITER m
                            WHERE m.ID = e2.RefIdMitarbeiter;
                ");

            // lösche die Tabelle TAB_LASTEVENTS
            migrationBuilder.Sql("DROP TABLE TAB_LASTEVENTS", suppressTransaction: true);

            // benenne TAB_LASTEVENTS_NEU in TAB_LASTEVENTS um
            migrationBuilder.Sql("ALTER TABLE TAB_LASTEVENTS_NEU RENAME TO TAB_LASTEVENTS", suppressTransaction: true);
            migrationBuilder.Sql("PRAGMA foreign_keys=\"1\"", suppressTransaction: true);

            // The index is created after the rename so that it is built on the table's final name.
            // Creating it fails if two copied rows share a token with type 1. Because
            // IdentityToken is declared COLLATE NOCASE, tokens such as "ab12" and "AB12" count as
            // the same value for this uniqueness check.
            migrationBuilder.CreateIndex(
                "UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE",
                "TAB_LASTEVENTS",
                new[] { "IdentityToken", "IdentityTokenType" },
                unique: true);
        }

        /// <summary>
        /// Reverses the schema change. Each person token is turned back into the reference of the
        /// employee who carries it before IdentityToken and IdentityTokenType are dropped.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This index covers IdentityToken and IdentityTokenType, so it is removed before
            // either of those columns is dropped below.
            migrationBuilder.DropIndex(
                "UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE",
                "TAB_LASTEVENTS");

            // The column is non-nullable, so existing rows need a default value. Every row
            // receives the same value first; the update below gives each row its own.
            migrationBuilder.AddColumn<Guid>(
                "RefIdMitarbeiter",
                "TAB_LASTEVENTS",
                "TEXT",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // A row takes the ID of the employee whose person token it holds; a row whose token
            // names no employee keeps its own ID, so the values stay distinct.
            migrationBuilder.Sql(@"
                UPDATE TAB_LASTEVENTS SET RefIdMitarbeiter = COALESCE(
                    (SELECT m.ID FROM TAB_MITARBEITER m WHERE TAB_LASTEVENTS.IdentityTokenType = 1 AND m.PersonToken = TAB_LASTEVENTS.IdentityToken), ID);
                ");

            // The token columns are dropped only after the update above has read them to resolve
            // each row's employee.
            migrationBuilder.DropColumn(
                "IdentityToken",
                "TAB_LASTEVENTS");

            // IdentityTokenType is also dropped after the update, because the update's filter on
            // type 1 reads it.
            migrationBuilder.DropColumn(
                "IdentityTokenType",
                "TAB_LASTEVENTS");

            // This index restores one last event per employee. It relies on RefIdMitarbeiter
            // values being distinct, which the update above gives.
            migrationBuilder.CreateIndex(
                "UQ_TAB_LASTEVENTS_REFIDMITARBITER",
                "TAB_LASTEVENTS",
                "RefIdMitarbeiter",
                unique: true);
        }

        /// <summary>
        /// Describes every entity, column, key, index and seed row as the model stands after this
        /// migration. Its entries mirror what Up leaves in the database, such as the rebuilt
        /// TAB_LASTEVENTS with its token columns and unique index.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.20");

            // ZeitVon and ZeitBis are required strings stored as TEXT, so the database itself does
            // not check their format.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
                {
                    // SQLite has no Guid type, so Guid keys are stored as TEXT.
                    // ValueGeneratedOnAdd lets EF Core create a new Guid on insert when none is
                    // set. Every entity below maps its ID the same way.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Every entity in this model carries the same four columns, S_COMMENT,
                    // S_LASTCHANGE, S_LASTMODIFIER and S_MANDANTTOKEN, mapped from Comment,
                    // LastChange, LastModifier and MandantToken.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // SQLite has no date type, so DateTime values are stored as TEXT. LastChange
                    // is the only one of the four shared columns that is non-nullable.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // IsRequired maps to a NOT NULL column. String properties without it, such as
                    // VoreinstellungAktion below, accept null.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("VoreinstellungAktion")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZeitBis")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ZeitVon")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_AUTOMATIKMODUS");
                });

            // Besides its columns, this entity carries six seed rows through HasData. This makes
            // the rows part of the model, so any change to them in a later model shows up as data
            // operations in the next migration.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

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

                    // Non-nullable int properties become NOT NULL INTEGER columns without needing
                    // IsRequired. Sortierung in the lookup and value entities is int? instead and
                    // accepts null.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    // Type is stored as a required string. The seed rows below give it the values
                    // "1", "2", "8", "4", "16" and "32", each a different power of two.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGAKTIONEN");

                    // Seed rows are anonymous objects whose property names must match the entity's
                    // properties. Their keys are fixed Guids, so EF Core can recognise each row
                    // across migrations. Sortierung runs from 1 to 6 without repeats, and each row
                    // has its own SortierungZeile/SortierungSpalte pair: row 1 holds Kommen
                    // (column 1) and Gehen (2), row 2 holds Pausenbeginn (1) and Pausenende (2),
                    // and row 3 holds Dienstgang Ende (1) and Dienstgang Beginn (2).
                    b.HasData(
                        new
                        {
                            Id = new Guid("429b369c-51f7-4286-8687-b1e3489de4e9"),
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
                            Id = new Guid("078f97ca-4954-4ce0-a652-7e8dafb37fd8"),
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
                            Id = new Guid("4dc7d7ed-f312-475a-b442-c13e867d8da9"),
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
                            Id = new Guid("2a636167-ba80-45d8-b34f-6f8ecf88968a"),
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
                            Id = new Guid("a5c4ac81-301a-4005-8657-07070868c66b"),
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
                            Id = new Guid("06a7d1c8-6c28-4419-a407-0915072668d5"),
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

            // Unlike the action entity, this one carries no seed rows and declares no index beyond
            // its key.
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

                    // GiltBisDate and GiltVonDate are nullable DateTimeOffset values stored as
                    // TEXT, so either one may be left empty.
                    b.Property<DateTimeOffset?>("GiltBisDate")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset?>("GiltVonDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("Kategorien")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Key and Kategorien are both required. No unique index is declared for Key,
                    // so the database accepts duplicate keys.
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

                    // RefIdBuchungValue is a plain Guid column. No relationship, foreign key or
                    // index is declared for it in this model, so the database does not check what
                    // it refers to.
                    b.Property<Guid>("RefIdBuchungValue")
                        .HasColumnType("TEXT");

                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
                });

            // The four required strings AnzeigeName, DefaultValue, Name and Use must be set on
            // every row. InputControl is optional.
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

                    // Like the reference in the lookup entity, RefIdBuchungAktion has no
                    // relationship or index in this model, so it is stored and compared as
                    // ordinary TEXT.
                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Use")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGVALUES");
                });

            // Folgeaktion is required and FolgeaktionenUnerwartet is optional. Both are plain
            // TEXT, so any structure inside them is not visible to the database.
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

                    // LastBookingMaxAgeMinutes is a non-nullable INTEGER, so every row must hold a
                    // number, even if that number is 0.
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

                    // RefIdBuchungAktion here is again a bare Guid column, with no foreign key and
                    // no index declared.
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

                    // RefIdMitarbeiter is non-nullable, so every TAB_IDENTMEDIUM row holds an
                    // employee ID, although no foreign key checks it.
                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // The index is not unique, so one employee can have several TAB_IDENTMEDIUM
                    // rows while lookups by employee still use the index.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            // This is the entity Up rebuilt. Its columns mirror TAB_LASTEVENTS_NEU as it was
            // created, because the renamed table is what the model now describes, and
            // RefIdMitarbeiter no longer appears.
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

                    // IsRequired matches the nullable: false given to this column in Up.
                    b.Property<string>("IdentityToken")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // IdentityTokenType is a non-nullable INTEGER. Rows copied by Up hold 1, which
                    // is the only value Down resolves back to an employee.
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

                    // DateTimeOffset is stored as TEXT, in the same way as the DateTime columns.
                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // This carries the same name, columns and uniqueness as the index Up creates,
                    // so the model describes the index that is actually in the database.
                    b.HasIndex("IdentityToken", "IdentityTokenType")
                        .IsUnique()
                        .HasName("UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE");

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

                    // SQLite has no boolean type, so the bool is stored as INTEGER, with EF Core
                    // writing 0 or 1.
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

                    // Message and Type are required. Sended is a non-nullable DateTime, so every
                    // row holds a send time.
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

                    // The index is not unique, so one employee can have any number of messages.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            // No relationships are declared between TAB_MITARBEITER and the tables that hold a
            // RefIdMitarbeiter, so none of those references is backed by a foreign key in this
            // model.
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

                    // IsActive is stored as an INTEGER, 0 or 1, like IsPermanent on messages.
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

                    // PersonToken is the value Up copies into TAB_LASTEVENTS.IdentityToken, and
                    // the value Down matches against tokens of type 1. It is nullable, and no
                    // unique index is declared for it here.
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
#pragma warning restore 612, 618
        }
    }
}
