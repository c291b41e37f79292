/*
 * Adds three columns to TAB_FIRMWAREUPDATE_STATE: a nullable text expected version and two
 * non-nullable boolean flags stored as INTEGER. Down drops the same three columns, so rolling back
 * loses whatever they held. A private helper configures, on an entity builder, how a mobile
 * country and network code entity maps onto TAB_MOBILFUNK_MCCMNC, with a Guid key, required text
 * fields and audit columns.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20260824103750_AddFirmwareUpdateStateProgress")]
    public partial class AddFirmwareUpdateStateProgress : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows that already exist simply get null and no default value is needed.
            migrationBuilder.AddColumn<string>(
                name: "EXPECTEDVERSION",
                table: "TAB_FIRMWAREUPDATE_STATE",
                type: "TEXT",
                nullable: true);

            // Non-nullable columns need a default so existing rows can be filled; here they get
            // false.
            migrationBuilder.AddColumn<bool>(
                name: "FINALMESSAGEPENDING",
                table: "TAB_FIRMWAREUPDATE_STATE",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "FINALMESSAGESENT",
                table: "TAB_FIRMWAREUPDATE_STATE",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards their stored values, so Up followed by Down does not
            // keep the data.
            migrationBuilder.DropColumn(
                name: "EXPECTEDVERSION",
                table: "TAB_FIRMWAREUPDATE_STATE");

            migrationBuilder.DropColumn(
                name: "FINALMESSAGEPENDING",
                table: "TAB_FIRMWAREUPDATE_STATE");

            migrationBuilder.DropColumn(
                name: "FINALMESSAGESENT",
                table: "TAB_FIRMWAREUPDATE_STATE");
        }

        /// <summary>
        /// TAB_MOBILFUNK_MCCMNC as the model maps it (Add_TAB_MobilfunkMCCMNC), used by BuildTargetModel.
        /// </summary>
        private static void BuildMobilfunkMccMncModel(EntityTypeBuilder b)
        {
            // EF generates the Guid on insert when none is set, and stores it as TEXT.
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("TEXT").HasColumnName("ID");
            b.Property<string>("Comment").HasColumnType("TEXT").HasColumnName("S_COMMENT");
            // Properties without HasColumnName map to columns named after the property itself.
            b.Property<string>("Country").IsRequired().HasColumnType("TEXT");
            b.Property<string>("CountryCode").IsRequired().HasColumnType("TEXT");
            b.Property<string>("Iso").IsRequired().HasColumnType("TEXT");
            // DateTime is kept in a TEXT column, like the other audit fields that use the S_
            // prefix.
            b.Property<DateTime>("LastChange").HasColumnType("TEXT").HasColumnName("S_LASTCHANGE");
            b.Property<string>("LastModifier").IsRequired().HasColumnType("TEXT").HasColumnName("S_LASTMODIFIER");
            b.Property<string>("MandantToken").HasColumnType("TEXT").HasColumnName("S_MANDANTTOKEN");
            b.Property<string>("MobileCountryCode").IsRequired().HasColumnType("TEXT");
            b.Property<string>("MobileNetworkCode").IsRequired().HasColumnType("TEXT");
            b.Property<string>("Network").IsRequired().HasColumnType("TEXT");
            b.HasKey("Id");
            b.ToTable("TAB_MOBILFUNK_MCCMNC");
        }
    }
}
