/*
 * Entity Framework Core migration that adds a required text column IdmMATToken to
 * TAB_REGISTERDEVICE in Up and drops it in Down.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using LORVENIA.Base.Service.DBContext.Configuration;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
	[DbContext(typeof(DevicecontrollerConfigurationDBContext))]
	[Migration("20241001054728_AddTabRegisterDeviceMAT")]
	public partial class AddTabRegisterDeviceMAT : Migration
	{
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// The empty-string default fills existing rows, since a non-nullable column cannot be
			// added to a populated table without one.
			migrationBuilder.AddColumn<string>(
				name: "IdmMATToken",
				table: "TAB_REGISTERDEVICE",
				type: "TEXT",
				nullable: false,
				defaultValue: "");
		}

		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// Rolling back deletes any token values already stored.
			migrationBuilder.DropColumn(
				name: "IdmMATToken",
				table: "TAB_REGISTERDEVICE");
		}
	}
}
