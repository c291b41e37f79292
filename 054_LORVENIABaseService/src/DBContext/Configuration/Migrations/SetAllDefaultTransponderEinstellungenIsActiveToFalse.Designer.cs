using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.EntityFrameworkCore.Update.Internal;
using Microsoft.EntityFrameworkCore.Metadata;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20200224150824_SetAllDefaultTransponderEinstellungenIsActiveToFalse")]
    public class SetAllDefaultTransponderEinstellungenIsActiveToFalse : Migration
    {
        #region Methods

        #region Overrides

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000002"),
                                        column: "IsActive",
                                        value: false);

            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000004"),
                                        column: "IsActive",
                                        value: false);

            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000005"),
                                        column: "IsActive",
                                        value: false);

            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000006"),
                                        column: "IsActive",
                                        value: false);

            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000006"),
                                        column: "IsFallback",
                                        value: true);

            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000007"),
                                        column: "IsActive",
                                        value: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000002"),
                                        column: "IsActive",
                                        value: true);

            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000004"),
                                        column: "IsActive",
                                        value: true);

            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000005"),
                                        column: "IsActive",
                                        value: true);

            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000006"),
                                        column: "IsActive",
                                        value: true);

            migrationBuilder.UpdateData(table: "TAB_TRANSPONDEREINSTELLUNGEN",
                                        keyColumn: "ID",
                                        keyValue: new Guid("00000000-bbbb-0000-0000-000000000007"),
                                        column: "IsActive",
                                        value: true);
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation("ProductVersion", "3.1.1");

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");
                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");
                b.Property<string>("DeviceAuthSecret")
                    .IsRequired()
                    .HasColumnType("TEXT");
                b.Property<string>("DeviceName")
                    .IsRequired()
                    .HasColumnType("TEXT");
                b.Property<string>("IdmConnection")
                    .IsRequired()
                    .HasColumnType("TEXT");
                b.Property<bool>("IsActive_GetDataFromManagement")
                    .HasColumnType("INTEGER");
                b.Property<bool>("IsActive_SendDataHubEvent")
                    .HasColumnType("INTEGER");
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
                b.Property<string>("ZkmTuercontrollerToken")
                    .HasColumnType("TEXT");
                b.HasKey("Id");
                b.ToTable("TAB_REGISTERDEVICE");
            });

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
                b.Property<int>("TransponderTyp")
                    .HasColumnType("INTEGER");
                b.HasKey("Id");
                b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");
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
                        IsActive = false,
                        IsFallback = false,
                        LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "TransponderEinstellungenSeedData",
                        Name = "Mifare DESFire",
                        TransponderTyp = 7
                    });
            });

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
                b.Property<Guid>("RefIdTransponderEinstellungen")
                    .HasColumnType("TEXT");
                b.Property<int>("TransponderKonvertierungstyp")
                    .HasColumnType("INTEGER");
                b.Property<int>("TransponderKonvertierungstypValue")
                    .HasColumnType("INTEGER");
                b.HasKey("Id");
                b.HasIndex("RefIdTransponderEinstellungen");
                b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");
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
                b.Property<string>("ValnemexCryptKey")
                    .HasColumnType("TEXT");
                b.HasKey("Id");
                b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");
                b.HasData(
                    new
                    {
                        Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                        IsValnemexCryptUsed = false,
                        LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "VerschluesselungValnemexCryptSeedData"
                    });
            });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
            {
                b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                    .WithMany()
                    .HasForeignKey("RefIdTransponderEinstellungen")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
        }

        #endregion

        #endregion
    }
}
