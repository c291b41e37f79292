/*
 * Maps DBFirmwareUpdateModel onto TAB_FIRMWAREUPDATE, giving each auto-update property an
 * upper-case column name and marking all four as required.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Base.Service.DBContext.Configuration.EntityTypeConfigurations
{
    internal class TabFirmwareUpdateEntityTypeConfiguration : IEntityTypeConfiguration<DBFirmwareUpdateModel>
    {
        #region Public Methods

        /// <summary>
        /// Konfiguriert die Bedingungen der DBFirmwareUpdateModel für die Datenbank.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBFirmwareUpdateModel> builder)
        {
            builder.ToTable("TAB_FIRMWAREUPDATE");
            // If the flag is left at false on insert, EF Core can leave the column to the database
            // default, which is also false.
            builder.Property(b => b.IsEnabledAutoUpdate).IsRequired().HasColumnName("ISENABLEDAUTOUPDATE").HasDefaultValue(false);
            // Start and end times are plain strings, so their format is set by whoever writes
            // them; IsRequired only rules out null.
            builder.Property(b => b.StartTimeAutoUpdate).IsRequired().HasColumnName("STARTTIMEAUTOUPDATE");
            builder.Property(b => b.EndTimeAutoUpdate).IsRequired().HasColumnName("ENDTIMEAUTOUPDATE");
            builder.Property(b => b.FeedNameAutoUpdate).IsRequired().HasColumnName("FEEDNAMEAUTOUPDATE");
        }
        #endregion
    }
}
