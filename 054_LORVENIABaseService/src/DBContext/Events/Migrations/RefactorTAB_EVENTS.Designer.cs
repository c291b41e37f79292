#nullable disable

using System;
using LORVENIA.Base.Service.DBContext.Events;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    partial class RefactorTAB_EVENTS
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The annotation records the Entity Framework Core version this model was generated
            // with; it is metadata, not a runtime requirement.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.14");

            // The old single-table entity stays in the target model mapped to TAB_EVENTS, because
            // this step creates the new tables without dropping TAB_EVENTS.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.DBEventModel", b =>
                {
                    // Unlike the three new entities, this Id is marked ValueGeneratedOnAdd, so
                    // Entity Framework Core creates a Guid client-side when none is set.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .HasColumnType("TEXT");

                    b.Property<string>("CardSerialNumber")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DataHubToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("DataHubUrl")
                        .HasColumnType("TEXT");

                    // DeletedTime is a DateTime here, while the new tables use DateTimeOffset, so
                    // moving values between the two models changes how the offset is handled.
                    b.Property<DateTime?>("DeletedTime")
                        .HasColumnType("TEXT");

                    b.Property<string>("Details")
                        .HasColumnType("TEXT");

                    // DeviceBaseType is required and is not present in any of the new tables, so
                    // code filling TAB_EVENTS must still supply it.
                    b.Property<string>("DeviceBaseType")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("EingangToken")
                        .HasColumnType("TEXT");

                    b.Property<int?>("EreignisType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("EventDeviceAddress")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset>("EventTime")
                        .HasColumnType("TEXT");

                    // EventToken is a non-nullable long with no default in this model, so rows
                    // written through this entity store 0 when it is left unset.
                    b.Property<long>("EventToken")
                        .HasColumnType("INTEGER");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsDeleted")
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

                    b.Property<string>("PersonToken")
                        .HasColumnType("TEXT");

                    // When a new row leaves SortEventTime at its CLR default, Entity Framework
                    // Core omits it and the database default DateTime.MinValue is stored, so such
                    // rows sort before all real event times.
                    b.Property<DateTime>("SortEventTime")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

                    b.Property<int?>("TCEventType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ZTBuchungValues")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZTBuchungaktionName")
                        .HasColumnType("TEXT");

                    b.Property<int?>("ZTEventType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ZTEventValues")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZTEventValuesOrder")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // No explicit column names are set for most properties here, so their column
                    // names follow the property names, unlike the upper-case names used in the new
                    // tables.
                    b.ToTable("TAB_EVENTS");
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.EventBuchungEntity", b =>
                {
                    // The Ids of the three new entities have no value generation configured, so
                    // callers must assign the Guid before saving.
                    b.Property<Guid>("Id")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .HasColumnType("TEXT")
                        .HasColumnName("ANZEIGENAME");

                    b.Property<int>("BuchungType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("BUCHUNGTYPE");

                    b.Property<string>("BuchungaktionName")
                        .HasColumnType("TEXT")
                        .HasColumnName("BUCHUNGAKTIONNAME");

                    b.Property<string>("CardSerialNumber")
                        .HasColumnType("TEXT")
                        .HasColumnName("CARDSERIALNUMBER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DataHubToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBTOKEN");

                    b.Property<string>("DataHubUrl")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBURL");

                    b.Property<DateTimeOffset?>("DeletedTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("DELETEDTIME");

                    b.Property<string>("Eingabeschritte")
                        .HasColumnType("TEXT")
                        .HasColumnName("EINGABESCHRITTE");

                    b.Property<DateTimeOffset>("EventTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("EVENTTIME");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT")
                        .HasColumnName("ICONID");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("IDENTMEDIUMTOKEN");

                    // Because the default is false, Entity Framework Core treats an unset false as
                    // "use the database default"; with this default the stored value is the same,
                    // so not-deleted rows still read back as false.
                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false)
                        .HasColumnName("ISDELETED");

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

                    b.Property<string>("PersonToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("PERSONTOKEN");

                    b.Property<int?>("PortEventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("PORTEVENTTYPE");

                    // SortEventTime is a separate column from EventTime; a row inserted without it
                    // gets 0001-01-01 with unspecified kind rather than a copy of EventTime.
                    b.Property<DateTime>("SortEventTime")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIME");

                    b.Property<string>("Standort")
                        .HasColumnType("TEXT")
                        .HasColumnName("STANDORT");

                    b.HasKey("Id");

                    // Passing a null schema maps the entity to the table with no schema prefix,
                    // which is how SQLite names it.
                    b.ToTable("TAB_EVENTS_BUCHUNG", (string)null);
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.EventEnrollFingerEntity", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("CardSerialNumber")
                        .HasColumnType("TEXT")
                        .HasColumnName("CARDSERIALNUMBER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DataHubToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBTOKEN");

                    b.Property<string>("DataHubUrl")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBURL");

                    b.Property<DateTimeOffset?>("DeletedTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("DELETEDTIME");

                    b.Property<DateTimeOffset>("EventTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("EVENTTIME");

                    // This entity requires FingerprintDataBase64, which matches the NOT NULL
                    // column, so a save with a null value fails in Entity Framework Core before
                    // reaching SQLite.
                    b.Property<string>("FingerprintDataBase64")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("FINGERPRINTDATABASE64");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("IDENTMEDIUMTOKEN");

                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false)
                        .HasColumnName("ISDELETED");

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

                    b.Property<string>("PersonToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("PERSONTOKEN");

                    b.Property<int?>("PortEventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("PORTEVENTTYPE");

                    b.Property<DateTime>("SortEventTime")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIME");

                    // Version has no HasColumnName call, so its column keeps the mixed-case name
                    // Version, unlike the other upper-case columns in this table.
                    b.Property<string>("Version")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_EVENTS_ENROLLFINGER", (string)null);
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.EventTCEreignisEntity", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("CardSerialNumber")
                        .HasColumnType("TEXT")
                        .HasColumnName("CARDSERIALNUMBER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DataHubToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBTOKEN");

                    b.Property<string>("DataHubUrl")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBURL");

                    b.Property<DateTimeOffset?>("DeletedTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("DELETEDTIME");

                    b.Property<string>("Details")
                        .HasColumnType("TEXT")
                        .HasColumnName("DETAILS");

                    b.Property<string>("EingangToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("EINGANGTOKEN");

                    b.Property<string>("EventDeviceAddress")
                        .HasColumnType("TEXT")
                        .HasColumnName("EVENTDEVICEADDRESS");

                    b.Property<DateTimeOffset>("EventTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("EVENTTIME");

                    // EventType is a non-nullable int, so an unset value is saved as 0 rather than
                    // rejected.
                    b.Property<int>("EventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("EVENTTYPE");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("IDENTMEDIUMTOKEN");

                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false)
                        .HasColumnName("ISDELETED");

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

                    b.Property<string>("PersonToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("PERSONTOKEN");

                    b.Property<int?>("PortEventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("PORTEVENTTYPE");

                    b.Property<DateTime>("SortEventTime")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIME");

                    b.HasKey("Id");

                    // The entity names EventBuchungEntity, EventEnrollFingerEntity and
                    // EventTCEreignisEntity must match the entity types in
                    // DevicecontrollerEventsDBContext, or the next generated step will see a model
                    // difference.
                    b.ToTable("TAB_EVENTS_TCEREIGNIS", (string)null);
                });
#pragma warning restore 612, 618
        }
    }
}
