using System;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20220531115827_AddHardwareParameter")]
    partial class AddHardwareParameter
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.24");

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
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
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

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

                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGAKTIONEN");

                    b.HasData(
                        new
                        {
                            Id = new Guid("80b64897-72ce-4d58-9180-850ff2fe19c1"),
                            AnzeigeName = "Kommen",
                            BuchungslogikStandardaktionType = "1",
                            IconId = "action_kommen",
                            Kategorie = "KommenGehen;WildcardCategory",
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
                            Id = new Guid("7646d192-6b3b-483e-aade-0abf0426c08d"),
                            AnzeigeName = "Gehen",
                            IconId = "action_gehen",
                            Kategorie = "KommenGehen;WildcardCategory",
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
                            Id = new Guid("58109096-45ac-4366-889a-d785ac035082"),
                            AnzeigeName = "Dienstgang Beginn",
                            IconId = "action_dienstgang_beginn",
                            Kategorie = "Dienstgang;WildcardCategory",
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
                            Id = new Guid("7660c465-a66d-4725-8c8e-89526bdda9b1"),
                            AnzeigeName = "Dienstgang Ende",
                            IconId = "action_dienstgang_ende",
                            Kategorie = "Dienstgang;WildcardCategory",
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
                            Id = new Guid("8191b43a-3da7-44a7-9a06-ecbbc82bd2eb"),
                            AnzeigeName = "Pausenbeginn",
                            IconId = "action_pause_beginn",
                            Kategorie = "Pause;WildcardCategory",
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
                            Id = new Guid("de70d658-8c34-45b0-8f2b-a378c770ae11"),
                            AnzeigeName = "Pausenende",
                            IconId = "action_pause_ende",
                            Kategorie = "Pause;WildcardCategory",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Pausenende",
                            Sortierung = 4,
                            SortierungSpalte = 2,
                            SortierungZeile = 2,
                            Type = "32"
                        });
                });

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

                    b.Property<Guid>("RefIdBuchungValue")
                        .HasColumnType("TEXT");

                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
                });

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

                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN");
                });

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

                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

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

                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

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

                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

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
#pragma warning restore 612, 618
        }
    }
}
