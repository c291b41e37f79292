/*
 * Records the Entity Framework Core model of DevicecontrollerEventsDBContext as the migration
 * tooling last saw it. When a new migration is added, the tooling compares the current model
 * against what BuildModel describes here to work out the schema changes, and then rewrites this
 * file. The abstract EventEntity has no table of its own. Each of the three concrete event types
 * gets a separate table that carries every column inherited from EventEntity and DefaultEntity
 * plus its own, and each table is keyed by the Guid Id. Editing this file by hand changes what the
 * next migration assumes already exists in the database.
 */
using System;
using LORVENIA.Base.Service.DBContext.Events;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    [DbContext(typeof(DevicecontrollerEventsDBContext))]
    partial class DevicecontrollerEventsDBContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// Entities are named by string and each property is given an explicit CLR type, so the
        /// snapshot still describes the saved schema after the entity classes themselves change.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Annotation recording which EF Core release wrote the snapshot; it has no effect on
            // tables or columns.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.23");

            // After Id, the properties are listed alphabetically, with inherited and own columns
            // mixed, so their position does not show which class declares them.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.EventBuchungEntity", b =>
                {
                    // Guid key stored as TEXT in column ID; the snapshot configures no value
                    // generation for it.
                    b.Property<Guid>("Id")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .HasColumnType("TEXT")
                        .HasColumnName("ANZEIGENAME");

                    // The enum is kept as its int value in an INTEGER column, so renumbering
                    // BuchungsTypeEnum members would change the meaning of rows already stored.
                    b.Property<int>("BuchungType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("BUCHUNGTYPE");

                    b.Property<string>("BuchungaktionName")
                        .HasColumnType("TEXT")
                        .HasColumnName("BUCHUNGAKTIONNAME");

                    b.Property<string>("CardSerialNumber")
                        .HasColumnType("TEXT")
                        .HasColumnName("CARDSERIALNUMBER");

                    // Columns from DefaultEntity carry the S_ prefix (S_COMMENT, S_LASTCHANGE,
                    // S_LASTMODIFIER, S_MANDANTTOKEN), except the key column ID; the event columns
                    // have no prefix.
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

                    // EventTime keeps its offset as a DateTimeOffset in a TEXT column, while
                    // SortEventTimeUtc is stored beside it as a plain DateTime.
                    b.Property<DateTimeOffset>("EventTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("EVENTTIME");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT")
                        .HasColumnName("ICONID");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("IDENTMEDIUMTOKEN");

                    // With ValueGeneratedOnAdd and a database default of false, EF Core omits the
                    // column on insert while IsDeleted is still false, and the database fills in
                    // false. A new row therefore reads false unless the entity was set to true
                    // before saving.
                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false)
                        .HasColumnName("ISDELETED");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // The column is NOT NULL, matching the non-nullable string in DefaultEntity,
                    // so saving a row whose LastModifier is null fails.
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

                    // Nullable EnumPortEreignisTyp stored as int?, so a missing port event type is
                    // NULL rather than 0.
                    b.Property<int?>("PortEventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("PORTEVENTTYPE");

                    b.Property<DateTime?>("SortDeletedTimeUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTDELETEDTIMEUTC");

                    // The default is the year-1 DateTime, which is also the CLR default. A row
                    // whose SortEventTimeUtc was never assigned gets that same value from the
                    // database, so such rows sort first in ascending order.
                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIMEUTC");

                    b.Property<string>("Standort")
                        .HasColumnType("TEXT")
                        .HasColumnName("STANDORT");

                    // Id is the sole key; the snapshot declares no other index on any of the three
                    // tables.
                    b.HasKey("Id");

                    // The null schema argument leaves the table in the default schema.
                    b.ToTable("TAB_EVENTS_BUCHUNG", (string)null);
                });

            // The same inherited columns as the table above, plus FingerprintDataBase64 and
            // Version. None of the three tables has a foreign key to another.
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

                    // The string property is non-nullable, so the column is NOT NULL, and the
                    // required modifier on the entity also forces callers to set it when
                    // constructing one.
                    b.Property<string>("FingerprintDataBase64")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("FINGERPRINTDATABASE64");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("IDENTMEDIUMTOKEN");

                    // The same false default as in the booking table: an unset flag at insert is
                    // filled in by the database as false.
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

                    b.Property<DateTime?>("SortDeletedTimeUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTDELETEDTIMEUTC");

                    // The same year-1 default as the other tables, so an unassigned sort time is
                    // stored as the earliest possible value.
                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIMEUTC");

                    // Version has no HasColumnName call, so its column takes the property name
                    // Version rather than an upper-case name like the others.
                    b.Property<string>("Version")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Rows of this kind are stored only in TAB_EVENTS_ENROLLFINGER.
                    b.ToTable("TAB_EVENTS_ENROLLFINGER", (string)null);
                });

            // The inherited columns plus EventType, EingangToken, EventDeviceAddress and Details.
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

                    // EventType is a plain non-nullable int with no enum attached in the model,
                    // while PortEventType in the same table is a nullable enum value.
                    b.Property<int>("EventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("EVENTTYPE");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("IDENTMEDIUMTOKEN");

                    // As in the other tables, IsDeleted defaults to false in the database when it
                    // is left unset on insert.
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

                    b.Property<DateTime?>("SortDeletedTimeUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTDELETEDTIMEUTC");

                    // Here too, a row inserted without a sort time cannot be told apart from one
                    // explicitly set to the year-1 value.
                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIMEUTC");

                    b.HasKey("Id");

                    // Because EventEntity has no table in this model, reading events of all three
                    // kinds means reading TAB_EVENTS_BUCHUNG, TAB_EVENTS_ENROLLFINGER and this
                    // table separately.
                    b.ToTable("TAB_EVENTS_TCEREIGNIS", (string)null);
                });
#pragma warning restore 612, 618
        }
    }
}
