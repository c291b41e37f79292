#pragma warning disable format

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;
    using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20211213131707_DeleteTabEinstellung")]
    partial class DeleteTabEinstellung
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation("ProductVersion", "3.1.20");

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT");

                    b.Property<string>("Kategorie")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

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
                            Id = new System.Guid("1d778bff-9204-4770-8569-e66c702aa3fb"),
                            AnzeigeName = "Kommen",
                            IconId = "action_kommen",
                            Kategorie = "KommenGehen",
                            LastChange = new System.DateTime(2021, 1, 5, 0, 0, 0, 0, System.DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Kommen",
                            Sortierung = 1,
                            SortierungSpalte = 1,
                            SortierungZeile = 1,
                            Type = "1"
                        },
                        new
                        {
                            Id = new System.Guid("bee5987d-cf40-4eaa-a2e9-428d59d3670e"),
                            AnzeigeName = "Gehen",
                            IconId = "action_gehen",
                            Kategorie = "KommenGehen",
                            LastChange = new System.DateTime(2021, 1, 5, 0, 0, 0, 0, System.DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Gehen",
                            Sortierung = 2,
                            SortierungSpalte = 2,
                            SortierungZeile = 1,
                            Type = "2"
                        },
                        new
                        {
                            Id = new System.Guid("271bef4c-3cd6-4348-93d4-26127af1fbc8"),
                            AnzeigeName = "Dienstgang Beginn",
                            IconId = "action_dienstgang_beginn",
                            Kategorie = "Dienstgang",
                            LastChange = new System.DateTime(2021, 1, 5, 0, 0, 0, 0, System.DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Dienstgang Beginn",
                            Sortierung = 5,
                            SortierungSpalte = 2,
                            SortierungZeile = 3,
                            Type = "8"
                        },
                        new
                        {
                            Id = new System.Guid("70694757-f99c-4693-9328-83c28aa86e18"),
                            AnzeigeName = "Dienstgang Ende",
                            IconId = "action_dienstgang_ende",
                            Kategorie = "Dienstgang",
                            LastChange = new System.DateTime(2021, 1, 5, 0, 0, 0, 0, System.DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Dienstgang Ende",
                            Sortierung = 6,
                            SortierungSpalte = 1,
                            SortierungZeile = 3,
                            Type = "4"
                        },
                        new
                        {
                            Id = new System.Guid("241aa784-f9f0-4425-8932-ae6812cd4509"),
                            AnzeigeName = "Pausenbeginn",
                            IconId = "action_pause_beginn",
                            Kategorie = "Pause",
                            LastChange = new System.DateTime(2021, 1, 5, 0, 0, 0, 0, System.DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Pausenbeginn",
                            Sortierung = 3,
                            SortierungSpalte = 1,
                            SortierungZeile = 2,
                            Type = "16"
                        },
                        new
                        {
                            Id = new System.Guid("b5697e2e-d217-4416-a216-8019e23a291f"),
                            AnzeigeName = "Pausenende",
                            IconId = "action_pause_ende",
                            Kategorie = "Pause",
                            LastChange = new System.DateTime(2021, 1, 5, 0, 0, 0, 0, System.DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Pausenende",
                            Sortierung = 4,
                            SortierungSpalte = 2,
                            SortierungZeile = 2,
                            Type = "32"
                        });
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungValueModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<string>("DefaultValue")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("InputControl")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.Property<string>("Use")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGVALUES");
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBIdentmediumModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Beschreibung")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("RefIdMitarbeiter")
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
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<int>("BuchungTyp")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("RefIdMitarbeiter")
                        .IsUnique()
                        .HasName("UQ_TAB_LASTEVENTS_REFIDMITARBITER");

                    b.ToTable("TAB_LASTEVENTS");
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsPermanent")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Message")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("Sended")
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
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Anrede")
                        .HasColumnType("TEXT");

                    b.Property<string>("Anzeigename")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Kategorie")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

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
