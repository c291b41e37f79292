/*
 * Migration that adds one boolean configuration setting, enabled by default for mandator 1. Up
 * hands SqlUtils two delegates that work on the configuration context: one adds the setting and
 * one removes it. It then runs the SQL that SqlUtils returns through migrationBuilder.Sql.
 */
using LORVENIA.Base.Contracts;
using LORVENIA.Base.Service.DBContext.Configuration.db;
using LORVENIA.Base.Service.DBContext.Configuration.Entities;
using LORVENIA.Base.Service.DBContext.Configuration.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <summary>
    /// These attributes bind the migration to the configuration context, and the timestamped id
    /// places it in migration order.
    /// </summary>
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20240212105053_AddEinstellungBookingDisplayAccountInfoOnConfirm")]
    public class AddEinstellungBookingDisplayAccountInfoOnConfirm : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(SqlUtils.DbConfigurationActionSql<Einstellung>(ModificationActionType.Add,
                save: context =>
                {
                    // The value is stored as the text "TRUE", which fits the BOOL datatype and
                    // BOOL format check.
                    context.Einstellungen.Add(new Einstellung()
                    {
                        Name = EinstellungsName.DISPLAY_ACCOUNT_INFO_ON_CONFIRM,
                        Display = "Buchungsstatus in Kontoinformationsbereich anzeigen",
                        Description = "Zeigt beim Bestätigen den Status im Kontoinformationsbereich an",
                        Datatype = EinstellungsDatentyp.BOOL,
                        ValueCheck = EinstellungsFormat.BOOL,
                        Value = "TRUE",
                        Order = 100,
                        MandatorId = 1
                    });
                }, undo: context =>
                {
                    // Find looks up by primary key, so the setting name acts as the key. The null
                    // check turns removal into a no-op when the row is absent.
                    Einstellung? item = context.Einstellungen.Find(EinstellungsName.DISPLAY_ACCOUNT_INFO_ON_CONFIRM);
                    if (item != null)
                    {
                        context.Einstellungen.Remove(item);
                    }
                }));
        }
    }
}
