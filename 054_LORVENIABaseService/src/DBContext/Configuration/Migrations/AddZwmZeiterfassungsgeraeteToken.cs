/*
 * Adds a nullable text column, ZwmZeiterfassungsgeraetToken, to TAB_REGISTERDEVICE, and drops it
 * again on rollback. Up and Down are the only parts that change the database schema.
 * BuildTargetModel makes no schema change of its own: it describes the whole context model as it
 * stands once this migration is applied, every entity, seed row and relationship included, and EF
 * Core reads that description through the migration's target model. The RegisterDevice block in
 * that model must therefore agree with the column that Up creates.
 */
using System;
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to DevicecontrollerConfigurationDBContext, so
    /// only that context applies it. The Migration attribute supplies the ID that EF records in its
    /// history table and sorts by to decide the order of migrations. If the ID is renamed, EF sees
    /// an unapplied migration and runs Up again.
    /// </summary>
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20210426083659_AddZwmZeiterfassungsgeraeteToken")]
    public class AddZwmZeiterfassungsgeraeteToken : Migration
    {
        /// <summary>
        /// The column is nullable, so existing device rows simply get NULL and no default value is
        /// needed. AddColumn gives no explicit type here, so the provider picks the store type for
        /// string, which the target model below records as TEXT.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "ZwmZeiterfassungsgeraetToken",
                table: "TAB_REGISTERDEVICE",
                nullable: true);
        }

        /// <summary>
        /// Dropping the column discards any token values stored in it, so rolling back and
        /// re-applying does not restore them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ZwmZeiterfassungsgeraetToken",
                table: "TAB_REGISTERDEVICE");
        }

        /// <summary>
        /// Entities are addressed by full type-name strings rather than CLR types, so this model
        /// stays fixed even if the entity classes change later. Every entity repeats the same audit
        /// columns: Id, Comment, LastChange, LastModifier and MandantToken.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The ProductVersion annotation only records the EF Core version the model was built
            // with; it causes no database operation.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // Key/value settings table in which both the current value and the default are stored
            // as strings. A reader must parse numeric settings itself.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
            {
                // The Guid key is stored as TEXT. ValueGeneratedOnAdd lets EF assign a new Guid on
                // insert when the entity still holds the default empty Guid.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // Properties with HasColumnName map to S_-prefixed columns. Properties without it,
                // such as DefaultWert or Name, take the property name as the column name.
                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // bool properties are stored as INTEGER columns and are non-nullable, so a row
                // that never sets them stores false.
                b.Property<bool>("DefaultIsEnabled")
                    .HasColumnType("INTEGER");

                b.Property<string>("DefaultWert")
                    .HasColumnType("TEXT");

                b.Property<bool>("IsEnabled")
                    .HasColumnType("INTEGER");

                b.Property<bool>("IsRequired")
                    .HasColumnType("INTEGER");

                // DateTime is kept as TEXT. Ordering or comparing on this column in SQL therefore
                // works on the stored text form.
                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                // IsRequired makes LastModifier NOT NULL, and every seed row in this model sets
                // it, for example "EinstellungSeedData" here.
                b.Property<string>("LastModifier")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                // MandantToken has no IsRequired and no seed row sets it, so all seeded rows start
                // with a NULL tenant token.
                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                // Name is NOT NULL. It is the field that tells the seeded settings apart, for
                // example "SyncProfileIntervalSec" versus "SyncEventsIntervalSec".
                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("Wert")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_EINSTELLUNG");

                // Two rows are seeded with fixed Ids, so EF can match them by key when later
                // models change their values. In each row Wert equals DefaultWert: "3600" for the
                // profile interval and "10" for the events interval, both held as text.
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

            // Maps to TAB_KFSEINSTELLUNGEN, a table name that does not follow the entity name; raw
            // SQL must use the table name. No rows are seeded, so the table starts empty.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBDordalixEinstellungenModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // Berechtigungsdauer is a non-nullable int, stored as INTEGER NOT NULL; an entity
                // that leaves it unset is saved with 0.
                b.Property<int>("Berechtigungsdauer")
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

                b.HasKey("Id");

                b.ToTable("TAB_KFSEINSTELLUNGEN");
            });

            // The only entity whose table this migration's Up and Down touch.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // DeviceAuthSecret, DeviceName, MandantName and ServiceUrl are all IsRequired, so
                // inserting a device without any one of them fails at the database as a NOT NULL
                // violation.
                b.Property<string>("DeviceAuthSecret")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("DeviceName")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // Two independent boolean switches per device, each stored as INTEGER and false
                // unless set.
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

                // RegisterDeviceState is kept as a plain INTEGER, so the database itself does not
                // restrict which values are allowed.
                b.Property<int>("RegisterDeviceState")
                    .HasColumnType("INTEGER");

                b.Property<string>("ServiceUrl")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // Both controller tokens are nullable strings. A device may carry either, both or
                // neither.
                b.Property<string>("ZkmTuercontrollerToken")
                    .HasColumnType("TEXT");

                // Declared without IsRequired, which matches nullable: true in Up. Marking it
                // required here alone would leave the model and the schema out of step.
                b.Property<string>("ZwmZeiterfassungsgeraetToken")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_REGISTERDEVICE");
            });

            // Holds only the shared audit columns and no seed rows.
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

            // One row per transponder kind, told apart by the integer TransponderTyp. Conversion
            // rows further down point at these rows through their Id.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // Both flags are seeded as false for every kind, so no kind is active or a
                // fallback until a row is changed.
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

                // Seeded TransponderTyp values are 0, 1, 2, 4, 5, 6 and 7, one per row.
                b.Property<int>("TransponderTyp")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                // Seven rows are seeded, and Name and Comment hold the same text in each. The
                // conversion seed below refers to these Ids by value, so changing an Id here
                // without updating those references breaks the required foreign key.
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

            // Ordered conversion steps attached to one transponder setting. Each step is an
            // integer type plus an integer parameter, and OrderNr places the step within its
            // setting.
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

                // OrderNr is scoped per setting, not global: Hitag and Desfire each have steps 1
                // and 2, while the single steps of Mifare Classic, Legic and V4050 are all 1.
                // Nothing in this model makes OrderNr unique.
                b.Property<int>("OrderNr")
                    .HasColumnType("INTEGER");

                // A required foreign key to TAB_TRANSPONDEREINSTELLUNGEN.Id, stored as TEXT like
                // the key it references.
                b.Property<Guid>("RefIdTransponderEinstellungen")
                    .HasColumnType("TEXT");

                // The type and its value form a pair. Several seed rows share type 5 with value
                // 10, while the Desfire first step uses type 1 with value 2.
                b.Property<int>("TransponderKonvertierungstyp")
                    .HasColumnType("INTEGER");

                b.Property<int>("TransponderKonvertierungstypValue")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // Index on the foreign-key column, so the conversion steps of one setting can be
                // found without scanning the whole table.
                b.HasIndex("RefIdTransponderEinstellungen");

                b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                // Seven steps are seeded. Each RefIdTransponderEinstellungen equals an Id seeded
                // above, which the required foreign key demands. Traced by setting: Hitag has two
                // steps, Desfire two, and Mifare Classic, Legic and V4050 one each. The Allgemein
                // and EM settings get no steps.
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

            // Maps to TAB_VERSCHLUESSELUNG_PHGCRYPT, whose name does not follow the entity name.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungValnemexCryptModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // This flag and the key column below are separate fields. The model does not
                // require a key when the flag is true.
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

                // A nullable text column without IsRequired, which lets the seeded row below leave
                // it empty.
                b.Property<string>("ValnemexCryptKey")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                // A single encryption row is seeded with IsValnemexCryptUsed false and no ValnemexCryptKey.
                // A null key is the expected state until encryption is configured.
                b.HasData(
                    new
                    {
                        Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                        IsValnemexCryptUsed = false,
                        LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "VerschluesselungValnemexCryptSeedData"
                    });
            });

            // Unlike the ValnemexCrypt table, this table gets no seed row, so it starts empty. Readers
            // must allow for no RSA configuration row.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungRsaModel", b =>
            {
                // Same Guid key setup as the other entities: TEXT storage, generated on add.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // Two separate boolean switches, IsRsaKeyUsed and IsRsaKeyUsedZT, each stored as
                // INTEGER and independent of whether RsaKey holds a value.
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

                // RsaKey is nullable text, so a row can exist without a key.
                b.Property<string>("RsaKey")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                // Maps to TAB_VERSCHLUESSELUNG_RSA, the RSA counterpart of the PHGCRYPT table
                // above.
                b.ToTable("TAB_VERSCHLUESSELUNG_RSA");
            });

            // The relationship sits in its own block after both entities are declared, so that
            // HasOne can refer to the principal by name. The dependent gets the navigation
            // DBTransponderEinstellungenModel; WithMany without an argument gives the principal no
            // collection navigation.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
            {
                // The foreign key is required and deletes cascade, so deleting a transponder
                // setting also deletes all of its conversion steps. For example, removing the
                // Hitag setting would remove both of its seeded steps.
                b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                    .WithMany()
                    .HasForeignKey("RefIdTransponderEinstellungen")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
        }
    }
}
