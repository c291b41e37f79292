/*
 * Adds two required text columns, ThirdColor and ThirdColorDefault, to the user-interface
 * parameter table. It then fills them for the two rows that the model seeds, so a database that
 * already existed ends up with the same values as one created from scratch. Up creates both
 * columns first, with an empty-string default, and only then overwrites the two seeded rows by
 * their ID. Down drops both columns again. BuildTargetModel describes the whole model as it stands
 * once Up has run, seed data included, and issues no database commands of its own.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using System;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to the context type, so the migration tooling
    /// only picks it up for that context. The id in the Migration attribute orders it among the
    /// other migrations by its leading digits, and EF Core records it in the migrations history
    /// table once Up succeeds. It must therefore stay unchanged after it has been applied to any
    /// database.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20220914043740_AddThirdColor")]
    public class AddThirdColor : Migration
    {
        /// <summary>
        /// Order matters here: both UpdateData calls name the new columns, so they can only run
        /// after both AddColumn calls have created them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is declared NOT NULL, so every row already in the table needs a value
            // when the column appears; the empty-string default supplies it. Rows other than the
            // two updated below keep "" as their ThirdColor.
            migrationBuilder.AddColumn<string>(
                name: "ThirdColor",
                table: "TAB_USERINTERFACEPARAMETER",
                nullable: false,
                defaultValue: "");

            // Added as the Default twin of ThirdColor, like every other colour in this table that
            // has a Default column. The same empty-string default covers existing rows until the
            // updates below run.
            migrationBuilder.AddColumn<string>(
                name: "ThirdColorDefault",
                table: "TAB_USERINTERFACEPARAMETER",
                nullable: false,
                defaultValue: "");

            // UpdateData becomes an UPDATE keyed on the ID column. If the database holds no row
            // with this ID, nothing matches and nothing changes. These values must stay equal to
            // ThirdColor and ThirdColorDefault in the HasData block of BuildTargetModel. Otherwise
            // the database written by Up and the described model would disagree about these rows.
            migrationBuilder.UpdateData(
                table: "TAB_USERINTERFACEPARAMETER",
                keyColumn: "ID",
                keyValue: new Guid("3ba451dc-a5a5-4d8a-817b-81ae3f2993b5"),
                columns: new[] { "ThirdColor", "ThirdColorDefault" },
                values: new object[] { "#FFFF00", "#FFFF00" });

            // This targets the other seeded row, the one whose DeviceIdentityScope in the target
            // model is "ZTKaro"; the previous update targets the "ZTKaroTouch" row. Both rows
            // receive "#FFFF00" for the colour and for its default.
            migrationBuilder.UpdateData(
                table: "TAB_USERINTERFACEPARAMETER",
                keyColumn: "ID",
                keyValue: new Guid("65084c18-a4fb-4c3d-9560-6bbe51a5e19e"),
                columns: new[] { "ThirdColor", "ThirdColorDefault" },
                values: new object[] { "#FFFF00", "#FFFF00" });
        }

        /// <summary>
        /// Reverses Up by removing both columns. The values written by the UpdateData calls
        /// disappear with the columns, so no separate data step is needed on the way down.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // After both drops the table has the column set it had before Up added ThirdColor and
            // ThirdColorDefault.
            migrationBuilder.DropColumn(
                name: "ThirdColor",
                table: "TAB_USERINTERFACEPARAMETER");

            // No index or key in the target model involves either column, so neither drop depends
            // on the other.
            migrationBuilder.DropColumn(
                name: "ThirdColorDefault",
                table: "TAB_USERINTERFACEPARAMETER");
        }

        /// <summary>
        /// Builds a snapshot of the complete model after this migration. It uses entity type names
        /// as strings and generic property calls rather than the model classes, so it keeps
        /// describing this exact state even if those classes change later. Each entity block lists
        /// its properties, key, indexes, table name and seed rows.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The annotation only records which EF Core version produced this model; it changes no
            // table or column.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.25");

            // Every entity in this model maps Id to the column ID, and Comment, LastChange,
            // LastModifier and MandantToken to columns with the S_ prefix. Properties without
            // HasColumnName keep their property name as the column name. Guid and DateTime values
            // are stored in TEXT columns.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
                {
                    // With ValueGeneratedOnAdd on a Guid key, EF Core creates a new Guid when an
                    // entity is added with an empty key, so callers need not set Id themselves.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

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

                    // IsRequired makes these strings NOT NULL columns, while strings without it,
                    // such as VoreinstellungAktion, accept null. ZeitVon and ZeitBis are plain
                    // text columns, not a date type.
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

                    // Id is the primary key, and this table declares no further index.
                    b.HasKey("Id");

                    b.ToTable("TAB_AUTOMATIKMODUS");
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // AnzeigeName, Kategorie, Name and Type are required, so every inserted row,
                    // seeded or not, must carry all four as non-null text.
                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Because BuchungslogikStandardaktionType is not required, it may be null; of
                    // the six seed rows, only the first sets it.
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

                    // Sortierung, SortierungSpalte and SortierungZeile are non-nullable int
                    // columns, so each row always carries all three; unlike the nullable
                    // Sortierung of the lookup and value tables, they cannot be left empty.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    // In the seeds, the (SortierungZeile, SortierungSpalte) pairs are Kommen
                    // (1,1), Gehen (1,2), Pausenbeginn (2,1), Pausenende (2,2), Dienstgang Ende
                    // (3,1) and Dienstgang Beginn (3,2). These six pairs cover rows 1 to 3 and
                    // columns 1 to 2 exactly once each. Sortierung runs 1 to 6, with Dienstgang
                    // Beginn at 5 and Dienstgang Ende at 6.
                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGAKTIONEN");

                    // Seed rows are identified by their fixed Ids. Editing a value under the same
                    // Id shows up to EF Core as an update of that row, while changing an Id counts
                    // as deleting one row and inserting another. Each Kategorie seed value is one
                    // text holding semicolon-separated entries; "Pause;WildcardCategory", for
                    // example, holds two.
                    b.HasData(
                        new
                        {
                            Id = new Guid("63ab4248-e552-419c-b5ea-d9b7d52aa386"),
                            AnzeigeName = "Kommen",
                            BuchungslogikStandardaktionType = "1",
                            IconId = "action_kommen",
                            Kategorie = "KommenGehen;WildcardCategory",
                            LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Kommen",
                            Sortierung = 1,
                            SortierungSpalte = 1,
                            SortierungZeile = 1,
                            Type = "1"
                        },
                        new
                        {
                            Id = new Guid("ff888524-2f46-4cf1-b32e-5b49467c32c7"),
                            AnzeigeName = "Gehen",
                            IconId = "action_gehen",
                            Kategorie = "KommenGehen;WildcardCategory",
                            LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Gehen",
                            Sortierung = 2,
                            SortierungSpalte = 2,
                            SortierungZeile = 1,
                            Type = "2"
                        },
                        new
                        {
                            Id = new Guid("8005da02-2b06-40df-811a-a18ddcabe2f7"),
                            AnzeigeName = "Dienstgang Beginn",
                            IconId = "action_dienstgang_beginn",
                            Kategorie = "Dienstgang;WildcardCategory",
                            LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Dienstgang Beginn",
                            Sortierung = 5,
                            SortierungSpalte = 2,
                            SortierungZeile = 3,
                            Type = "8"
                        },
                        new
                        {
                            Id = new Guid("6054871f-5c85-4d4c-9bd7-b316f823b9b0"),
                            AnzeigeName = "Dienstgang Ende",
                            IconId = "action_dienstgang_ende",
                            Kategorie = "Dienstgang;WildcardCategory",
                            LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Dienstgang Ende",
                            Sortierung = 6,
                            SortierungSpalte = 1,
                            SortierungZeile = 3,
                            Type = "4"
                        },
                        new
                        {
                            Id = new Guid("3e0436a5-8095-4ff6-983a-ee83ed2f4020"),
                            AnzeigeName = "Pausenbeginn",
                            IconId = "action_pause_beginn",
                            Kategorie = "Pause;WildcardCategory",
                            LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Pausenbeginn",
                            Sortierung = 3,
                            SortierungSpalte = 1,
                            SortierungZeile = 2,
                            Type = "16"
                        },
                        new
                        {
                            Id = new Guid("43131af0-9aca-4aa3-b189-246866905c55"),
                            AnzeigeName = "Pausenende",
                            IconId = "action_pause_ende",
                            Kategorie = "Pause;WildcardCategory",
                            LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Pausenende",
                            Sortierung = 4,
                            SortierungSpalte = 2,
                            SortierungZeile = 2,
                            Type = "32"
                        });
                });

            // Neither validity bound is required: GiltVonDate and GiltBisDate are nullable
            // DateTimeOffset values in TEXT columns, so a row may leave one or both empty.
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

                    // RefIdBuchungValue is a non-null Guid column, but this model declares neither
                    // an index nor a relationship for it, so the database itself does not check
                    // the value against another table.
                    b.Property<Guid>("RefIdBuchungValue")
                        .HasColumnType("TEXT");

                    // Sortierung is int? here, so lookup rows may have no sort value, unlike the
                    // required int of the same name on the action table.
                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
                });

            // DefaultValue, AnzeigeName, Name and Use are required text, while InputControl may be
            // null.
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

                    // RefIdBuchungAktion is a non-null Guid with no index or relationship declared
                    // in this model, so queries filtering on it are not backed by an index here.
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

            // Folgeaktion is required and FolgeaktionenUnerwartet is optional, both as plain text.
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

                    // LastBookingMaxAgeMinutes is a non-nullable int, so every row has a value,
                    // zero included, when none is set explicitly.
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

                    // This column has the same name and type as on the value table, and here too
                    // it has no index or relationship.
                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN");
                });

            // All five device settings are non-nullable int columns, so any row, including one
            // added outside the seed, must set each of them.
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

                    b.ToTable("TAB_HARDWAREPARAMETER");

                    // The seed holds exactly one row, stored with the values shown, negative
                    // KeyBeep included. Changing any of them under the same Id would show up to EF
                    // Core as an update of that single row.
                    b.HasData(
                        new
                        {
                            Id = new Guid("cedb5af2-2ef8-4057-9d03-bb5de998c238"),
                            BarcodeMode = 0,
                            DisplayBrightnessCommon = 50,
                            DisplayBrightnessHome = 50,
                            KeyBeep = -1,
                            KeyRepeat = 4000,
                            LastChange = new DateTime(2022, 5, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "HardwareParameterSeedData"
                        });
                });

            // Data is required text and Type is a non-nullable int column, while Beschreibung may
            // be null.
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

                    // The index on RefIdMitarbeiter is non-unique, so several media may carry the
                    // same value. It has an explicit name, and no foreign key is declared for the
                    // column in this model.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            // Each row pairs an identity token and its type with the last booking seen for it.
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

                    // COLLATE NOCASE is part of the column type. It makes comparisons on
                    // IdentityToken ignore the case of ASCII letters, both in queries and in the
                    // unique index below.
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

                    // Zeitstempel is a non-nullable DateTimeOffset kept in a TEXT column, so the
                    // offset is stored along with the time.
                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The unique index spans both columns and compares IdentityToken with the
                    // column's collation. So ("abc", 1) and ("ABC", 1) collide and the second
                    // insert fails, while ("abc", 2) is accepted next to them.
                    b.HasIndex("IdentityToken", "IdentityTokenType")
                        .IsUnique()
                        .HasName("UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE");

                    b.ToTable("TAB_LASTEVENTS");
                });

            // Message and Type are required. Sended is a non-nullable DateTime, so a row without
            // an explicit value holds the default DateTime.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // The bool is stored in an INTEGER column, as IsActive is on the employee
                    // table.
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

                    // A non-unique index on RefIdMitarbeiter allows many messages per value. As on
                    // the ident-medium table, no foreign key is declared for it.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            // Every descriptive field of this entity is optional text; apart from the audit
            // columns, only the key and IsActive are non-null.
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

            // Each colour property is required and paired with a Default twin of the same type,
            // and the seed rows set each pair to equal values.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBUserInterfaceStyleParameterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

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

                    // DeviceIdentityScope is required here, and the unique index below also limits
                    // each scope value to one row.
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

                    // This pair mirrors the columns added in Up: IsRequired matches nullable:
                    // false there, so this description and the database schema after Up agree.
                    b.Property<string>("ThirdColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ThirdColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Because of the unique index, each device scope has at most one parameter
                    // row; the two seeds use the distinct values "ZTKaro" and "ZTKaroTouch".
                    b.HasIndex("DeviceIdentityScope")
                        .IsUnique()
                        .HasName("UQ_TAB_USERINTERFACEPARAMETER_DEVICEIDENTITYSCOPE");

                    b.ToTable("TAB_USERINTERFACEPARAMETER");

                    // Both seed rows set ThirdColor and ThirdColorDefault to "#FFFF00", the value
                    // the two UpdateData calls in Up write by the same Ids. As a result, a
                    // database updated by Up and one seeded from this model hold identical values
                    // for these rows. All other colour pairs are equal to their Default twins in
                    // each row.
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
