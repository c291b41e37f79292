using System;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20210928085910_AddEinstellungWildcardCategory")]
    public class AddEinstellungWildcardCategory
        : Migration
    {
        protected override void Up (MigrationBuilder migrationBuilder)
        {
            migrationBuilder.InsertData ("TAB_EINSTELLUNG", new string[10]
            {
                "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "S_LASTCHANGE", "S_LASTMODIFIER",
                "S_MANDANTTOKEN", "Name", "Wert"
            }, new object[10]
            {
                new Guid ("bab59299-8570-4868-85f7-dc6b96bf1ac3"), null, false, "WildcardCategory", false,
                new DateTime (2021, 9, 28), "EinstellungSeedData", null, "BookingWildcardCategory", null
            });
        }

        protected override void Down (MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DeleteData ("TAB_EINSTELLUNG", "ID",
                new Guid ("bab59299-8570-4868-85f7-dc6b96bf1ac3"));
        }

        protected override void BuildTargetModel (ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation ("ProductVersion", "3.1.9");
            modelBuilder.Entity ("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel",
                b =>
                {
                    b.Property<Guid> ("Id").ValueGeneratedOnAdd ().HasColumnType ("TEXT")
                        .HasColumnName ("ID");
                    b.Property<string> ("AnzeigeName").IsRequired ().HasColumnType ("TEXT");
                    b.Property<string> ("Comment").HasColumnType ("TEXT")
                        .HasColumnName ("S_COMMENT");
                    b.Property<string> ("IconId").HasColumnType ("TEXT");
                    b.Property<string> ("Kategorie").IsRequired ().HasColumnType ("TEXT");
                    b.Property<DateTime> ("LastChange").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTCHANGE");
                    b.Property<string> ("LastModifier").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTMODIFIER");
                    b.Property<string> ("MandantToken").HasColumnType ("TEXT")
                        .HasColumnName ("S_MANDANTTOKEN");
                    b.Property<string> ("Name").IsRequired ().HasColumnType ("TEXT");
                    b.Property<int> ("Sortierung").HasColumnType ("INTEGER");
                    b.Property<int> ("SortierungSpalte").HasColumnType ("INTEGER");
                    b.Property<int> ("SortierungZeile").HasColumnType ("INTEGER");
                    b.Property<string> ("Type").IsRequired ().HasColumnType ("TEXT");
                    b.HasKey ("Id");
                    b.ToTable ("TAB_BUCHUNGAKTIONEN");
                    b.HasData (new object[8]
                    {
                        new
                        {
                            Id = new Guid ("92690a8b-274d-4497-9381-29079dede6f7"),
                            AnzeigeName = "Kommen",
                            IconId = "action_kommen",
                            Kategorie = "KommenGehen",
                            LastChange = new DateTime (2021, 1, 5),
                            LastModifier = "Initial",
                            Name = "Kommen",
                            Sortierung = 1,
                            SortierungSpalte = 1,
                            SortierungZeile = 1,
                            Type = "1"
                        },
                        new
                        {
                            Id = new Guid ("098d3fba-03e0-4c8a-9c91-cfd643bf9682"),
                            AnzeigeName = "Gehen",
                            IconId = "action_gehen",
                            Kategorie = "KommenGehen",
                            LastChange = new DateTime (2021, 1, 5),
                            LastModifier = "Initial",
                            Name = "Gehen",
                            Sortierung = 2,
                            SortierungSpalte = 2,
                            SortierungZeile = 1,
                            Type = "2"
                        },
                        new
                        {
                            Id = new Guid ("d3265a25-8fc3-46b1-a99c-16b80181e095"),
                            AnzeigeName = "Dienstgang Beginn",
                            IconId = "action_dienstgang_beginn",
                            Kategorie = "Dienstgang",
                            LastChange = new DateTime (2021, 1, 5),
                            LastModifier = "Initial",
                            Name = "Dienstgang Beginn",
                            Sortierung = 5,
                            SortierungSpalte = 2,
                            SortierungZeile = 3,
                            Type = "8"
                        },
                        new
                        {
                            Id = new Guid ("afa0b3be-9dbd-4001-b461-c98f145c661b"),
                            AnzeigeName = "Dienstgang Ende",
                            IconId = "action_dienstgang_ende",
                            Kategorie = "Dienstgang",
                            LastChange = new DateTime (2021, 1, 5),
                            LastModifier = "Initial",
                            Name = "Dienstgang Ende",
                            Sortierung = 6,
                            SortierungSpalte = 1,
                            SortierungZeile = 3,
                            Type = "4"
                        },
                        new
                        {
                            Id = new Guid ("e2db2d20-1758-46a4-9464-a179269cc51b"),
                            AnzeigeName = "Pausenbeginn",
                            IconId = "action_pause_beginn",
                            Kategorie = "Pause",
                            LastChange = new DateTime (2021, 1, 5),
                            LastModifier = "Initial",
                            Name = "Pausenbeginn",
                            Sortierung = 3,
                            SortierungSpalte = 1,
                            SortierungZeile = 2,
                            Type = "16"
                        },
                        new
                        {
                            Id = new Guid ("d9a9d2ac-4f97-4a60-86cb-c1e74ff4c748"),
                            AnzeigeName = "Pausenende",
                            IconId = "action_pause_ende",
                            Kategorie = "Pause",
                            LastChange = new DateTime (2021, 1, 5),
                            LastModifier = "Initial",
                            Name = "Pausenende",
                            Sortierung = 4,
                            SortierungSpalte = 2,
                            SortierungZeile = 2,
                            Type = "32"
                        },
                        new
                        {
                            Id = new Guid ("93fa8d2d-514f-49f1-b0c4-b9ed647e0c1e"),
                            AnzeigeName = "F1",
                            IconId = "action_beginn",
                            Kategorie = "Bereitschaft",
                            LastChange = new DateTime (2021, 1, 5),
                            LastModifier = "Initial",
                            Name = "F1",
                            Sortierung = 7,
                            SortierungSpalte = 1,
                            SortierungZeile = 4,
                            Type = "64"
                        },
                        new
                        {
                            Id = new Guid ("e5e20951-4d26-474e-813e-b5be6d1e7752"),
                            AnzeigeName = "F2",
                            IconId = "action_ende",
                            Kategorie = "Bereitschaft",
                            LastChange = new DateTime (2021, 1, 5),
                            LastModifier = "Initial",
                            Name = "F2",
                            Sortierung = 8,
                            SortierungSpalte = 2,
                            SortierungZeile = 4,
                            Type = "128"
                        }
                    });
                });

            modelBuilder.Entity ("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungValueModel",
                b =>
                {
                    b.Property<Guid> ("Id").ValueGeneratedOnAdd ().HasColumnType ("TEXT")
                        .HasColumnName ("ID");
                    b.Property<string> ("Comment").HasColumnType ("TEXT")
                        .HasColumnName ("S_COMMENT");
                    b.Property<string> ("DefaultValue").IsRequired ().HasColumnType ("TEXT");
                    b.Property<string> ("InputControl").HasColumnType ("TEXT");
                    b.Property<DateTime> ("LastChange").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTCHANGE");
                    b.Property<string> ("LastModifier").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTMODIFIER");
                    b.Property<string> ("MandantToken").HasColumnType ("TEXT")
                        .HasColumnName ("S_MANDANTTOKEN");
                    b.Property<string> ("Name").IsRequired ().HasColumnType ("TEXT");
                    b.Property<Guid> ("RefIdBuchungAktion").HasColumnType ("TEXT");
                    b.Property<string> ("Use").IsRequired ().HasColumnType ("TEXT");
                    b.HasKey ("Id");
                    b.ToTable ("TAB_BUCHUNGVALUES");
                });

            modelBuilder.Entity ("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBEinstellungModel",
                b =>
                {
                    b.Property<Guid> ("Id").ValueGeneratedOnAdd ().HasColumnType ("TEXT")
                        .HasColumnName ("ID");
                    b.Property<string> ("Comment").HasColumnType ("TEXT")
                        .HasColumnName ("S_COMMENT");
                    b.Property<bool> ("DefaultIsEnabled").HasColumnType ("INTEGER");
                    b.Property<string> ("DefaultWert").HasColumnType ("TEXT");
                    b.Property<bool> ("IsEnabled").HasColumnType ("INTEGER");
                    b.Property<DateTime> ("LastChange").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTCHANGE");
                    b.Property<string> ("LastModifier").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTMODIFIER");
                    b.Property<string> ("MandantToken").HasColumnType ("TEXT")
                        .HasColumnName ("S_MANDANTTOKEN");
                    b.Property<string> ("Name").IsRequired ().HasColumnType ("TEXT");
                    b.Property<string> ("Wert").HasColumnType ("TEXT");
                    b.HasKey ("Id");
                    b.HasIndex ("Name", "MandantToken")
                        .IsUnique ().HasName ("UQ_TAB_EINSTELLUNG_NAME_MANDANTTOKEN");
                    b.ToTable ("TAB_EINSTELLUNG");
                    b.HasData (new object[3]
                    {
                        new
                        {
                            Id = new Guid ("6bf43401-ca33-4f51-be15-9d1adbc4863b"),
                            DefaultIsEnabled = true,
                            IsEnabled = true,
                            LastChange = new DateTime (2020, 3, 2),
                            LastModifier = "Initial",
                            Name = "BookingWildcard"
                        },
                        new
                        {
                            Id = new Guid ("d425ec8b-a885-4945-98d8-0dd09082821b"),
                            DefaultIsEnabled = true,
                            IsEnabled = true,
                            LastChange = new DateTime (2020, 3, 2),
                            LastModifier = "Initial",
                            Name = "BookingRepeatedWarning"
                        },
                        new
                        {
                            Id = new Guid ("bab59299-8570-4868-85f7-dc6b96bf1ac3"),
                            DefaultIsEnabled = false,
                            DefaultWert = "WildcardCategory",
                            IsEnabled = false,
                            LastChange = new DateTime (2021, 9, 28),
                            LastModifier = "EinstellungSeedData",
                            Name = "BookingWildcardCategory"
                        }
                    });
                });

            modelBuilder.Entity ("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBIdentmediumModel",
                b =>
                {
                    b.Property<Guid> ("Id").ValueGeneratedOnAdd ().HasColumnType ("TEXT")
                        .HasColumnName ("ID");
                    b.Property<string> ("Beschreibung").HasColumnType ("TEXT");
                    b.Property<string> ("Comment").HasColumnType ("TEXT")
                        .HasColumnName ("S_COMMENT");
                    b.Property<string> ("Data").IsRequired ().HasColumnType ("TEXT");
                    b.Property<DateTime> ("LastChange").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTCHANGE");
                    b.Property<string> ("LastModifier").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTMODIFIER");
                    b.Property<string> ("MandantToken").HasColumnType ("TEXT")
                        .HasColumnName ("S_MANDANTTOKEN");
                    b.Property<Guid> ("RefIdMitarbeiter").HasColumnType ("TEXT");
                    b.Property<int> ("Type").HasColumnType ("INTEGER");
                    b.HasKey ("Id");
                    b.HasIndex ("RefIdMitarbeiter").HasName ("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");
                    b.ToTable ("TAB_IDENTMEDIUM");
                });

            modelBuilder.Entity ("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel",
                b =>
                {
                    b.Property<Guid> ("Id").ValueGeneratedOnAdd ().HasColumnType ("TEXT")
                        .HasColumnName ("ID");
                    b.Property<int> ("BuchungTyp").HasColumnType ("INTEGER");
                    b.Property<string> ("Comment").HasColumnType ("TEXT")
                        .HasColumnName ("S_COMMENT");
                    b.Property<DateTime> ("LastChange").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTCHANGE");
                    b.Property<string> ("LastModifier").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTMODIFIER");
                    b.Property<string> ("MandantToken").HasColumnType ("TEXT")
                        .HasColumnName ("S_MANDANTTOKEN");
                    b.Property<Guid> ("RefIdMitarbeiter").HasColumnType ("TEXT");
                    b.Property<DateTimeOffset> ("Zeitstempel").HasColumnType ("TEXT");
                    b.HasKey ("Id");
                    b.HasIndex ("RefIdMitarbeiter").IsUnique ()
                        .HasName ("UQ_TAB_LASTEVENTS_REFIDMITARBITER");
                    b.ToTable ("TAB_LASTEVENTS");
                });

            modelBuilder.Entity ("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel",
                b =>
                {
                    b.Property<Guid> ("Id").ValueGeneratedOnAdd ().HasColumnType ("TEXT")
                        .HasColumnName ("ID");
                    b.Property<string> ("Comment").HasColumnType ("TEXT")
                        .HasColumnName ("S_COMMENT");
                    b.Property<bool> ("IsPermanent").HasColumnType ("INTEGER");
                    b.Property<DateTime> ("LastChange").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTCHANGE");
                    b.Property<string> ("LastModifier").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTMODIFIER");
                    b.Property<string> ("MandantToken").HasColumnType ("TEXT")
                        .HasColumnName ("S_MANDANTTOKEN");
                    b.Property<string> ("Message").IsRequired ().HasColumnType ("TEXT");
                    b.Property<Guid> ("RefIdMitarbeiter").HasColumnType ("TEXT");
                    b.Property<DateTime> ("Sended").HasColumnType ("TEXT");
                    b.Property<string> ("Type").IsRequired ().HasColumnType ("TEXT");
                    b.HasKey ("Id");
                    b.HasIndex ("RefIdMitarbeiter").HasName ("IX_TAB_MESSAGES_REFIDMITARBEITER");
                    b.ToTable ("TAB_MESSAGES");
                });

            modelBuilder.Entity ("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMitarbeiterModel",
                b =>
                {
                    b.Property<Guid> ("Id").ValueGeneratedOnAdd ().HasColumnType ("TEXT")
                        .HasColumnName ("ID");
                    b.Property<string> ("Anrede").HasColumnType ("TEXT");
                    b.Property<string> ("Anzeigename").HasColumnType ("TEXT");
                    b.Property<string> ("Comment").HasColumnType ("TEXT")
                        .HasColumnName ("S_COMMENT");
                    b.Property<bool> ("IsActive").HasColumnType ("INTEGER");
                    b.Property<string> ("Kategorie").HasColumnType ("TEXT");
                    b.Property<DateTime> ("LastChange").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTCHANGE");
                    b.Property<string> ("LastModifier").HasColumnType ("TEXT")
                        .HasColumnName ("S_LASTMODIFIER");
                    b.Property<string> ("MandantToken").HasColumnType ("TEXT")
                        .HasColumnName ("S_MANDANTTOKEN");
                    b.Property<string> ("Nachname").HasColumnType ("TEXT");
                    b.Property<string> ("PersonToken").HasColumnType ("TEXT");
                    b.Property<string> ("Personalnummer").HasColumnType ("TEXT");
                    b.Property<string> ("Titel").HasColumnType ("TEXT");
                    b.Property<string> ("Vorname").HasColumnType ("TEXT");
                    b.HasKey ("Id");
                    b.ToTable ("TAB_MITARBEITER");
                });
        }
    }
}
