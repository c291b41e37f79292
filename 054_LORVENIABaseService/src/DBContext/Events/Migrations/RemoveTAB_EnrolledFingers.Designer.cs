using System;
using LORVENIA.Base.Service.DBContext.Events;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    [DbContext(typeof(DevicecontrollerEventsDBContext))]
    [Migration("20250626135600_RemoveTAB_EnrolledFingers")]
    partial class RemoveTAB_EnrolledFingers
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records the EF Core tooling that produced this model; the next migration is diffed
            // against this snapshot, not against the live database.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.14");

            // Each entity here lists its properties alphabetically by CLR name, while
            // HasColumnName fixes the stored column, so renaming a property without keeping its
            // column name produces a column rename in the next migration.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.EventBuchungEntity", b =>
                {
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

                    // DateTimeOffset values are kept as TEXT in SQLite, so ordering or comparing
                    // them in SQL is textual; the separate UTC sort columns exist for ordering.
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

                    // The database default of false covers rows inserted without the flag;
                    // ValueGeneratedOnAdd means EF omits the column on insert when the CLR value
                    // equals its default, false, and lets the database fill it.
                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasColumnName("ISDELETED")
                        .HasDefaultValue(false);

                    // LastChange is a required DateTime, so an unset value is stored as
                    // DateTime.MinValue rather than NULL.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // LastModifier is the only required string on this entity; inserting with it
                    // null fails at SaveChanges.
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

                    // Nullable, so rows that were never deleted keep NULL here and sort apart from
                    // deleted ones.
                    b.Property<DateTime?>("SortDeletedTimeUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTDELETEDTIMEUTC");

                    // Rows inserted without a value get 0001-01-01 as their sort time, so in an
                    // ascending sort they come before every real event.
                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTEVENTTIMEUTC")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

                    b.Property<string>("Standort")
                        .HasColumnType("TEXT")
                        .HasColumnName("STANDORT");

                    // Id is a client-supplied Guid with no value generation configured here, so
                    // callers must set it before insert.
                    b.HasKey("Id");

                    // Passing a null schema keeps the table in SQLite's default schema.
                    b.ToTable("TAB_EVENTS_BUCHUNG", (string)null);
                });

            // This event table holds its own copy of the fingerprint data, which stays after the
            // enrolment table is dropped.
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

                    // Required, so an enrolment event cannot be saved without fingerprint data;
                    // the TEXT column holds it as a Base64 string.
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
                        .HasColumnName("ISDELETED")
                        .HasDefaultValue(false);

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

                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTEVENTTIMEUTC")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

                    // Version has no HasColumnName, so its column is named after the property,
                    // unlike the upper-case names used elsewhere.
                    b.Property<string>("Version")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_EVENTS_ENROLLFINGER", (string)null);
                });

            // Terminal events carry an event type and device address instead of the booking
            // fields, but share the same sync and soft-delete columns.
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

                    // EventType is a non-nullable int, so a missing value is stored as 0;
                    // PortEventType, by contrast, may be NULL.
                    b.Property<int>("EventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("EVENTTYPE");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("IDENTMEDIUMTOKEN");

                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasColumnName("ISDELETED")
                        .HasDefaultValue(false);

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

                    // Same default as the other event tables, so a missing sort time places the
                    // row at the earliest possible position in all three.
                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTEVENTTIMEUTC")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

                    b.HasKey("Id");

                    // Table names here must stay unchanged for existing databases; changing one
                    // makes the next migration rename or drop the table.
                    b.ToTable("TAB_EVENTS_TCEREIGNIS", (string)null);
                });
#pragma warning restore 612, 618
        }
    }
}
