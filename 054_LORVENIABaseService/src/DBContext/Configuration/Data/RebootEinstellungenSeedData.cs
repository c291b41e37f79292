/*
 * Supplies EF Core with one weekly reboot row, disabled by default and set to Sunday at midnight.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Data
{
    public class RebootEinstellungenSeedData : IEntityTypeConfiguration<DBRebootEinstellungenModel>
    {
        public void Configure(EntityTypeBuilder<DBRebootEinstellungenModel> builder)
        {
            var initialDate = new DateTime(2021, 12, 13);

            // HoursMinutes is built from a Local DateTime, so DateTimeOffset takes the UTC offset
            // that the machine building the model has for that day. Building under another time
            // zone gives a different seed value and a migration that updates this row.
            builder.HasData(
                new DBRebootEinstellungenModel
                {
                    Id = Guid.Parse("0e9fb998-9205-4e4e-922f-e8ebccb164db"),
                    Name = "WeeklyReboot",
                    IsEnabled = false,
                    DayOfWeekSetting = DayOfWeek.Sunday,
                    HoursMinutes = new DateTimeOffset(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Local)),
                    LastChange = initialDate,
                    LastModifier = "RebootEinstellungenSeedData"
                }
            );
        }
    }
}
