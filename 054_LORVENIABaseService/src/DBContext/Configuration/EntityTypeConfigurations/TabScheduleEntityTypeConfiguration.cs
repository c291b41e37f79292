/*
 * Maps DBScheduleModel onto TAB_SCHEDULE. Each schedule is identified by a unique name of at most
 * 100 characters and carries its type, optional tick values, a day list and a system flag.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Base.Service.DBContext.Configuration.EntityTypeConfigurations
{
    /// <summary>
    ///     EntityTypeConfiguration der DBScheduleModel für die Datenbank.
    /// </summary>
    // ReSharper disable InconsistentNaming
    internal class TabScheduleEntityTypeConfiguration : IEntityTypeConfiguration<DBScheduleModel>
    {
        #region Public Methods

        /// <summary>
        /// Konfiguriert die Bedingungen der DBScheduleModel für die Datenbank.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBScheduleModel> builder)
        {
            builder.ToTable("TAB_SCHEDULE");

            builder.Property(b => b.Name).IsRequired()
                .HasMaxLength(100);

            // The unique index makes any insert or update that repeats an existing Name fail at
            // the database. Together with the 100-character cap, it keeps the indexed column
            // bounded.
            builder.HasIndex(b => b.Name).IsUnique()
                .HasDatabaseName("I_TAB_SCHEDULE_NAME");

            builder.Property(b => b.Type).IsRequired().HasColumnName("TYPE");
            // Both tick columns are nullable longs. At 10,000,000 ticks per second, a one-hour
            // interval is stored as 36,000,000,000.
            builder.Property(b => b.IntervalInTicks).HasColumnName("INTERVALINTICKS");
            builder.Property(b => b.StartTimeInTicks).HasColumnName("STARTTIMEINTICKS");
            // Days holds JSON text, so the whole serialized day list must fit in 512 characters.
            builder.Property(b => b.Days).HasColumnName("DAYS").HasMaxLength(512);
            // The database default of false matches the bool default, so rows inserted without the
            // flag count as non-system schedules.
            builder.Property(b => b.IsSystemSchedule).IsRequired().HasColumnName("ISSYSTEMSCHEDULE").HasDefaultValue(false);
        }
        #endregion
    }
}
