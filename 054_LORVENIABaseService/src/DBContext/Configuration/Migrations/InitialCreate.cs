/*
 * Defines the first schema migration for the configuration context named in the DbContext
 * attribute. Up creates five tables that share the audit columns ID, S_LASTCHANGE, S_LASTMODIFIER,
 * S_COMMENT and S_MANDANTTOKEN. It links TAB_TRANSPONDERKONVERTIERUNGEN to
 * TAB_TRANSPONDEREINSTELLUNGEN with a cascading foreign key, then seeds transponder settings,
 * their conversion steps and one encryption settings row. Down drops the five tables again, child
 * before parent. BuildTargetModel describes the entity model as it stands after Up, maps CLR
 * property names onto those column names, and repeats the same seed rows so the model and the
 * database agree on keys, nullability and data.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using LORVENIA.Base.Service.DBContext.Configuration;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to that context type, so the migration tooling
    /// applies it only for that context. The Migration attribute gives the migration ID, which EF
    /// Core uses to order migrations and records in its history table once Up succeeds.
    /// </summary>
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20200217125838_InitialCreate")]
    public class InitialCreate : Migration
    {
        /// <summary>
        /// Builds the schema in a fixed order: tables first, with the parent settings table created
        /// before the conversions table that references it. Seed rows follow, parents before
        /// children, and the foreign key index comes last. Every table has a Guid ID primary key
        /// with no column default, so keys must come from the caller or from EF Core; the seed rows
        /// supply theirs explicitly.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Device registration table. MandantName, DeviceName, DeviceAuthSecret and
            // IdmConnection are NOT NULL strings, so an insert that leaves any of them null fails
            // at the database. S_COMMENT, S_MANDANTTOKEN and ZkmTuercontrollerToken may be null.
            // The two IsActive_ flags are NOT NULL with no default, so every insert must supply a
            // value for each. No seed rows and no foreign keys touch this table.
            migrationBuilder.CreateTable(
                name: "TAB_REGISTERDEVICE",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    MandantName = table.Column<string>(nullable: false),
                    DeviceName = table.Column<string>(nullable: false),
                    DeviceAuthSecret = table.Column<string>(nullable: false),
                    IdmConnection = table.Column<string>(nullable: false),
                    IsActive_SendDataHubEvent = table.Column<bool>(nullable: false),
                    IsActive_GetDataFromManagement = table.Column<bool>(nullable: false),
                    ZkmTuercontrollerToken = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The Guid ID primary key is the only constraint here, so two registrations
                    // with the same ID are rejected. Duplicate DeviceName or MandantName values
                    // are accepted because no unique index covers them.
                    table.PrimaryKey("PK_TAB_REGISTERDEVICE", x => x.ID);
                });

            // Holds only the five shared audit columns, so a row carries nothing beyond its ID,
            // timestamp, modifier, comment and mandant token. Nothing is seeded into this table.
            migrationBuilder.CreateTable(
                name: "TAB_SYSTEM",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_SYSTEM", x => x.ID);
                });

            // Transponder settings table, parent of TAB_TRANSPONDERKONVERTIERUNGEN. The seeds
            // below use TransponderTyp values 0, 1, 2, 4, 5, 6 and 7, one row each, but the schema
            // does not make TransponderTyp or Name unique. IsActive and IsFallback are independent
            // NOT NULL flags, and no constraint limits how many rows may have IsFallback set.
            migrationBuilder.CreateTable(
                name: "TAB_TRANSPONDEREINSTELLUNGEN",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: false),
                    IsActive = table.Column<bool>(nullable: false),
                    IsFallback = table.Column<bool>(nullable: false),
                    TransponderTyp = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // This ID is the column the conversions table's foreign key points at, so this
                    // table must exist before TAB_TRANSPONDERKONVERTIERUNGEN is created further
                    // down.
                    table.PrimaryKey("PK_TAB_TRANSPONDEREINSTELLUNGEN", x => x.ID);
                });

            // Encryption settings table. Apart from S_COMMENT and S_MANDANTTOKEN, ValnemexCryptKey
            // is its only nullable column. IsValnemexCryptUsed is a NOT NULL flag with no default.
            migrationBuilder.CreateTable(
                name: "TAB_VERSCHLUESSELUNG_PHGCRYPT",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    ValnemexCryptKey = table.Column<string>(nullable: true),
                    IsValnemexCryptUsed = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_VERSCHLUESSELUNG_PHGCRYPT", x => x.ID);
                });

            // Conversion steps for each transponder setting. RefIdTransponderEinstellungen names
            // the parent settings row, OrderNr gives the step's position within that parent, and
            // TransponderKonvertierungstyp with TransponderKonvertierungstypValue hold one int
            // pair per step. OrderNr is not unique: the seeds use OrderNr 1 under five different
            // parents, and nothing stops two steps of one parent from sharing a number. Any
            // ordering rule must therefore be kept by the code that writes these rows.
            migrationBuilder.CreateTable(
                name: "TAB_TRANSPONDERKONVERTIERUNGEN",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    RefIdTransponderEinstellungen = table.Column<Guid>(nullable: false),
                    OrderNr = table.Column<int>(nullable: false),
                    TransponderKonvertierungstyp = table.Column<int>(nullable: false),
                    TransponderKonvertierungstypValue = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_TRANSPONDERKONVERTIERUNGEN", x => x.ID);
                    // Cascade means that deleting a settings row also deletes all of its
                    // conversion rows; deleting the Mifare DESFire settings row, for example,
                    // removes both steps that reference it. Because the column is NOT NULL, every
                    // conversion row must point at an existing settings row, which is why this
                    // table is created after TAB_TRANSPONDEREINSTELLUNGEN.
                    table.ForeignKey(
                        name: "FK_TAB_TRANSPONDERKONVERTIERUNGEN_TAB_TRANSPONDEREINSTELLUNGEN_RefIdTransponderEinstellungen",
                        column: x => x.RefIdTransponderEinstellungen,
                        principalTable: "TAB_TRANSPONDEREINSTELLUNGEN",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Seeds seven settings rows with fixed IDs, one shared fixed timestamp and one
            // modifier string, which satisfies the NOT NULL S_LASTMODIFIER column. Allgemein and
            // EM are inserted inactive and the other five active; only Mifare Classic has
            // IsFallback set. Each row's Name repeats its S_COMMENT text, and S_MANDANTTOKEN stays
            // null. These rows must be inserted before the conversion rows, whose foreign keys
            // refer to the IDs set here.
            migrationBuilder.InsertData(
                table: "TAB_TRANSPONDEREINSTELLUNGEN",
                columns: new[] { "ID", "S_COMMENT", "IsActive", "IsFallback", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "TransponderTyp" },
                values: new object[,]
                {
                    { new Guid("00000000-bbbb-0000-0000-000000000000"), "Allgemein", false, false, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderEinstellungenSeedData", null, "Allgemein", 0 },
                    { new Guid("00000000-bbbb-0000-0000-000000000001"), "EM", false, false, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderEinstellungenSeedData", null, "EM", 1 },
                    { new Guid("00000000-bbbb-0000-0000-000000000002"), "Hitag", true, false, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderEinstellungenSeedData", null, "Hitag", 2 },
                    { new Guid("00000000-bbbb-0000-0000-000000000004"), "V4050", true, false, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderEinstellungenSeedData", null, "V4050", 4 },
                    { new Guid("00000000-bbbb-0000-0000-000000000005"), "Legic", true, false, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderEinstellungenSeedData", null, "Legic", 5 },
                    { new Guid("00000000-bbbb-0000-0000-000000000006"), "Mifare Classic", true, true, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderEinstellungenSeedData", null, "Mifare Classic", 6 },
                    { new Guid("00000000-bbbb-0000-0000-000000000007"), "Mifare DESFire", true, false, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderEinstellungenSeedData", null, "Mifare DESFire", 7 }
                });

            // A single encryption settings row is seeded with IsValnemexCryptUsed set to false and
            // ValnemexCryptKey set to null. ValnemexCryptKey is nullable, so the row is valid while the
            // feature is unused.
            migrationBuilder.InsertData(
                table: "TAB_VERSCHLUESSELUNG_PHGCRYPT",
                columns: new[] { "ID", "S_COMMENT", "IsValnemexCryptUsed", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ValnemexCryptKey" },
                values: new object[] { new Guid("00000000-0000-0000-cccc-000000000001"), null, false, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "VerschluesselungValnemexCryptSeedData", null, null });

            // Seeds seven conversion steps, each with a RefIdTransponderEinstellungen that matches
            // a settings ID inserted above. Hitag and Mifare DESFire get two steps each, with
            // OrderNr 1 and 2; V4050, Legic and Mifare Classic get one each; Allgemein and EM get
            // none. The two DESFire rows, for example, carry the pair (1, 2) at OrderNr 1 and (5,
            // 10) at OrderNr 2. A reference to an ID missing from the settings table would violate
            // the foreign key.
            migrationBuilder.InsertData(
                table: "TAB_TRANSPONDERKONVERTIERUNGEN",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "OrderNr", "RefIdTransponderEinstellungen", "TransponderKonvertierungstyp", "TransponderKonvertierungstypValue" },
                values: new object[,]
                {
                    { new Guid("00000001-bbbb-0000-0000-000000000002"), "Hitag Nr. invers", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderKonvertierungenSeedData", null, 1, new Guid("00000000-bbbb-0000-0000-000000000002"), 4, 0 },
                    { new Guid("00000002-bbbb-0000-0000-000000000002"), "Hitag 10 Stellen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderKonvertierungenSeedData", null, 2, new Guid("00000000-bbbb-0000-0000-000000000002"), 5, 10 },
                    { new Guid("00000008-bbbb-0000-0000-000000000004"), "V4050 10 Stellen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderKonvertierungenSeedData", null, 1, new Guid("00000000-bbbb-0000-0000-000000000004"), 5, 10 },
                    { new Guid("00000007-bbbb-0000-0000-000000000005"), "Legic 10 Stellen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderKonvertierungenSeedData", null, 1, new Guid("00000000-bbbb-0000-0000-000000000005"), 5, 10 },
                    { new Guid("00000004-bbbb-0000-0000-000000000006"), "Mifare 10 Stellen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderKonvertierungenSeedData", null, 1, new Guid("00000000-bbbb-0000-0000-000000000006"), 5, 10 },
                    { new Guid("00000005-bbbb-0000-0000-000000000007"), "Desfire rechts abschneiden", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderKonvertierungenSeedData", null, 1, new Guid("00000000-bbbb-0000-0000-000000000007"), 1, 2 },
                    { new Guid("00000006-bbbb-0000-0000-000000000007"), "Desfire 10 Stellen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "TransponderKonvertierungenSeedData", null, 2, new Guid("00000000-bbbb-0000-0000-000000000007"), 5, 10 }
                });

            // Non-unique index on the foreign key column. It supports finding all steps of one
            // settings row and the cascade delete. It adds no constraint, so creating it after the
            // inserts does not affect whether the seeded rows are valid.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_TRANSPONDERKONVERTIERUNGEN_RefIdTransponderEinstellungen",
                table: "TAB_TRANSPONDERKONVERTIERUNGEN",
                column: "RefIdTransponderEinstellungen");
        }

        /// <summary>
        /// Reverses Up by dropping all five tables, which also discards the seeded rows, the index
        /// and any data written since. TAB_TRANSPONDERKONVERTIERUNGEN is dropped before
        /// TAB_TRANSPONDEREINSTELLUNGEN because it holds the foreign key to it; dropping the parent
        /// first can fail where foreign keys are enforced.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "TAB_REGISTERDEVICE");

            migrationBuilder.DropTable(
                name: "TAB_SYSTEM");

            migrationBuilder.DropTable(
                name: "TAB_TRANSPONDERKONVERTIERUNGEN");

            migrationBuilder.DropTable(
                name: "TAB_VERSCHLUESSELUNG_PHGCRYPT");

            // Dropped last, once no remaining table references it.
            migrationBuilder.DropTable(
                name: "TAB_TRANSPONDEREINSTELLUNGEN");
        }

        /// <summary>
        /// Rebuilds the entity model as it stood after Up; EF Core exposes this model through the
        /// migration's TargetModel property. Entity types are named by their full CLR type names as
        /// strings, so this method does not depend on the model classes themselves. Properties use
        /// CLR names here: HasColumnName maps them onto the columns Up created, and a property
        /// without it uses its own name as the column name.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Stores the EF Core product version that generated this model as a model annotation.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.1");

            // Maps the registration table. Required strings call IsRequired to match the NOT NULL
            // columns in Up; the bool, DateTime and Guid properties need no such call because
            // their CLR types cannot hold null.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    // Guid keys are stored as TEXT. The ID column has no database default, so
                    // ValueGeneratedOnAdd lets EF Core create a new Guid when an entity is added
                    // with an empty Id.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // Has no IsRequired, matching the nullable S_COMMENT column.
                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // Has no HasColumnName, so the column keeps the property name
                    // DeviceAuthSecret, as Up created it.
                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("IdmConnection")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Booleans are stored as INTEGER.
                    b.Property<bool>("IsActive_GetDataFromManagement")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive_SendDataHubEvent")
                        .HasColumnType("INTEGER");

                    // DateTime values are stored as TEXT and mapped onto the shared S_LASTCHANGE
                    // column.
                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    // Optional, matching the nullable ZkmTuercontrollerToken column.
                    b.Property<string>("ZkmTuercontrollerToken")
                        .HasColumnType("TEXT");

                    // Id is the key, mapped onto the ID column that Up made the primary key.
                    b.HasKey("Id");

                    b.ToTable("TAB_REGISTERDEVICE");
                });

            // Maps TAB_SYSTEM with only the shared audit properties, using the same column names
            // and types as the other four entities.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBSystemModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_SYSTEM");
                });

            // Maps the settings table; its relationship to the conversions entity is declared only
            // in the final Entity block.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsFallback")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // A plain int with no conversion or value range configured here, so any int is
                    // accepted.
                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                    // Seed rows given as anonymous objects keyed by CLR property names. They carry
                    // the same IDs and values as the settings InsertData in Up, so the model and
                    // the database describe the same seeded rows. MandantToken is left out of each
                    // object, matching the null inserted in Up.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000000"),
                            Comment = "Allgemein",
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Allgemein",
                            TransponderTyp = 0
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000001"),
                            Comment = "EM",
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "EM",
                            TransponderTyp = 1
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000002"),
                            Comment = "Hitag",
                            IsActive = true,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Hitag",
                            TransponderTyp = 2
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000004"),
                            Comment = "V4050",
                            IsActive = true,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "V4050",
                            TransponderTyp = 4
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000005"),
                            Comment = "Legic",
                            IsActive = true,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Legic",
                            TransponderTyp = 5
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000006"),
                            Comment = "Mifare Classic",
                            IsActive = true,
                            IsFallback = true,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Mifare Classic",
                            TransponderTyp = 6
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000007"),
                            Comment = "Mifare DESFire",
                            IsActive = true,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Mifare DESFire",
                            TransponderTyp = 7
                        });
                });

            // Maps the conversions entity. Its foreign key property RefIdTransponderEinstellungen
            // is a plain Guid here and becomes part of a relationship only in the final Entity
            // block.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    // A non-nullable Guid, so every conversion row needs a parent; this matches
                    // IsRequired on the relationship below.
                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Matches the index Up created on the foreign key column. EF Core builds its
                    // name from IX_ plus the table and column names by convention.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Repeats the seven conversion rows from Up, listed here in a different order.
                    // The order does not matter because each row states its own Id and its
                    // parent's Id.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000001-bbbb-0000-0000-000000000002"),
                            Comment = "Hitag Nr. invers",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 1,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000002"),
                            TransponderKonvertierungstyp = 4,
                            TransponderKonvertierungstypValue = 0
                        },
                        new
                        {
                            Id = new Guid("00000002-bbbb-0000-0000-000000000002"),
                            Comment = "Hitag 10 Stellen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 2,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000002"),
                            TransponderKonvertierungstyp = 5,
                            TransponderKonvertierungstypValue = 10
                        },
                        new
                        {
                            Id = new Guid("00000004-bbbb-0000-0000-000000000006"),
                            Comment = "Mifare 10 Stellen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 1,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000006"),
                            TransponderKonvertierungstyp = 5,
                            TransponderKonvertierungstypValue = 10
                        },
                        new
                        {
                            Id = new Guid("00000005-bbbb-0000-0000-000000000007"),
                            Comment = "Desfire rechts abschneiden",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 1,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000007"),
                            TransponderKonvertierungstyp = 1,
                            TransponderKonvertierungstypValue = 2
                        },
                        new
                        {
                            Id = new Guid("00000006-bbbb-0000-0000-000000000007"),
                            Comment = "Desfire 10 Stellen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 2,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000007"),
                            TransponderKonvertierungstyp = 5,
                            TransponderKonvertierungstypValue = 10
                        },
                        new
                        {
                            Id = new Guid("00000007-bbbb-0000-0000-000000000005"),
                            Comment = "Legic 10 Stellen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 1,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000005"),
                            TransponderKonvertierungstyp = 5,
                            TransponderKonvertierungstypValue = 10
                        },
                        new
                        {
                            Id = new Guid("00000008-bbbb-0000-0000-000000000004"),
                            Comment = "V4050 10 Stellen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 1,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000004"),
                            TransponderKonvertierungstyp = 5,
                            TransponderKonvertierungstypValue = 10
                        });
                });

            // Maps the encryption settings entity; ToTable links it to
            // TAB_VERSCHLUESSELUNG_PHGCRYPT as Up created it.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungValnemexCryptModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsValnemexCryptUsed")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    // Optional string, matching the nullable ValnemexCryptKey column and the null
                    // seeded in Up.
                    b.Property<string>("ValnemexCryptKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                    // Properties not set in this anonymous object, such as Comment, MandantToken
                    // and ValnemexCryptKey, are seeded as null, matching the nulls inserted in Up.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsValnemexCryptUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungValnemexCryptSeedData"
                        });
                });

            // Relationships are declared in a second Entity block for the conversions type, after
            // every entity type has been added to the builder, so the principal type named here is
            // already defined.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // Declares the navigation DBTransponderEinstellungenModel from each conversion
                    // to its settings row. WithMany() takes no argument, so the settings entity
                    // has no collection navigation back to its conversions. OnDelete(Cascade) and
                    // IsRequired match the NOT NULL foreign key and the cascade that Up created.
                    b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                        .WithMany()
                        .HasForeignKey("RefIdTransponderEinstellungen")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
