using System;
using LORVENIA.Base.Service.DBContext.Events;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    [DbContext(typeof(DevicecontrollerEventsDBContext))]
    [Migration("20250602064609_RemoveFingerprintColums")]
    partial class RemoveFingerprintColums
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "8.0.14");

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.DBEnrolledFingersModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DataHubToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("DataHubUrl")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("DeletedTime")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceBaseType")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset>("EventTime")
                        .HasColumnType("TEXT");

                    b.Property<string>("FingerprintDataBase64")
                        .IsRequired()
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
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("SortEventTime")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

                    b.Property<int>("Version")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_ENROLLEDFINGERS");
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.DBEventModel", b =>
                {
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

                    b.Property<DateTime?>("DeletedTime")
                        .HasColumnType("TEXT");

                    b.Property<string>("Details")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceBaseType")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("EingangToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("EventDeviceAddress")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset>("EventTime")
                        .HasColumnType("TEXT");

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

                    b.ToTable("TAB_EVENTS");
                });
#pragma warning restore 612, 618
        }
    }
}
