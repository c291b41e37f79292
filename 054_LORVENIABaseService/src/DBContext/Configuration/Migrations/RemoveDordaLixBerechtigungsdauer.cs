/*
 * Removes one settings table from the configuration store and records the full model of that store
 * as it stands afterwards. Up drops the table outright, and Down recreates it empty with its
 * former columns. BuildTargetModel rebuilds seven entities that share four audit columns, seed
 * rows for four of them, and one required cascading link from transponder conversions to
 * transponder settings. The dropped table appears only in Down and nowhere in the target model,
 * which keeps the model in line with the schema Up leaves behind.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using LORVENIA.Base.Service.DBContext.Configuration;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to the configuration context, so the tooling
    /// applies it only to that store. The Migration attribute's id string sorts it among that
    /// context's migrations and is the value recorded in the migrations history once applied.
    /// Changing the id makes an already migrated store see it as a new migration and run the drop
    /// again.
    /// </summary>
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20210922042250_RemoveDordaLixBerechtigungsdauer")]
    public class RemoveDordaLixBerechtigungsdauer : Migration
    {
        /// <summary>
        /// Dropping the table removes its rows with it. Nothing copies them elsewhere first, so
        /// every value kept in that table is gone once Up has run.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "TAB_KFSEINSTELLUNGEN");
        }

        /// <summary>
        /// Down restores the table's shape only. It creates an empty table and inserts nothing, so
        /// reverting brings back none of the rows that Up removed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Column types follow the rest of the store: the Guid key and the DateTime are TEXT
            // and the int is INTEGER. ID, Berechtigungsdauer, S_LASTCHANGE and S_LASTMODIFIER are
            // non-nullable, so any row written after a revert must supply all four. S_COMMENT and
            // S_MANDANTTOKEN may be null.
            migrationBuilder.CreateTable(
                name: "TAB_KFSEINSTELLUNGEN",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    Berechtigungsdauer = table.Column<int>(type: "INTEGER", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key constraint gets an explicit name, so a later migration can drop or
                    // rename it by that name.
                    table.PrimaryKey("PK_TAB_KFSEINSTELLUNGEN", x => x.ID);
                });
        }

        /// <summary>
        /// Builds metadata only; nothing here runs against the database. It lists every entity of
        /// the context as it stands once Up has run, with column names, store types, keys, seed
        /// rows and relationships. A migration whose target model did not match the real schema
        /// would leave later model comparisons working from a wrong baseline.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // Properties without HasColumnName map to columns named after the property. So
            // DefaultIsEnabled, DefaultWert, IsEnabled, IsRequired, Name and Wert keep those
            // names, while the shared audit fields get S_-prefixed columns.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
                {
                    // A Guid key marked ValueGeneratedOnAdd gets a new Guid when an entity with an
                    // empty Id is added. Seeded rows instead carry fixed Ids, so every migration
                    // finds the same rows again. The same key setup repeats in each entity below.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // S_COMMENT, S_LASTCHANGE, S_LASTMODIFIER and S_MANDANTTOKEN recur in every
                    // entity with the same names and types, so changing one of them in one entity
                    // leaves it out of step with the rest. Among these strings only S_LASTMODIFIER
                    // is required, and S_LASTCHANGE is non-nullable because it is a value type.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Boolean flags are stored as INTEGER columns, the same as in the other
                    // entities.
                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    // DefaultWert and Wert are TEXT, so numeric settings are kept as strings. The
                    // seeds store "3600" and "10", and any reader must parse them itself.
                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsRequired")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // LastModifier is required, so its column is NOT NULL and a row with a null
                    // LastModifier is rejected on insert. Every seed row below fills it for that
                    // reason.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Name is the other required string here. The seeded settings rows are told
                    // apart by their Name values.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_EINSTELLUNG");

                    // Two seed rows are defined, each with Wert equal to DefaultWert and both
                    // flags true. Seeding keys rows by Id, so editing a value here makes the next
                    // migration emit an update for that Id. Changing an Id instead produces a
                    // delete plus an insert.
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

            // No HasData call is made for this entity, so the table starts empty and device rows
            // come only from application writes.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // DeviceAuthSecret, DeviceName, MandantName and ServiceUrl are required, so a
                    // device row cannot be stored unless all four are non-null. The two token
                    // columns further down are optional.
                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The two IsActive_ flags are independent INTEGER columns with no shared
                    // constraint, so any combination of true and false can be stored.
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

                    // RegisterDeviceState is stored as a plain INTEGER. The model attaches no
                    // meaning to its values; that lives only in code that reads it.
                    b.Property<int>("RegisterDeviceState")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ServiceUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ZkmTuercontrollerToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZwmZeiterfassungsgeraetToken")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REGISTERDEVICE");
                });

            // Holds nothing beyond the key and the four shared audit columns, and seeds no rows.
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

            // One settings row per transponder kind. Conversion rows further down point to these
            // rows through RefIdTransponderEinstellungen.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Both flags are false in all seven seed rows, so a fresh store starts with no
                    // transponder kind active and none marked as fallback.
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

                    // The seeds use the values 0, 1, 2, 4, 5, 6 and 7 here, so no settings row
                    // exists for 3.
                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                    // Name and Comment carry the same text in each seed row. These Ids are reused
                    // as RefIdTransponderEinstellungen values in the conversion seeds. Changing
                    // one here without changing the matching references leaves those conversion
                    // rows pointing at no row.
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

            // Holds ordered conversion steps, each tied to one transponder settings row and
            // described by a type number and a value number.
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

                    // In the seeds, OrderNr counts from 1 within each referenced settings row. The
                    // Hitag and Desfire settings each get steps 1 and 2, and the others get a
                    // single step 1.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    // This is the foreign key wired up in the relationship block at the end. It is
                    // non-nullable, so every conversion row must name a settings row.
                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    // Type and value are plain ints stored as INTEGER. In the seeds, type 5 always
                    // goes with value 10, type 4 with 0, and type 1 with 2.
                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // The index on the foreign key column speeds up loading the conversion rows of
                    // one settings row, and finding them for a cascading delete.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Seven seed rows are defined, and each RefIdTransponderEinstellungen equals
                    // an Id seeded in the settings entity above. For example, "Hitag Nr. invers"
                    // and "Hitag 10 Stellen" both point to the Hitag row. The Allgemein and EM
                    // settings rows get no conversions.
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

            // Stores a single flag and an optional key text as one row, seeded once below.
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

                    // The key column is nullable, and the seed leaves it null.
                    b.Property<string>("ValnemexCryptKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The table name is set explicitly, so renaming the entity class leaves the
                    // table name unchanged.
                    b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                    // Only one encryption row is seeded, with IsValnemexCryptUsed false and no key, so
                    // a fresh store starts with this encryption switched off.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsValnemexCryptUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungValnemexCryptSeedData"
                        });
                });

            // Has two independent flags and an optional RsaKey. Unlike the other encryption entity
            // it seeds no row, so a fresh store has an empty table here.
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

            // This second Entity call for the conversion type adds to the configuration started
            // earlier for the same type. It holds only the relationship, which is declared once
            // all entities exist.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // HasOne names the navigation on the conversion side, and WithMany() declares
                    // no collection on the settings side. Cascade delete means removing a settings
                    // row also removes its conversions; deleting the Hitag row, for instance,
                    // removes both Hitag conversion rows. IsRequired keeps the key mandatory, so a
                    // conversion cannot exist without its settings row.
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
