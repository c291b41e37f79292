/*
 * Adds a table holding one settings record with a validity type, a card write type and an optional
 * validity duration, and seeds it with a single row whose duration is one day. Up creates the
 * table and then inserts that row. Down drops the table and the row with it; the other tables are
 * left alone in both directions. BuildTargetModel describes the whole configuration model as
 * Entity Framework expects it once Up has run, including every earlier table and its seed rows.
 * The seed values written by Up and those declared in that model describe the same row and must
 * agree.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to DevicecontrollerConfigurationDBContext, so it
    /// is only applied for that context. Entity Framework records the Migration attribute's
    /// identifier in its history table, and the numeric prefix orders it among the other
    /// migrations. Renaming the identifier makes a database that already ran it treat it as new.
    /// </summary>
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20210922053511_AddDordaLixBerechtigungsdauereinstellungen")]
    public class AddDordaLixBerechtigungsdauereinstellungen : Migration
    {
        /// <summary>
        /// The order matters here: the table has to exist before InsertData can put the seed row
        /// into it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only S_COMMENT, S_MANDANTTOKEN and ValidityDuration accept null. S_LASTMODIFIER is a
            // non-null string, so every insert must supply it. ValidityType and CardWriteType are
            // non-null integers with no default given here.
            migrationBuilder.CreateTable(
                name: "TAB_KFSEINSTELLUNGEN",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    ValidityType = table.Column<int>(nullable: false),
                    CardWriteType = table.Column<int>(nullable: false),
                    ValidityDuration = table.Column<TimeSpan>(nullable: true)
                },
                constraints: table =>
                {
                    // The primary key is the Guid ID alone. No other constraint or index is
                    // declared, so the database itself does not limit the table to one row.
                    table.PrimaryKey("PK_TAB_KFSEINSTELLUNGEN", x => x.ID);
                });

            // Column names and values are matched by position. The name array is in alphabetical
            // order and the value array follows it. CardWriteType gets 0, S_COMMENT and
            // S_MANDANTTOKEN get null, and ValidityDuration gets TimeSpan(1,0,0,0,0), which is one
            // day. ValidityType gets 0. Reordering one array without the other writes values into
            // the wrong columns.
            migrationBuilder.InsertData(
                "TAB_KFSEINSTELLUNGEN",
                new[] { "ID", "CardWriteType", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ValidityDuration", "ValidityType" },
                new object[] { new Guid("c1680d18-0732-4f2c-9dcf-b9a7dd77bced"), 0, null, new DateTime(2021, 9, 22, 0, 0, 0, 0, DateTimeKind.Unspecified), "DordalixEinstellungenSeedData", null, new TimeSpan(1, 0, 0, 0, 0), 0 });
        }

        /// <summary>
        /// Down only drops TAB_KFSEINSTELLUNGEN. The seed row lives in that table, so no separate
        /// DeleteData is needed. Any settings stored there since Up ran are lost with it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "TAB_KFSEINSTELLUNGEN");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The ProductVersion annotation only records the Entity Framework Core version the
            // model was produced with. It does not change the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // Entity types are named by their full type name as a string, and properties by name
            // with explicit types. This keeps the description independent of how the model classes
            // look later.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
                {
                    // Guids are stored in a TEXT column. ValueGeneratedOnAdd lets Entity Framework
                    // create a key for a new row added without one. The seed rows below fix their
                    // keys so the same rows keep the same Ids in every database.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Booleans are kept in INTEGER columns. DefaultIsEnabled and DefaultWert sit
                    // beside IsEnabled and Wert, and the seed rows give each pair equal values.
                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    // IsRequired here is an ordinary boolean property stored as INTEGER. It is not
                    // the IsRequired() call used on LastModifier and makes no column NOT NULL.
                    b.Property<bool>("IsRequired")
                        .HasColumnType("INTEGER");

                    // LastChange is a DateTime stored as TEXT under S_LASTCHANGE. The columns
                    // S_COMMENT, S_LASTCHANGE, S_LASTMODIFIER and S_MANDANTTOKEN recur with the
                    // same names and types in every entity of this model.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // IsRequired() makes S_LASTMODIFIER NOT NULL, which is why every seed row in
                    // this model names a modifier string.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Name is required, but no unique index is declared on it. The database does
                    // not prevent two rows with the same Name.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Wert is a string, so numeric settings are stored as text: the seeds below
                    // hold "3600" and "10", and whoever reads them has to parse the number.
                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_EINSTELLUNG");

                    // Two settings are seeded with fixed Guids and a constant LastChange of kind
                    // Unspecified, with both flags true. Because every value is a constant, model
                    // and database stay equal until someone edits these values.
                    b.HasData(
                        new
                        {
                            Id = new Guid("32b48aba-89b9-405d-8835-7e7dd62198a4"),
                            DefaultIsEnabled = true,
                            DefaultWert = "3600",
                            IsEnabled = true,
                            IsRequired = true,
                            LastChange = new DateTime(2021, 3, 18, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "SyncProfileIntervalSec",
                            Wert = "3600"
                        },
                        new
                        {
                            Id = new Guid("1036c15d-a290-442b-93c3-8c394ce453e6"),
                            DefaultIsEnabled = true,
                            DefaultWert = "10",
                            IsEnabled = true,
                            IsRequired = true,
                            LastChange = new DateTime(2021, 3, 18, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "SyncEventsIntervalSec",
                            Wert = "10"
                        });
                });

            // This describes the table created in Up. Its columns and nullability match the
            // CreateTable call, and ValidityDuration is the only nullable column besides the
            // shared comment and token columns.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBDordalixEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // CardWriteType and ValidityType are plain ints stored as INTEGER. No range or
                    // check is set, so the database accepts any int value.
                    b.Property<int>("CardWriteType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // The nullable TimeSpan is stored as TEXT. A null means no duration is set,
                    // while the seed row sets one day.
                    b.Property<TimeSpan?>("ValidityDuration")
                        .HasColumnType("TEXT");

                    b.Property<int>("ValidityType")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_KFSEINSTELLUNGEN");

                    // This block and the InsertData in Up describe the same row and have to agree
                    // value for value, including the Guid and LastChange. Comment and MandantToken
                    // are left out here, which matches the nulls inserted in Up.
                    b.HasData(
                        new
                        {
                            Id = new Guid("c1680d18-0732-4f2c-9dcf-b9a7dd77bced"),
                            CardWriteType = 0,
                            LastChange = new DateTime(2021, 9, 22, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "DordalixEinstellungenSeedData",
                            ValidityDuration = new TimeSpan(1, 0, 0, 0, 0),
                            ValidityType = 0
                        });
                });

            // Device registration records with four required strings: DeviceName,
            // DeviceAuthSecret, MandantName and ServiceUrl. No seed data is declared, so the table
            // starts empty.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Two independent boolean switches stored as INTEGER. With no HasColumnName,
                    // the column names are the property names, underscores included.
                    b.Property<bool>("IsActive_GetDataFromManagement")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive_SendDataHubEvent")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // RegisterDeviceState is an int column with no default or check in this
                    // mapping, so any int fits.
                    b.Property<int>("RegisterDeviceState")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ServiceUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The two token properties are nullable TEXT, unlike the four required
                    // strings, so a device row can exist without either token.
                    b.Property<string>("ZkmTuercontrollerToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZwmZeiterfassungsgeraetToken")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REGISTERDEVICE");
                });

            // This entity holds only the key and the shared comment, change, modifier and token
            // columns, and has no seed rows.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBSystemModel", b =>
                {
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
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.HasKey("Id");

                    b.ToTable("TAB_SYSTEM");
                });

            // Transponder settings keyed by Guid, with a required Name, an int TransponderTyp and
            // two boolean flags stored as INTEGER.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsFallback")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // TransponderTyp is an int. In the seeds it equals the last digit of each
                    // row's Id, for example Id ...000000000006 has TransponderTyp 6.
                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                    // Seven rows are seeded, with TransponderTyp 0, 1, 2, 4, 5, 6 and 7. Every row
                    // has IsActive and IsFallback false, so no type starts active. The conversion
                    // seeds below reference these fixed Ids through RefIdTransponderEinstellungen,
                    // so changing an Id here breaks those references.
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
                            IsActive = false,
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
                            IsActive = false,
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
                            IsActive = false,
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
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Mifare Classic",
                            TransponderTyp = 6
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000007"),
                            Comment = "Mifare DESFire",
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Mifare DESFire",
                            TransponderTyp = 7
                        });
                });

            // Conversion steps, each belonging to one transponder settings row through
            // RefIdTransponderEinstellungen. The relationship itself is declared in the last block
            // of this method.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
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
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // OrderNr numbers the steps within one parent. In the seeds it restarts at 1
                    // for each parent, so it is not unique across the table.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    // RefIdTransponderEinstellungen is a non-nullable Guid. Together with the
                    // required relationship below, every step must point to an existing settings
                    // row.
                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    // Each step carries two ints with no range set here. The seeds pair
                    // TransponderKonvertierungstyp 4 with value 0, type 1 with value 2, and type 5
                    // with value 10.
                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // The index on the foreign key column speeds up finding all steps of one
                    // settings row, which both lookups by parent and the cascade delete below
                    // need.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Seven steps are seeded with fixed Ids and references. The settings rows with
                    // TransponderTyp 2 and 7 get two steps each, ordered 1 and 2. Those with
                    // TransponderTyp 4, 5 and 6 get one step each, and types 0 and 1 get none. For
                    // type 7, step 1 uses kind 1 with value 2, then step 2 uses kind 5 with value
                    // 10.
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

            // Stores a single encryption setting. The seed row leaves ValnemexCryptKey null and
            // IsValnemexCryptUsed false, so this encryption is off until it is set.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungValnemexCryptModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("IsValnemexCryptUsed")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("ValnemexCryptKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The entity maps to TAB_VERSCHLUESSELUNG_PHGCRYPT, a table name given
                    // explicitly that does not follow the class name. Queries or scripts against
                    // the database must use this table name.
                    b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                    // The seed fixes the row's Id so later migrations can find the same row again.
                    // Comment and MandantToken are also left out and stored as null.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsValnemexCryptUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungValnemexCryptSeedData"
                        });
                });

            // RSA settings with a nullable RsaKey and two flags, IsRsaKeyUsed and IsRsaKeyUsedZT,
            // all stored as TEXT or INTEGER. No seed row is declared, so this table starts empty.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungRsaModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("IsRsaKeyUsed")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsRsaKeyUsedZT")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("RsaKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_VERSCHLUESSELUNG_RSA");
                });

            // The relationship is declared in a separate block after all entity types, so both
            // ends are already defined when the foreign key is built.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // Each step must have exactly one settings row, and a settings row can have
                    // many steps. Only the step side has a navigation, named
                    // DBTransponderEinstellungenModel. Cascade delete means removing a settings
                    // row also removes its steps: deleting the row with TransponderTyp 7 takes
                    // both of its seeded steps with it.
                    b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                        .WithMany()
                        .HasForeignKey("RefIdTransponderEinstellungen")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
