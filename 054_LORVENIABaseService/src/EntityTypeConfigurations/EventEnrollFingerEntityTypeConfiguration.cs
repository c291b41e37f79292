/*
 * Maps finger-enrollment events to TAB_EVENTS_ENROLLFINGER. Besides the shared event columns from
 * the base configuration, it adds a single required column, FINGERPRINTDATABASE64.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LORVENIA.Base.Service.DBContext.Events.DBModels;

namespace LORVENIA.Base.Service.EntityTypeConfigurations;

internal class EventEnrollFingerEntityTypeConfiguration : EventEntityTypeConfiguration<EventEnrollFingerEntity>
{
    public override void Configure(EntityTypeBuilder<EventEnrollFingerEntity> builder)
    {
        base.Configure(builder);

        builder.ToTable("TAB_EVENTS_ENROLLFINGER");
        builder.Property(b => b.FingerprintDataBase64).HasColumnName("FINGERPRINTDATABASE64").IsRequired();
    }
}
