/*
 * Adds a table for RSA key settings to the configuration database, seeds it with one row, and
 * records the whole EF Core model as it stands after that change. Up creates the table and then
 * inserts the row, so the table must exist before the insert. Down drops the table, which removes
 * the seeded row with it. BuildTargetModel describes every entity of the context, including tables
 * created by earlier migrations. Its RSA seed row repeats the values that Up inserts, so a change
 * to one must be made to the other.
 */
#nullable disable

using System;
using LORVENIA.Base.Service.DBContext;
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to the configuration context. EF Core orders
    /// migrations by the ID string in the Migration attribute and writes that ID to its history
    /// table once Up succeeds, so renaming the ID makes EF treat this as a migration that has not
    /// yet been applied.
    /// </summary>
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20201211060815_AddTabVerschluesselungRSA")]
    public class AddTabVerschluesselungRSA : Migration
    {
        /// <summary>
        /// Creates the table first and seeds it second. InsertData on a table that does not yet
        /// exist would fail, so the two steps must stay in this order.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The columns follow the shape of the other configuration tables: ID, S_LASTCHANGE,
            // S_LASTMODIFIER, S_MANDANTTOKEN and S_COMMENT, plus two fields of its own. Guid and
            // DateTime values are stored as TEXT and the bool as INTEGER. Only ID, S_LASTCHANGE,
            // S_LASTMODIFIER and IsRsaKeyUsed reject null.
            migrationBuilder.CreateTable(
                name: "TAB_VERSCHLUESSELUNG_RSA",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    RsaKey = table.Column<string>(type: "TEXT", nullable: true),
                    IsRsaKeyUsed = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // ID alone is the key, so each settings row needs a distinct Guid. A second
                    // row inserted with the seeded Guid would violate PK_TAB_VERSCHLUESSELUNG_RSA.
                    table.PrimaryKey("PK_TAB_VERSCHLUESSELUNG_RSA", x => x.ID);
                });

            // The values array is matched to the columns array by position, not by the order used
            // in CreateTable. For example, the second value (null) goes to S_COMMENT and the third
            // (true) goes to IsRsaKeyUsed. S_LASTMODIFIER gets a non-null marker string because
            // that column rejects null. The row reuses the Guid of the ValnemexCrypt seed row, but
            // the two rows sit in different tables, so the keys do not clash.
            migrationBuilder.InsertData(
                table: "TAB_VERSCHLUESSELUNG_RSA",
                columns: new[] { "ID", "S_COMMENT", "IsRsaKeyUsed", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RsaKey" },
                values: new object[] { new Guid("00000000-0000-0000-cccc-000000000001"), null, true, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "VerschluesselungRsaSeedData", null, "<RSAKeyValue><Modulus>ub7WlCo/QGjVW2E2/0FZki5V0BlRfuBJmi3f1kVJcTXfsiTdzNHgOFbSNKEdPL7r00NOCsuUIAb1Hy0TgcTynYXW+G9seUOKchWpAFN6eQ1FOK9496q6QcdjIyKVn0W97wIjRQuY9hTTIw2EfYpKg7qr1rkEZvIJVi2OyQbqON0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>" });
        }

        /// <summary>
        /// Undoes Up by removing the table. No DeleteData step comes first, because dropping the
        /// table also discards the seeded row.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any RSA key stored in this table after the migration ran is lost when the table is
            // dropped.
            migrationBuilder.DropTable(
                name: "TAB_VERSCHLUESSELUNG_RSA");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records the EF Core version string that produced this model description. It does not
            // affect the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // Describes the device registration table. Properties without HasColumnName keep their
            // property name as the column name, so DeviceAuthSecret is stored in a column named
            // DeviceAuthSecret.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    // ValueGeneratedOnAdd on a Guid key lets EF Core assign a new Guid when an
                    // entity is added without one. The seed rows in this model set their Ids
                    // explicitly instead.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IsRequired makes the column NOT NULL. Properties of value types such as
                    // bool, int and DateTime need no such call, because they can never hold null.
                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // These two flags and RegisterDeviceState are plain values, stored as INTEGER,
                    // with no default value set in this model.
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

                    // MandantToken carries no IsRequired in any entity here, so rows may leave
                    // S_MANDANTTOKEN empty.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<int>("RegisterDeviceState")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ServiceUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // ZkmTuercontrollerToken is the only device string besides Comment and
                    // MandantToken that accepts null.
                    b.Property<string>("ZkmTuercontrollerToken")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REGISTERDEVICE");
                });

            // The system entity carries only the shared audit columns and the key, with no fields
            // of its own.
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

            // Describes the transponder settings table. The conversion rows below refer to its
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

                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                    // Seeds seven settings rows, all with IsActive and IsFallback false. Each Id
                    // ends in the row's TransponderTyp, for example
                    // 00000000-bbbb-0000-0000-000000000006 has TransponderTyp 6. The seeded types
                    // are 0, 1, 2, 4, 5, 6 and 7. The LastChange values are fixed constants, not
                    // the current time, so that EF Core finds no seed changes when it compares
                    // models.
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

            // Describes the conversion rows that belong to a settings row. The relationship
            // between the two is declared in a separate block at the end of the model.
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

                    // OrderNr numbers the rows that share one RefIdTransponderEinstellungen,
                    // starting at 1. In the seed, the Hitag and Mifare DESFire settings each have
                    // rows 1 and 2, and the other referenced settings have only row 1.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    // This foreign key holds the Id of a settings row, stored as TEXT. It is
                    // non-nullable, which matches the required relationship.
                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    // Both fields are stored as plain integers. The meaning of each number is not
                    // set anywhere in this model.
                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // This index on the foreign key column speeds up lookups of the conversions
                    // for one settings row.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Every RefIdTransponderEinstellungen in these rows equals the Id of a seeded
                    // settings row, so the required foreign key holds when both seeds are applied.
                    // The settings with TransponderTyp 0 and 1 get no conversion rows. Ids are
                    // unique across the set, for example 00000001-…-0002 and 00000002-…-0002 both
                    // point to settings row …0002.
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

            // The ValnemexCrypt table comes from an earlier step. It appears here only because the
            // snapshot always lists the full model.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungValnemexCryptModel", b =>
                {
                    // The Id setup repeats the pattern of every other entity: a Guid key generated
                    // on add and stored in column ID.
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

                    // The entity maps to TAB_VERSCHLUESSELUNG_PHGCRYPT, so queries against this
                    // model use that table name, not the entity's name.
                    b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                    // The seed row sets IsValnemexCryptUsed to false and leaves ValnemexCryptKey
                    // unset, while the RSA seed row below sets its flag to true. After seeding,
                    // only the RSA option is switched on.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsValnemexCryptUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungValnemexCryptSeedData"
                        });
                });

            // Describes the table that Up creates. Every column and nullability setting here must
            // match CreateTable, or the next migration EF Core generates will contain schema
            // changes to reconcile them.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungRsaModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // No foreign key or constraint ties this flag to the ValnemexCrypt flag. Both
                    // options can be on or off at the same time as far as the schema is concerned.
                    b.Property<bool>("IsRsaKeyUsed")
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

                    // RsaKey has no length limit or format check. The whole key is kept as one
                    // TEXT value, and null is allowed.
                    b.Property<string>("RsaKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The table name must equal the one used in CreateTable and DropTable above.
                    b.ToTable("TAB_VERSCHLUESSELUNG_RSA");

                    // These values must equal the InsertData call in Up. If one of them is edited
                    // only here, the next generated migration will include an UpdateData on this
                    // row to bring the database in line with the model.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsRsaKeyUsed = true,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungRsaSeedData",
                            RsaKey = "<RSAKeyValue><Modulus>ub7WlCo/QGjVW2E2/0FZki5V0BlRfuBJmi3f1kVJcTXfsiTdzNHgOFbSNKEdPL7r00NOCsuUIAb1Hy0TgcTynYXW+G9seUOKchWpAFN6eQ1FOK9496q6QcdjIyKVn0W97wIjRQuY9hTTIw2EfYpKg7qr1rkEZvIJVi2OyQbqON0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
                        });
                });

            // A required relationship: each conversion row must point to an existing settings row.
            // With Cascade, deleting a settings row also deletes its conversions. For example,
            // deleting Hitag row …0002 removes the conversion rows …0001-…-0002 and …0002-…-0002.
            // WithMany() has no argument, so the settings entity has no collection navigation back
            // to its conversions.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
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
