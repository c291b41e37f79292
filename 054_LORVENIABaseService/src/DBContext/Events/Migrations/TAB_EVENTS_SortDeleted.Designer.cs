using System;
using LORVENIA.Base.Service.DBContext.Events;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    partial class TAB_EVENTS_SortDeleted
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records the EF Core version that produced this model. It is metadata, not a schema
            // setting.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.14");

            // This is the model as it stands after this migration and must match what Up produces.
            // Editing it does not change the database. Each of the three tables carries its own
            // copy of the shared columns.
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

                    // DeletedTime keeps its offset. SortDeletedTimeUtc is a separate plain
                    // DateTime, and nothing in the model fills one from the other.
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

                    // False is both the CLR default and the column default. Inserting false omits
                    // the column and the database supplies false, so only true is sent explicitly.
                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false)
                        .HasColumnName("ISDELETED");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // IsRequired makes S_LASTMODIFIER NOT NULL, so saving an entity whose
                    // LastModifier is null fails.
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

                    // Stored as TEXT, UTC DateTime values sort as text in time order.
                    // DateTimeOffset text carries its offset instead, so "10:00+02:00" sorts after
                    // "09:00+00:00" even though it is the earlier instant (08:00 UTC).
                    b.Property<DateTime?>("SortDeletedTimeUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTDELETEDTIMEUTC");

                    // On insert, EF omits a value equal to DateTime.MinValue, and the column
                    // default supplies the same 0001-01-01 00:00:00. An unset sort time therefore
                    // orders before every real time.
                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIMEUTC");

                    b.Property<string>("Standort")
                        .HasColumnType("TEXT")
                        .HasColumnName("STANDORT");

                    // No value generation is declared for the Guid key, so Id must be set before
                    // insert. Two rows left at Guid.Empty would clash on the primary key.
                    b.HasKey("Id");

                    // The schema is null because SQLite has no schemas; the table name alone
                    // identifies the table.
                    b.ToTable("TAB_EVENTS_BUCHUNG", (string)null);
                });

            // Enrollment events share the common columns with bookings and add fingerprint data
            // and Version. They have no booking-specific fields.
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

                    // Required, so every enrollment row must carry fingerprint data.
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

                    b.Property<DateTime?>("SortDeletedTimeUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTDELETEDTIMEUTC");

                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIMEUTC");

                    // Without HasColumnName, the column takes the property name "Version", unlike
                    // the upper-case names elsewhere. Renaming the property renames the column.
                    b.Property<string>("Version")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_EVENTS_ENROLLFINGER", (string)null);
                });

            // Of the three tables, only these rows carry EventType, Details, EventDeviceAddress
            // and EingangToken.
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

                    // EventType is a non-nullable int here. The dropped combined table, as Down
                    // recreates it, maps it as long, and both are stored as SQLite INTEGER.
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

                    b.Property<DateTime?>("SortDeletedTimeUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTDELETEDTIMEUTC");

                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIMEUTC");

                    b.HasKey("Id");

                    b.ToTable("TAB_EVENTS_TCEREIGNIS", (string)null);
                });
#pragma warning restore 612, 618
        }
    }
}
