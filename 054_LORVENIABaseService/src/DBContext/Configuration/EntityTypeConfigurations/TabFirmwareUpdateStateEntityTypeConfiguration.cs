/*
 * Maps DBFirmwareUpdateStateModel onto TAB_FIRMWAREUPDATE_STATE, naming each column in upper case
 * and marking the result and message flags as required.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Base.Service.DBContext.Configuration.EntityTypeConfigurations
{
    internal class TabFirmwareUpdateStateEntityTypeConfiguration : IEntityTypeConfiguration<DBFirmwareUpdateStateModel>
    {
        #region Public Methods

        /// <summary>
        /// Konfiguriert die Bedingungen der DBFirmwareUpdateStateModel für die Datenbank.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBFirmwareUpdateStateModel> builder)
        {
            builder.ToTable("TAB_FIRMWAREUPDATE_STATE");
            builder.Property(b => b.Success).IsRequired().HasColumnName("SUCCESS");
            // LastExecute is a DateTimeOffset, so the offset is kept together with the point in
            // time.
            builder.Property(b => b.LastExecute).IsRequired().HasColumnName("LASTEXECUTE");
            // Pending and sent are stored as independent non-null columns, and this mapping sets
            // no constraint between them.
            builder.Property(b => b.FinalMessagePending).IsRequired().HasColumnName("FINALMESSAGEPENDING");
            builder.Property(b => b.FinalMessageSent).IsRequired().HasColumnName("FINALMESSAGESENT");
            // ExpectedVersion is the only property here not marked required.
            builder.Property(b => b.ExpectedVersion).HasColumnName("EXPECTEDVERSION");
        }
        #endregion
    }
}
