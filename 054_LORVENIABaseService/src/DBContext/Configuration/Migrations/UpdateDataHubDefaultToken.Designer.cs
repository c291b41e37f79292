using System;
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations;

[DbContext(typeof(DevicecontrollerConfigurationDBContext))]
[Migration("20201026133834_UpdateDataHubDefaultToken")]
public class UpdateDataHubDefaultToken : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.Sql("UPDATE TAB_REGISTERDEVICE SET S_MANDANTTOKEN = 'DefaultMandantToken', DeviceName = 'DefaultDeviceName', MandantName = 'DefaultMandantName' WHERE S_MANDANTTOKEN = 'DatahubDefaultMandantToken'");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.Sql("UPDATE TAB_REGISTERDEVICE SET S_MANDANTTOKEN = 'DatahubDefaultMandantToken', DeviceName = 'DatahubDefaultDeviceName', MandantName = 'DatahubDefaultMandantName' WHERE S_MANDANTTOKEN = 'DefaultMandantToken'");
    }

    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
#pragma warning disable 612, 618
        modelBuilder.HasAnnotation("ProductVersion", "3.1.9");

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

            b.Property<int>("RegisterDeviceState")
                .HasColumnType("INTEGER");

            b.Property<string>("ServiceUrl")
                .IsRequired()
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
#pragma warning restore 612, 618
    }
}
