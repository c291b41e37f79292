using System;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class BugfixEingangPortaktionDefinition : Migration
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.25");

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonEingangModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<Guid>("GALSALIXPersonId")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<Guid>("EingangId")
                        .HasColumnType("TEXT");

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

                    b.HasIndex("GALSALIXPersonId");

                    b.HasIndex("EingangId");

                    b.ToTable("TAB_GALSALIX_PERSON_EINGANG");
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonModel", b =>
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

                    b.Property<string>("Nachname")
                        .HasColumnType("TEXT");

                    b.Property<string>("TransponderAufdruck")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("TransponderCodierung")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Vorname")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("TransponderCodierung")
                        .IsUnique();

                    b.ToTable("TAB_GALSALIX_PERSON");
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("BL_Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("TAB_EINGANGDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "Standard",
                            Nr = 1
                        },
                        new
                        {
                            Id = new Guid("e0200000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_ElektrSchliesszyl, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "Elektronischer Schließzylinder",
                            Nr = 2
                        },
                        new
                        {
                            Id = new Guid("e0300000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_EMApassiv, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "EMA passiv",
                            Nr = 3
                        },
                        new
                        {
                            Id = new Guid("e0400000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_EMAaktiv, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "EMA aktiv",
                            Nr = 4
                        },
                        new
                        {
                            Id = new Guid("e0500000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_Fahrstuhl, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "Fahrstuhl",
                            Nr = 5
                        },
                        new
                        {
                            Id = new Guid("e0600000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_Programmierstation, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "Programmierstation",
                            Nr = 6
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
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

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("RefIdEingangDefinition");

                    b.HasIndex("RefIdGeraeteDefinition");

                    b.ToTable("TAB_EINGANGGERAETEDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-eedd-da10-0000-000000000001"),
                            Comment = "Wandleser mit I/O-Box",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-eedd-da00-0000-000000000002"),
                            Comment = "Wandleser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-eedd-d020-0000-000000000003"),
                            Comment = "I/O-Box RS-485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-eedd-de10-0000-000000000004"),
                            Comment = "Schließzylinder, Türdrücker oder Beschlag",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-eedd-da10-0000-000000000004"),
                            Comment = "Wandleser mit I/O-Box",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-eedd-da00-0000-000000000004"),
                            Comment = "Wandleser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-eedd-d020-0000-000000000004"),
                            Comment = "I/O-Box RS-485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-eedd-da00-0000-000000000004"),
                            Comment = "Wandleser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-eedd-d020-0000-000000000004"),
                            Comment = "I/O-Box RS-485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-eedd-da00-0000-000000000004"),
                            Comment = "Wandleser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-eedd-d020-0000-000000000004"),
                            Comment = "I/O-Box RS-485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-eedd-da00-0000-000000000001"),
                            Comment = "Wandleser",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Bezeichnung")
                        .HasColumnType("TEXT");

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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdProfilTuercontroller")
                        .HasColumnType("TEXT");

                    b.Property<string>("RefTokenGlobalEingang")
                        .HasColumnType("TEXT");

                    b.Property<string>("Symbol")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("RefIdProfilTuercontroller");

                    b.HasIndex("Name", "RefIdProfilTuercontroller")
                        .IsUnique();

                    b.HasIndex("RefIdEingangDefinition", "RefIdProfilTuercontroller");

                    b.ToTable("TAB_EINGANG");
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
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

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdParameterDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasAlternateKey("RefIdEingangDefinition", "RefIdParameterDefinition");

                    b.HasIndex("RefIdParameterDefinition");

                    b.ToTable("TAB_EINGANGPARAMETERDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-0000-0000-bbbb-000000000001"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0001-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0000-0000-bbbb-000000000002"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0002-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0000-0000-bbbb-000000000003"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0003-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0000-0000-bbbb-000000000004"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0004-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-0000-0000-bbbb-000000000003"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0003-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0000-0000-bbbb-000000000003"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0003-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-0000-0000-bbbb-000000000003"),
                            LastChange = new DateTime(2021, 9, 3, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0004-0000-bbbb-000000000000")
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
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

                    b.Property<Guid>("RefIdEingang")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdParameterDefinition")
                        .HasColumnType("TEXT");

                    b.Property<int>("Value")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("RefIdParameterDefinition");

                    b.HasIndex("RefIdEingang", "RefIdParameterDefinition")
                        .IsUnique();

                    b.ToTable("TAB_EINGANGPARAMETER");
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<int>("AutomappingAnzahl")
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

                    b.Property<int>("MaxAnzahl")
                        .HasColumnType("INTEGER");

                    b.Property<int>("MinAnzahl")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasAlternateKey("RefIdEingangDefinition", "RefIdPortaktionDefinition");

                    b.HasIndex("RefIdPortaktionDefinition");

                    b.ToTable("TAB_EINGANGPORTAKTIONDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Ausweis lesen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0100000-0004-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000"),
                            Sortierung = 20
                        },
                        new
                        {
                            Id = new Guid("e0100000-0005-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Zutritt frei signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000"),
                            Sortierung = 30
                        },
                        new
                        {
                            Id = new Guid("e0100000-0008-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Standardeingang Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0100000-0001-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0100000-0108-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Sabotageport Wandleser überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000"),
                            Sortierung = 80
                        },
                        new
                        {
                            Id = new Guid("e0100000-0109-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "Standardeingang Sabotageport IOBox überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0109-0000-5000-000000000000"),
                            Sortierung = 82
                        },
                        new
                        {
                            Id = new Guid("e0100000-0017-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Standardeingang Alarm signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000"),
                            Sortierung = 100
                        },
                        new
                        {
                            Id = new Guid("e0100000-0016-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Alarm signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000"),
                            Sortierung = 100
                        },
                        new
                        {
                            Id = new Guid("e0100000-0102-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Türrückmelder überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000"),
                            Sortierung = 60
                        },
                        new
                        {
                            Id = new Guid("e0100000-0106-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Tasterport überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000"),
                            Sortierung = 90
                        },
                        new
                        {
                            Id = new Guid("e0100000-0006-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Zutritt Dauerfrei signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000"),
                            Sortierung = 300
                        },
                        new
                        {
                            Id = new Guid("e0100000-0003-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Türrelais dauerfrei schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0100000-0205-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "Standardeingang Transponder-Schreiben erfolgreich signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000"),
                            Sortierung = 110
                        },
                        new
                        {
                            Id = new Guid("e0100000-0206-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "Standardeingang Transponder-Schreiben erfolgreich signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0206-0000-5000-000000000000"),
                            Sortierung = 120
                        },
                        new
                        {
                            Id = new Guid("e0100000-0208-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Standardeingang Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000"),
                            Sortierung = 120
                        },
                        new
                        {
                            Id = new Guid("e0100000-0209-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Standardeingang Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000"),
                            Sortierung = 130
                        },
                        new
                        {
                            Id = new Guid("e0200000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Eingang mit elektr. Schließzylinder Ausweis lesen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0200000-0008-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Eingang mit elektr. Schließzylinder Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0200000-0001-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Eingang mit elektr. Schließzylinder Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0200000-0041-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Eingang mit elektr. Schließzylinder Funkverbindung schließen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0041-0000-5000-000000000000"),
                            Sortierung = 999
                        },
                        new
                        {
                            Id = new Guid("e0300000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Ausweis lesen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0300000-0004-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000"),
                            Sortierung = 20
                        },
                        new
                        {
                            Id = new Guid("e0300000-0005-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Zutritt frei signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000"),
                            Sortierung = 30
                        },
                        new
                        {
                            Id = new Guid("e0300000-0008-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "EMApassiv Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0300000-0001-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0300000-0108-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Sabotageport Wandleser überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000"),
                            Sortierung = 80
                        },
                        new
                        {
                            Id = new Guid("e0300000-0109-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "Standardeingang Sabotageport IOBox überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0109-0000-5000-000000000000"),
                            Sortierung = 82
                        },
                        new
                        {
                            Id = new Guid("e0300000-0017-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "EMApassiv Alarm signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000"),
                            Sortierung = 100
                        },
                        new
                        {
                            Id = new Guid("e0300000-0016-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Alarm signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000"),
                            Sortierung = 100
                        },
                        new
                        {
                            Id = new Guid("e0300000-0106-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "EMApassiv Tasterport überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000"),
                            Sortierung = 90
                        },
                        new
                        {
                            Id = new Guid("e0300000-0006-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Zutritt Dauerfrei signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000"),
                            Sortierung = 300
                        },
                        new
                        {
                            Id = new Guid("e0300000-0003-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Türrelais dauerfrei schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0300000-0302-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv EMA Status ueberwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000"),
                            Sortierung = 60
                        },
                        new
                        {
                            Id = new Guid("e0300000-0018-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv EMA scharf signalisieren ein (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0300000-0205-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "EMApassiv Transponder-Schreiben erfolgreich signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000"),
                            Sortierung = 110
                        },
                        new
                        {
                            Id = new Guid("e0300000-0206-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "EMApassiv Transponder-Schreiben erfolgreich signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0206-0000-5000-000000000000"),
                            Sortierung = 120
                        },
                        new
                        {
                            Id = new Guid("e0300000-0208-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "EMApassiv Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000"),
                            Sortierung = 120
                        },
                        new
                        {
                            Id = new Guid("e0300000-0209-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "EMApassiv Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000"),
                            Sortierung = 130
                        },
                        new
                        {
                            Id = new Guid("e0400000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMAaktiv Ausweis lesen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0400000-0008-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "EMAaktiv Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED'",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0400000-0302-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMAaktiv EMA Status ueberwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000"),
                            Sortierung = 60
                        },
                        new
                        {
                            Id = new Guid("e0400000-0018-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMAaktiv EMA scharf signalisieren ein (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000"),
                            Sortierung = 70
                        },
                        new
                        {
                            Id = new Guid("e0400000-0009-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMAaktiv EMA scharf schalten (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0009-0000-5000-000000000000"),
                            Sortierung = 71
                        },
                        new
                        {
                            Id = new Guid("e0400000-0306-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMAaktiv EMA Meldelinie überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0306-0000-5000-000000000000"),
                            Sortierung = 72
                        },
                        new
                        {
                            Id = new Guid("e0500000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Fahrstuhl Ausweis lesen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0500000-0004-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Fahrstuhl Zutritt frei signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000"),
                            Sortierung = 20
                        },
                        new
                        {
                            Id = new Guid("e0500000-0031-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Fahrstuhl Fahrstuhlrelais ein (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000"),
                            Sortierung = 30
                        },
                        new
                        {
                            Id = new Guid("e0500000-0006-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Fahrstuhl Zutritt Dauerfrei signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0500000-0033-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Fahrstuhl Fahrstuhlrelais dauerfrei schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0600000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Programmierstation Ausweis lesen",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0600000-0205-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq)",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000"),
                            Sortierung = 20
                        },
                        new
                        {
                            Id = new Guid("e0600000-0206-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0206-0000-5000-000000000000"),
                            Sortierung = 30
                        },
                        new
                        {
                            Id = new Guid("e0600000-0208-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Programmierstation Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0600000-0209-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000"),
                            Sortierung = 60
                        },
                        new
                        {
                            Id = new Guid("e0600000-0108-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Programmierstation Sabotageport Wandleser überwachen",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000"),
                            Sortierung = 80
                        },
                        new
                        {
                            Id = new Guid("e0600000-0017-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Programmierstation Alarm signalisieren (Seq)",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000"),
                            Sortierung = 100
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<int>("Dauer")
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

                    b.Property<Guid>("RefIdEingang")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdEingangPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdGeraet")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdModulPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("RefIdEingang");

                    b.HasIndex("RefIdGeraet");

                    b.HasIndex("RefIdModulPortaktionDefinition");

                    b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdEingang");

                    b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdGeraet");

                    b.ToTable("TAB_EINGANGPORTAKTION");
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Adresse")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Beschriftung")
                        .HasColumnType("TEXT");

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

                    b.Property<string>("Montageort")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdProfilTuercontroller")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("RefIdGeraeteDefinition");

                    b.HasIndex("RefIdProfilTuercontroller");

                    b.HasIndex("Adresse", "RefIdProfilTuercontroller")
                        .IsUnique();

                    b.HasIndex("Name", "RefIdProfilTuercontroller")
                        .IsUnique();

                    b.ToTable("TAB_GERAET");
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<int>("GeraeteTyp")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("IstAdresseFest")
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

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdHardwareDefinition")
                        .HasColumnType("TEXT");

                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<string>("StandardAdresse")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("Name")
                        .IsUnique();

                    b.HasIndex("RefIdHardwareDefinition");

                    b.ToTable("TAB_GERAETEDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("da100fff-ffff-0000-1000-000000000000"),
                            GeraeteTyp = 2,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "GeraeteDefinitionSeedData",
                            Name = "Wandleser mit I/O-Box",
                            Nr = 1,
                            RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"),
                            Sortierung = 4
                        },
                        new
                        {
                            Id = new Guid("da000fff-ffff-0000-1000-000000000000"),
                            GeraeteTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "GeraeteDefinitionSeedData",
                            Name = "Wandleser",
                            Nr = 2,
                            RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"),
                            Sortierung = 1
                        },
                        new
                        {
                            Id = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                            GeraeteTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "GeraeteDefinitionSeedData",
                            Name = "I/O-Box RS-485",
                            Nr = 3,
                            RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"),
                            Sortierung = 2
                        },
                        new
                        {
                            Id = new Guid("de100fff-ffff-0000-1000-000000000000"),
                            GeraeteTyp = 2,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "GeraeteDefinitionSeedData",
                            Name = "Schließzylinder, Türdrücker oder Beschlag",
                            Nr = 4,
                            RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"),
                            Sortierung = 3
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("HAL_Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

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

                    b.HasKey("Id");

                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("TAB_HARDWAREDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("a4850000-0000-0000-0000-000000000000"),
                            Comment = "RS485 an Bus direkt am TC",
                            HAL_Type = "LORVENIA.Tuercontroller.HardwareAdapter.RS485.Adapter.HardwareAdapterRS485, LORVENIA.Tuercontroller.HardwareAdapter.RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "HardwareDefinitionSeedData",
                            Name = "RS485"
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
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

                    b.Property<string>("PortBeschreibung")
                        .HasColumnType("TEXT");

                    b.Property<int>("PortNr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("RefIdGeraeteDefinition");

                    b.ToTable("TAB_MODULPORTDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("da100000-ffff-0000-3000-000000000000"),
                            Comment = "EingabeIM an VoxioLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Ausweisleser",
                            PortNr = 0,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100001-ffff-0000-3000-000000000000"),
                            Comment = "LED grün an VoxioLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "LED gruen",
                            PortNr = 1,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-ffff-0000-3000-000000000000"),
                            Comment = "LED rot an VoxioLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "LED rot",
                            PortNr = 2,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-ffff-0000-3000-000000000000"),
                            Comment = "Hupe an VoxioLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Hupe",
                            PortNr = 4,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100025-ffff-0000-3000-000000000000"),
                            Comment = "Sabotagekontakt an VoxioLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Sabotagekontakt",
                            PortNr = 25,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100011-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 1 an I/O-Box I2C",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 1 ST1 (1-3) I2C-Box",
                            PortNr = 11,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 2 an I/O-Box I2C",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 2 ST2 (1-3) I2C-Box",
                            PortNr = 12,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100021-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 1 an I/O-Box I2C",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 1 ST2 (6,7) I2C-Box",
                            PortNr = 21,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100022-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 2 an I/O-Box I2C",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 2 ST1 (6,7) I2C-Box",
                            PortNr = 22,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000000-ffff-0000-3000-000000000000"),
                            Comment = "EingabeIM an WandLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Ausweisleser",
                            PortNr = 0,
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000001-ffff-0000-3000-000000000000"),
                            Comment = "LED grün an WandLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "LED gruen",
                            PortNr = 1,
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-ffff-0000-3000-000000000000"),
                            Comment = "LED rot an WandLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "LED rot",
                            PortNr = 2,
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-ffff-0000-3000-000000000000"),
                            Comment = "Hupe an WandLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Hupe",
                            PortNr = 4,
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000025-ffff-0000-3000-000000000000"),
                            Comment = "Sabotagekontakt an WandLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Sabotagekontakt",
                            PortNr = 25,
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200011-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 1 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 1 (REL1 ST5)",
                            PortNr = 11,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 2 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 2 (REL2 ST6)",
                            PortNr = 12,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 3 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 3 (REL3 ST7)",
                            PortNr = 13,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 4 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 4 (REL4 ST8)",
                            PortNr = 14,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200021-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 1 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 1 (E1 ST12)",
                            PortNr = 21,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200022-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 2 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 2 (E2 ST11)",
                            PortNr = 22,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200023-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 3 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 3 (E3 ST10)",
                            PortNr = 23,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200024-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 4 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 4 (E4 ST9)",
                            PortNr = 24,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200025-ffff-0000-3000-000000000000"),
                            Comment = "Sabotagekontakt an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Sabotagekontakt",
                            PortNr = 25,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100000-ffff-0000-3000-000000000000"),
                            Comment = "EingabeIM an elektr. Schließzylinder",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Ausweisleser",
                            PortNr = 0,
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100011-ffff-0000-3000-000000000000"),
                            Comment = "LED grün an elektr. Schließzylinder",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Kupplung",
                            PortNr = 11,
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100002-ffff-0000-3000-000000000000"),
                            Comment = "LED rot an elektr. Schließzylinder",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "LED rot",
                            PortNr = 2,
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100004-ffff-0000-3000-000000000000"),
                            Comment = "Hupe an elektr. Schließzylinder",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Hupe",
                            PortNr = 4,
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100099-ffff-0000-3000-000000000000"),
                            Comment = "Funkverbindung an elektr. Schließzylinder",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Funkverbindung",
                            PortNr = 99,
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<int>("DauerMax")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DauerMin")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DauerStandard")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DauerTyp")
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

                    b.Property<int>("ModulAktionTyp")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdModulPortDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasAlternateKey("RefIdModulPortDefinition", "RefIdPortaktionDefinition");

                    b.HasIndex("RefIdPortaktionDefinition");

                    b.ToTable("TAB_MODULPORTAKTIONDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("da100011-0001-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 11 Türrelais schalten (Zeit)",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100011-0003-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 11 Türrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100021-0102-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 21 Türrückmelder überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100021-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100021-0302-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 21 EMA Status ueberwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100021-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-0010-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 12 TuerOffenAlarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0010-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-0013-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 12 SabotageAlarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0013-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-0016-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 12 Alarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-0019-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 12 Port schalten (Zeit)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0019-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-0020-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 12 Port schalten (Seq)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0020-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100022-0106-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 22 Taster überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100022-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100001-0004-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 1 Zuttritt frei (LED grün)",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0008-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 Zuttritt verweigert (LED rot)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0018-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) EMA scharf signalisieren ein (Zeitdauer)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0005-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 Zuttritt frei (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0008-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 Zuttritt verweigert (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100001-0006-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 1 Zuttritt Dauerfrei (LED grün)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100000-0101-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 0 Ausweis lesen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100000-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100025-0108-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 25 Sabotagekontakt Leser überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100025-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0014-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) SabotageAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0014-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) SabotageAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0011-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) TuerOffenAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0011-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) TuerOffenAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0017-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) Alarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0017-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) Alarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100001-0206-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün)",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0206-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0205-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0208-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0208-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0209-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot)",
                            DauerMax = 60,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0209-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Hupe)",
                            DauerMax = 60,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200011-0001-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 11 Türrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200011-0003-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 11 Türrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200021-0102-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 21 Türrückmelder überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200021-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0010-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 TuerOffenAlarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0010-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0013-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 SabotageAlarm  (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0013-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0016-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 Alarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0019-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 Port schalten (Zeit)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0019-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0020-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 Port schalten (Seq)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0020-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200022-0106-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 22 Taster überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200022-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-0001-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 13 Türrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-0003-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 13 Türrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200023-0102-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 23 Türrückmelder überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200023-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0010-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 TuerOffenAlarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0010-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0013-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 SabotageAlarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0013-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0016-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 Alarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0019-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 Port schalten (Zeit)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0019-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0020-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 Port schalten (Seq)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0020-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200024-0106-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 24 Taster überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200024-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200025-0109-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 25 Sabotagekontakt überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200025-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0109-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200021-0302-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 21 EMA Status ueberwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200021-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200023-0302-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 23 EMA Status ueberwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200023-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200024-0306-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 24 EMA Meldelinie ueberwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200024-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0306-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-0009-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 13 EMA scharf schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0009-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200011-0031-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 11 Fahrstuhlrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0031-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 Fahrstuhlrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-0031-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 13 Fahrstuhlrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0031-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 Fahrstuhlrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200011-0033-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 11 Fahrstuhlrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0033-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 Fahrstuhlrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-0033-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 13 Fahrstuhlrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0033-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 Fahrstuhlrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000001-0004-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 1 Zuttritt frei (LED grün)",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0008-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 Zuttritt verweigert (LED rot)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0005-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 Zuttritt frei (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0008-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 Zuttritt verweigert (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000000-0101-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 0 Ausweis lesen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000000-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000025-0108-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 25 Sabotagekontakt Leser überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000025-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000001-0006-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 1 Zuttritt Dauerfrei (LED grün)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0014-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) SabotageAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0014-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) SabotageAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0011-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) TuerOffenAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0011-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) TuerOffenAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0017-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) Alarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0017-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) Alarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0018-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) EMA scharf signalisieren ein(Zeitdauer)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000001-0206-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün)",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0206-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0205-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0208-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0208-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0209-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot)",
                            DauerMax = 60,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0209-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Hupe)",
                            DauerMax = 60,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100011-0001-0000-9000-000000000000"),
                            Comment = "Schließzylinder Port 11 Türrelais kuppeln",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("de100011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100002-0008-0000-9000-000000000000"),
                            Comment = "Schließzylinder Port 2 Zuttritt verweigert (LED rot)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("de100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100004-0008-0000-9000-000000000000"),
                            Comment = "Schließzylinder Port 4 Zuttritt verweigert (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("de100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100000-0101-0000-9000-000000000000"),
                            Comment = "Schließzylinder Port 0 Ausweis lesen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("de100000-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100099-0041-0000-9000-000000000000"),
                            Comment = "Schließzylinder Funkverbindung schließen",
                            DauerMax = 50,
                            DauerMin = 0,
                            DauerStandard = 8,
                            DauerTyp = 4,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("de100099-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0041-0000-5000-000000000000")
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("IsActivable")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActiveStandard")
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

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ValueMax")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ValueMin")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ValueStandard")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ValueTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("Name")
                        .IsUnique();

                    b.HasIndex("Nr")
                        .IsUnique();

                    b.ToTable("TAB_PARAMETERDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0001-0000-bbbb-000000000000"),
                            IsActivable = true,
                            IsActiveStandard = true,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ParameterDefinitionSeedData",
                            Name = "Verzögere Alarm bei unberechtigter Türöffnung",
                            Nr = 1,
                            ValueMax = 600,
                            ValueMin = 0,
                            ValueStandard = 0,
                            ValueTyp = 1
                        },
                        new
                        {
                            Id = new Guid("00000000-0002-0000-bbbb-000000000000"),
                            IsActivable = true,
                            IsActiveStandard = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ParameterDefinitionSeedData",
                            Name = "Türöffnungsdauer überwachen bei berechtigter Türöffnung",
                            Nr = 2,
                            ValueMax = 600,
                            ValueMin = 1,
                            ValueStandard = 30,
                            ValueTyp = 1
                        },
                        new
                        {
                            Id = new Guid("00000000-0003-0000-bbbb-000000000000"),
                            IsActivable = true,
                            IsActiveStandard = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ParameterDefinitionSeedData",
                            Name = "Zutrittswiederholverzögerung",
                            Nr = 3,
                            ValueMax = 3600,
                            ValueMin = 1,
                            ValueStandard = 60,
                            ValueTyp = 1
                        },
                        new
                        {
                            Id = new Guid("00000000-0004-0000-bbbb-000000000000"),
                            IsActivable = true,
                            IsActiveStandard = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ParameterDefinitionSeedData",
                            Name = "Programmierstation",
                            Nr = 4,
                            ValueMax = 0,
                            ValueMin = 0,
                            ValueStandard = 0,
                            ValueTyp = 0
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", b =>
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("Nr")
                        .IsUnique();

                    b.ToTable("TAB_PORTAKTIONDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("ffffffff-0000-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Port aus",
                            Nr = 0
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0001-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Tuerrelais Zeitdauer ein",
                            Nr = 1
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0002-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Tuerrelais Sequenz ein",
                            Nr = 2
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0003-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Tuerrelais Dauerfrei ein",
                            Nr = 3
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0004-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Zutritt frei signalisieren ein (Zeitdauer)",
                            Nr = 4
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0005-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Zutritt frei signalisieren ein (Sequenz)",
                            Nr = 5
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0006-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Zutritt Dauerfrei signalisieren ein",
                            Nr = 6
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0007-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Zutritt verweigert signalisieren ein (Zeitdauer)",
                            Nr = 7
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0008-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Zutritt verweigert signalisieren ein (Sequenz)",
                            Nr = 8
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0009-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "EMA scharf schalten",
                            Nr = 9
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0010-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Tuer geoeffnet Alarm signalisieren ein (Zeitdauer)",
                            Nr = 10
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0011-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Tuer geoeffnet Alarm signalisieren ein (Sequenz)",
                            Nr = 11
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0013-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Sabotagealarm signalisieren ein (Zeitdauer)",
                            Nr = 13
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0014-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Sabotagealarm signalisieren ein (Sequenz)",
                            Nr = 14
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0016-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Alarm signalisieren ein (Zeitdauer)",
                            Nr = 16
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0017-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Alarm signalisieren ein (Sequenz)",
                            Nr = 17
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0018-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "EMA scharf signalisieren ein (Zeitdauer)",
                            Nr = 18
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0019-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Port einschalten (Zeitdauer)",
                            Nr = 19
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0020-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Port einschalten (Sequenz)",
                            Nr = 20
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0031-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Fahrstuhlrelais ein (Zeitdauer)",
                            Nr = 31
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0033-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Fahrstuhlrelais Dauerfrei ein",
                            Nr = 33
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0041-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Verbindung schliessen",
                            Nr = 41
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Ausweis lesen",
                            Nr = 101
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0102-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Türrückmelder überwachen",
                            Nr = 102
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0106-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Türtaster",
                            Nr = 106
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0108-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Sabotage überwachen",
                            Nr = 108
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0109-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Sabotage2 überwachen",
                            Nr = 109
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0110-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Port auf geschlossen ueberwachen",
                            Nr = 110
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0302-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "EMA Status ueberwachen",
                            Nr = 302
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0306-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "EMA Meldelinie ueberwachen",
                            Nr = 306
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0206-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Karte schreiben erfolgreich signalisieren (Zeitdauer)",
                            Nr = 206
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0205-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Karte schreiben erfolgreich signalisieren (Seq)",
                            Nr = 205
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0208-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Karte schreiben fehlgeschlagen signalisieren (Sequenz)",
                            Nr = 208
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0209-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Karte schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                            Nr = 209
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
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

                    b.Property<Guid>("RefIdEingangPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionsetDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasAlternateKey("RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition");

                    b.HasIndex("RefIdPortaktionsetDefinition");

                    b.ToTable("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-0001-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0001-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0004-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0004-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0005-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Zutritt frei signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0005-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0008-0002-8000-000000000000"),
                            Comment = "Zutritt verweigert signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0008-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0002-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0016-0003-8000-000000000000"),
                            Comment = "Alarm (Zeit) signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0016-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0003-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0017-0003-8000-000000000000"),
                            Comment = "Alarm (Seq) signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0017-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0003-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0006-0006-8000-000000000000"),
                            Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0006-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0003-0006-8000-000000000000"),
                            Comment = "Dauerfrei Relais ein (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0003-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0205-0008-8000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0205-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0008-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0206-0008-8000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0206-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0008-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0208-0009-8000-000000000000"),
                            Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0208-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0009-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0209-0010-8000-000000000000"),
                            Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0209-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0010-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-0001-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0200000-0001-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0200000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-0008-0002-8000-000000000000"),
                            Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0200000-0008-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0200000-ffff-0002-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-0041-0002-8000-000000000000"),
                            Comment = "Funkverbindung schließen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0200000-0041-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0200000-ffff-0002-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0001-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0001-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0004-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0004-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0005-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Zutritt frei signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0005-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0008-0002-8000-000000000000"),
                            Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0008-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0002-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0016-0003-8000-000000000000"),
                            Comment = "Alarm (Zeit) signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0016-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0003-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0017-0003-8000-000000000000"),
                            Comment = "Alarm (Seq) signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0017-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0003-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0016-0004-8000-000000000000"),
                            Comment = "Alarm signalisieren ein nur Relaise (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0016-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0004-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0006-0006-8000-000000000000"),
                            Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0006-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0003-0006-8000-000000000000"),
                            Comment = "Dauerfrei Relais ein (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0003-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0018-0007-8000-000000000000"),
                            Comment = "EMA scharf signalisieren ein (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0018-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0007-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0205-0008-8000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0205-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0008-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0206-0008-8000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0206-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0008-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0209-0010-8000-000000000000"),
                            Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0209-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0010-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0208-0009-8000-000000000000"),
                            Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0208-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0009-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-0008-0002-8000-000000000000"),
                            Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0400000-0008-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0400000-ffff-0002-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-0009-0005-8000-000000000000"),
                            Comment = "EMA scharf schalten (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0400000-0009-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0400000-ffff-0005-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-0018-0007-8000-000000000000"),
                            Comment = "EMA scharf signalisieren ein (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0400000-0018-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0400000-ffff-0007-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-0031-0001-8000-000000000000"),
                            Comment = "Fahrstuhlrelais ein (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0500000-0031-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-0004-0001-8000-000000000000"),
                            Comment = "Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0500000-0004-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-0006-0006-8000-000000000000"),
                            Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0500000-0006-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-0033-0006-8000-000000000000"),
                            Comment = "Fahrstuhlrelais dauerfrei ein",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0500000-0033-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-0205-0008-8000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Seq)",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0600000-0205-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0600000-ffff-0008-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-0206-0008-8000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0600000-0206-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0600000-ffff-0008-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-0208-0009-8000-000000000000"),
                            Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0600000-0208-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0600000-ffff-0009-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-0209-0010-8000-000000000000"),
                            Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0600000-0209-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0600000-ffff-0010-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-0017-0003-8000-000000000000"),
                            Comment = "Alarm (Seq) signalisieren",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0600000-0017-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0600000-ffff-0003-7000-000000000000")
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasAlternateKey("Nr", "RefIdEingangDefinition");

                    b.HasIndex("RefIdEingangDefinition");

                    b.ToTable("TAB_PORTAKTIONSETDEFINITION");

                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-ffff-0001-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt frei ein",
                            Nr = 1,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0002-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt verweigern ein",
                            Nr = 2,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0003-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Alarm signalisieren ein",
                            Nr = 3,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0006-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Dauerfreigabe ein",
                            Nr = 6,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0008-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben erfolgreich",
                            Nr = 8,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0009-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben fehlgeschlagen",
                            Nr = 9,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0010-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben nach Wiederholung fehlgeschlagen",
                            Nr = 10,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-ffff-0001-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt frei ein",
                            Nr = 1,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-ffff-0002-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt verweigern ein",
                            Nr = 2,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0001-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt frei ein",
                            Nr = 1,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0002-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt verweigern ein",
                            Nr = 2,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0003-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Alarm signalisieren ein",
                            Nr = 3,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0006-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Dauerfreigabe ein",
                            Nr = 6,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0007-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "EMA scharf signalisieren ein",
                            Nr = 7,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0004-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Alarm signalisieren nur Relaise",
                            Nr = 4,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0008-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben erfolgreich",
                            Nr = 8,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0009-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben fehlgeschlagen",
                            Nr = 9,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0010-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben nach Wiederholung fehlgeschlagen",
                            Nr = 10,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-ffff-0002-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt verweigern ein",
                            Nr = 2,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-ffff-0005-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Ema scharf schalten",
                            Nr = 5,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-ffff-0007-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "EMA scharf signalisieren ein",
                            Nr = 7,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-ffff-0001-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt frei ein",
                            Nr = 1,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-ffff-0006-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Dauerfreigabe ein",
                            Nr = 6,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-ffff-0008-7000-000000000000"),
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben erfolgreich",
                            Nr = 8,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-ffff-0009-7000-000000000000"),
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben fehlgeschlagen",
                            Nr = 9,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-ffff-0010-7000-000000000000"),
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben nach Wiederholung fehlgeschlagen",
                            Nr = 10,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-ffff-0003-7000-000000000000"),
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Alarm signalisieren ein",
                            Nr = 3,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000")
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("IsStandard")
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

                    b.HasKey("Id");

                    b.HasIndex("Bezeichnung")
                        .IsUnique();

                    b.ToTable("TAB_PROFIL_TUERCONTROLLER");

                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-c000-000000000001"),
                            Bezeichnung = "Standard",
                            IsStandard = true,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ProfilTuercontrollerSeedData"
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonEingangModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonModel", "GalsalixPerson")
                        .WithMany("Eingaenge")
                        .HasForeignKey("GALSALIXPersonId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "Eingang")
                        .WithMany()
                        .HasForeignKey("EingangId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
                        .WithMany()
                        .HasForeignKey("RefIdProfilTuercontroller")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdParameterDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingang")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdParameterDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingang")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", "DBGeraetModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraet")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", "DBModulPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdModulPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
                        .WithMany()
                        .HasForeignKey("RefIdProfilTuercontroller")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", "DBHardwareDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdHardwareDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", "DBModulPortDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdModulPortDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", "DBPortaktionsetDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionsetDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
