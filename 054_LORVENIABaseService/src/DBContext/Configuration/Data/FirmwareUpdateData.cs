/*
 * Supplies EF Core with the one seed row for the firmware auto-update settings.
 */
using RENBETIX.Extensions.LORVENIA.Abstracts.Enums;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Data
{
    /// <summary>
    /// Seeds the single firmware auto-update row: automatic updates are off, the feed is Stable, and
    /// the window runs from 22:00 to 23:59.
    /// </summary>
    public class FirmwareUpdateData : IEntityTypeConfiguration<DBFirmwareUpdateModel>
    {
        public void Configure(EntityTypeBuilder<DBFirmwareUpdateModel> builder)
        {
            var initialDate = new DateTime(2026, 09, 12);

            // The window times are plain "HH:mm" strings, not time values. FeedNameAutoUpdate
            // holds the enum member's name, so renaming FirmwareFeedEnum.Stable changes the seeded
            // text. EF Core matches this row by its fixed Id, so any value changed here becomes an
            // update in the next migration.
            builder.HasData(
               new DBFirmwareUpdateModel
               {
                   Id = Guid.Parse("9be6e1ea-f88b-455c-ba44-d0936d549eda"),
                   IsEnabledAutoUpdate = false,
                   FeedNameAutoUpdate = FirmwareFeedEnum.Stable.ToString(),
                   StartTimeAutoUpdate = "22:00",
                   EndTimeAutoUpdate = "23:59",
                   LastChange = initialDate,
                   LastModifier = "FirmwareUpdateData"
               }
            );
        }
    }
}
