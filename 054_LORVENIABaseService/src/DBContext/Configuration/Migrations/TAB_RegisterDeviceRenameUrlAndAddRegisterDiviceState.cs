/*
 * Reshapes the device-registration table and keeps one seed flag in step with it. Up renames
 * IdmConnection to ServiceUrl and adds a required integer RegisterDeviceState that defaults to 0.
 * It then sets state 1 on rows whose ServiceUrl is not empty and clears IsFallback on one seeded
 * transponder-settings row. Down drops both columns, recreates IdmConnection as an empty required
 * column and sets that flag back to true. BuildTargetModel describes the whole model as it stands
 * after Up, and Entity Framework Core uses it as the baseline when it builds the next migration.
 */
using System;
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    // Binds this migration to DevicecontrollerConfigurationDBContext, so it is applied or reverted
    // only through that context's migration history.
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
#pragma warning disable CS1591
    [Migration("20200902144747_TAB_RegisterDeviceRenameUrlAndAddRegisterDiviceState")]
    public class TAB_RegisterDeviceRenameUrlAndAddRegisterDiviceState : Migration
    {
        /// <summary>
        /// Runs when the database moves forward past this migration. The four operations run in the
        /// order written, and the raw SQL depends on the two schema steps before it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename keeps each row's stored value, so whatever was held under IdmConnection is
            // what the UPDATE below tests as ServiceUrl.
            migrationBuilder.RenameColumn(
                 name: "IdmConnection",
                 table: "TAB_REGISTERDEVICE",
                 newName: "ServiceUrl");

            // A non-nullable column needs a value for existing rows, so every existing row starts
            // at 0 here before the SQL below sets some of them to 1.
            migrationBuilder.AddColumn<int>(
                name: "RegisterDeviceState",
                table: "TAB_REGISTERDEVICE",
                nullable: false,
                defaultValue: 0);

            // Must follow both the rename and the AddColumn, or the statement would name columns
            // that do not exist yet. Example: a row whose ServiceUrl holds any text gets state 1,
            // and a row holding an empty string stays at 0. A NULL ServiceUrl also stays at 0,
            // because comparing NULL with '' is not true in SQL.
            migrationBuilder.Sql("UPDATE TAB_REGISTERDEVICE SET RegisterDeviceState = 1 WHERE ServiceUrl != '' ");

            // ---- keine id im SQL, da das id aus der neuen Konfigurationsdatei stammt.
            migrationBuilder.UpdateData(
                  table: "TAB_TRANSPONDEREINSTELLUNGEN",
                  keyColumn: "ID",
                       keyValue: Guid.Parse("00000000-bbbb-0000-0000-000000000006"),
                       column: "IsFallback",
                       value: false);
        }

        /// <summary>
        /// Reverts Up when migrating back past this migration. The column changes and the
        /// IsFallback update do not depend on each other.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping RegisterDeviceState discards the states written by Up's SQL. Running Up
            // again rebuilds them only from that same non-empty-ServiceUrl rule.
            migrationBuilder.DropColumn(
                name: "RegisterDeviceState",
                table: "TAB_REGISTERDEVICE");

            // Drops ServiceUrl instead of renaming it back. Its stored values are not copied into
            // the IdmConnection column recreated below.
            migrationBuilder.DropColumn(
                name: "ServiceUrl",
                 table: "TAB_REGISTERDEVICE");


            // Recreated as a required TEXT column. Because NULL is not allowed, existing rows
            // receive the empty-string default.
            migrationBuilder.AddColumn<string>(
                name: "IdmConnection",
                table: "TAB_REGISTERDEVICE",
                type: "TEXT",
                nullable: false,
                defaultValue: "");


            // ---- keine id im SQL, da das id aus der neuen Konfigurationsdatei stammt.
            migrationBuilder.UpdateData(
                  table: "TAB_TRANSPONDEREINSTELLUNGEN",
                  keyColumn: "ID",
                       keyValue: Guid.Parse("00000000-bbbb-0000-0000-000000000006"),
                       column: "IsFallback",
                       value: true);

        }

        /// <summary>
        /// Snapshot of the model after this migration: four entity types with their column names
        /// and types, keys, one index, one required relationship and the seed rows. EF Core diffs
        /// the current model against this snapshot for a later migration. The seed values listed
        /// here decide which data updates it generates next time, so the seeded IsFallback must
        /// stay false for the row that Up updates.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Entities are named by full type-name strings rather than CLR types, so this snapshot
            // does not depend on the model classes as they exist later.
            modelBuilder
            .HasAnnotation("ProductVersion", "3.1.4") // Bei Bedarf Productversion anpassen wenn EF aktualisiert wird.
            // ----------------- 1
            .Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
            {
                // Guid keys are stored as TEXT. ValueGeneratedOnAdd lets EF Core supply a new Guid
                // when an entity is added without one, and each entity's ID column below follows
                // the same pattern.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");
                // HasColumnName maps Comment to the column S_COMMENT. Properties without it, such
                // as DeviceAuthSecret below, use the property name as the column name.
                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");
                // IsRequired makes the column NOT NULL, so inserts without a secret fail at the
                // database.
                b.Property<string>("DeviceAuthSecret")
                    .IsRequired()
                    .HasColumnType("TEXT");
                b.Property<string>("DeviceName")
                    .IsRequired()
                    .HasColumnType("TEXT");
                // Boolean flags are stored in INTEGER columns.
                b.Property<bool>("IsActive_GetDataFromManagement")
                    .HasColumnType("INTEGER");
                b.Property<bool>("IsActive_SendDataHubEvent")
                    .HasColumnType("INTEGER");
                // DateTime values are held in TEXT columns, like the Guid keys.
                b.Property<DateTime>("LastChange")
                    .HasColumnName("S_LASTCHANGE")
                    .HasColumnType("TEXT");
                // Required, so every row must name a modifier. The seed rows of the other entities
                // fill it with their seed-data labels.
                b.Property<string>("LastModifier")
                    .IsRequired()
                    .HasColumnName("S_LASTMODIFIER")
                    .HasColumnType("TEXT");
                b.Property<string>("MandantName")
                    .IsRequired()
                    .HasColumnType("TEXT");
                // Nullable, unlike MandantName above, which is required.
                b.Property<string>("MandantToken")
                    .HasColumnName("S_MANDANTTOKEN")
                    .HasColumnType("TEXT");

                // RegisterDevice wurde fuer GetConfiguration angepasst.
                b.Property<int>("RegisterDeviceState")
                    .HasColumnType("INTEGER");

                // Required, matching the column renamed in Up, and still TEXT as IdmConnection
                // was.
                b.Property<string>("ServiceUrl") // IdmConnection wurde in ServiceUrl geaendert.
                    .IsRequired()
                    .HasColumnType("TEXT");
                // Optional TEXT column named after the property.
                b.Property<string>("ZkmTuercontrollerToken")
                    .HasColumnType("TEXT");

                // The Guid Id is the primary key of the registered-device rows.
                b.HasKey("Id");

                // Maps the entity to the table that Up renames a column in and extends.
                b.ToTable("TAB_REGISTERDEVICE");
            })
            // ----------------- 2
            .Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBSystemModel", b =>
            {
                // DBSystemModel carries only the shared columns ID, S_COMMENT, S_LASTCHANGE,
                // S_LASTMODIFIER and S_MANDANTTOKEN, and nothing of its own in this snapshot.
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

                // Up and Down do not touch this table. It appears here so the snapshot describes
                // the whole context.
                b.ToTable("TAB_SYSTEM");
            })
            // ----------------- 3
            .Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
            {
                // The settings entity: its seed rows are addressed by fixed Ids, both by the
                // UpdateData calls in Up and Down and by the conversion rows further down.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");
                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");
                // False on every seed row below.
                b.Property<bool>("IsActive")
                    .HasColumnType("INTEGER");

                // falls Hitag aus ist, muss die sonstige Konfiguration berücksichtigt werden.
                b.Property<bool>("IsFallback")
                    .HasColumnType("INTEGER");
                // Same TEXT-stored timestamp column as in the other entities.
                b.Property<DateTime>("LastChange")
                    .HasColumnName("S_LASTCHANGE")
                    .HasColumnType("TEXT");
                b.Property<string>("LastModifier")
                    .IsRequired()
                    .HasColumnName("S_LASTMODIFIER")
                    .HasColumnType("TEXT");
                // Nullable, and no seed row sets it, so seeded rows hold NULL here.
                b.Property<string>("MandantToken")
                    .HasColumnName("S_MANDANTTOKEN")
                    .HasColumnType("TEXT");
                // Required. Each seed row sets Name equal to its Comment.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT");
                // The seed rows use the values 0, 1, 2, 4, 5, 6 and 7, and each seed row's Id ends
                // in the same digit as its TransponderTyp.
                b.Property<int>("TransponderTyp")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // Seed Ids must stay fixed. UpdateData in Up and Down finds the row ending in 06
                // by that Id, and RefIdTransponderEinstellungen in the conversion seeds points at
                // these Ids. Changing one would make EF Core treat it as a delete plus an insert.
                b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                // ---- Wird zum Migrieren der DB notiert.
                b.HasData(
                    new
                    {
                        Id = Guid.Parse("00000000-bbbb-0000-0000-000000000000"),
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
                    Id = Guid.Parse("00000000-bbbb-0000-0000-000000000001"),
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
                    Id = Guid.Parse("00000000-bbbb-0000-0000-000000000002"),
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
                    Id = Guid.Parse("00000000-bbbb-0000-0000-000000000004"),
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
                    Id = Guid.Parse("00000000-bbbb-0000-0000-000000000005"),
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
                    Id = Guid.Parse("00000000-bbbb-0000-0000-000000000006"),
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
                    Id = Guid.Parse("00000000-bbbb-0000-0000-000000000007"),
                    Comment = "Mifare DESFire",
                    IsActive = false,
                    IsFallback = false,
                    LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "TransponderEinstellungenSeedData",
                    Name = "Mifare DESFire",
                    TransponderTyp = 7
                }
 );
            })
            // ----------------- 4
            .Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
            {
                // The conversion entity: each row belongs to one settings row and is ordered among
                // its siblings by OrderNr.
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
                // Numbers the rows that share a RefIdTransponderEinstellungen. In the seeds, the
                // parents ending in 02 and 07 each have steps 1 and 2, while the parents ending in
                // 04, 05 and 06 each have a single step 1.
                b.Property<int>("OrderNr")
                    .HasColumnType("INTEGER");
                // Foreign key to TAB_TRANSPONDEREINSTELLUNGEN.ID, stored as TEXT like the key it
                // references. The relationship itself is configured in the last Entity block.
                b.Property<Guid>("RefIdTransponderEinstellungen")
                    .HasColumnType("TEXT");
                b.Property<int>("TransponderKonvertierungstyp")
                    .HasColumnType("INTEGER");
                // Integer parameter paired with TransponderKonvertierungstyp. The seeds use 0, 2
                // and 10.
                b.Property<int>("TransponderKonvertierungstypValue")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // Index on the foreign-key column, so rows can be found by their parent settings
                // Id, including when a parent is deleted and its rows cascade.
                b.HasIndex("RefIdTransponderEinstellungen");

                b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                // Every seed RefIdTransponderEinstellungen matches a settings seed Id above
                // (ending 02, 04, 05, 06 or 07), which the required foreign key needs. The
                // settings rows ending in 00 and 01 have no conversion rows.
                b.HasData(
                    new
                    {
                        Id = Guid.Parse("00000001-bbbb-0000-0000-000000000002"),
                        Comment = "Hitag Nr. invers",
                        LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "TransponderKonvertierungenSeedData",
                        OrderNr = 1,
                        RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000002"),
                        TransponderKonvertierungstyp = 4,
                        TransponderKonvertierungstypValue = 0
                    },
                new
                {
                    Id = Guid.Parse("00000002-bbbb-0000-0000-000000000002"),
                    Comment = "Hitag 10 Stellen",
                    LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "TransponderKonvertierungenSeedData",
                    OrderNr = 2,
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000002"),
                    TransponderKonvertierungstyp = 5,
                    TransponderKonvertierungstypValue = 10
                },
                new
                {
                    Id = Guid.Parse("00000004-bbbb-0000-0000-000000000006"),
                    Comment = "Mifare 10 Stellen",
                    LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "TransponderKonvertierungenSeedData",
                    OrderNr = 1,
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000006"),
                    TransponderKonvertierungstyp = 5,
                    TransponderKonvertierungstypValue = 10
                },
                new
                {
                    Id = Guid.Parse("00000005-bbbb-0000-0000-000000000007"),
                    Comment = "Desfire rechts abschneiden",
                    LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "TransponderKonvertierungenSeedData",
                    OrderNr = 1,
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000007"),
                    TransponderKonvertierungstyp = 1,
                    TransponderKonvertierungstypValue = 2
                },
                new
                {
                    Id = Guid.Parse("00000006-bbbb-0000-0000-000000000007"),
                    Comment = "Desfire 10 Stellen",
                    LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "TransponderKonvertierungenSeedData",
                    OrderNr = 2,
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000007"),
                    TransponderKonvertierungstyp = 5,
                    TransponderKonvertierungstypValue = 10
                },
                new
                {
                    Id = Guid.Parse("00000007-bbbb-0000-0000-000000000005"),
                    Comment = "Legic 10 Stellen",
                    LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "TransponderKonvertierungenSeedData",
                    OrderNr = 1,
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000005"),
                    TransponderKonvertierungstyp = 5,
                    TransponderKonvertierungstypValue = 10
                },
                new
                {
                    Id = Guid.Parse("00000008-bbbb-0000-0000-000000000004"),
                    Comment = "V4050 10 Stellen",
                    LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "TransponderKonvertierungenSeedData",
                    OrderNr = 1,
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000004"),
                    TransponderKonvertierungstyp = 5,
                    TransponderKonvertierungstypValue = 10
                }
			);
            })
            // ----------------- 8
            .Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungValnemexCryptModel", b =>
            {
                // Another Guid key stored as TEXT and generated on add when none is given.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");


                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");

                // Boolean flag stored as INTEGER. The seed row sets it explicitly to false.
                b.Property<bool>("IsValnemexCryptUsed")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("LastChange")
                    .HasColumnName("S_LASTCHANGE")
                    .HasColumnType("TEXT");

                // Required, so the seed row supplies its own modifier label.
                b.Property<string>("LastModifier")
                    .IsRequired()
                    .HasColumnName("S_LASTMODIFIER")
                    .HasColumnType("TEXT");

                // Nullable, and left unset by the seed row.
                b.Property<string>("MandantToken")
                    .HasColumnName("S_MANDANTTOKEN")
                    .HasColumnType("TEXT");

                // Nullable TEXT, unlike LastModifier.
                b.Property<string>("ValnemexCryptKey")
                    .HasColumnType("TEXT");

                // Id is the primary key, and the seed row below uses a fixed Id so later snapshots
                // can match it.
                b.HasKey("Id");

                // The table name differs from the entity name, so SQL against this data must use
                // TAB_VERSCHLUESSELUNG_PHGCRYPT.
                b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                // The single seed row has no key value, so ValnemexCryptKey is stored as NULL and
                // IsValnemexCryptUsed is false until it is configured.
                b.HasData(
                new
                {
                    Id = Guid.Parse("00000000-0000-0000-cccc-000000000001"),
                    IsValnemexCryptUsed = false,
                    LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "VerschluesselungValnemexCryptSeedData"
                }
                );
            })
            // ----------------- 9
            .Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
            {
                // Adds the relationship to the conversion entity from block 4, and EF Core merges
                // both Entity calls for the same type name. WithMany without a navigation gives
                // the settings entity no collection of its conversions. Cascade delete removes a
                // settings row's conversion rows along with it, and IsRequired makes
                // RefIdTransponderEinstellungen mandatory.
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
