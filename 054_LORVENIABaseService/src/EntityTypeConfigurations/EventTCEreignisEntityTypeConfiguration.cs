/*
 * Maps EventTCEreignisEntity records to TAB_EVENTS_TCEREIGNIS. To the shared event columns from
 * the base configuration it adds a required event type and optional token, device address and
 * details columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LORVENIA.Base.Service.DBContext.Events.DBModels;

namespace LORVENIA.Base.Service.EntityTypeConfigurations;

internal class EventTCEreignisEntityTypeConfiguration : EventEntityTypeConfiguration<EventTCEreignisEntity>
{
    public override void Configure(EntityTypeBuilder<EventTCEreignisEntity> builder)
    {
        base.Configure(builder);

        builder.ToTable("TAB_EVENTS_TCEREIGNIS");
        // EVENTTYPE is required here, unlike PORTEVENTTYPE in the shared base mapping, which is
        // left optional.
        builder.Property(b => b.EventType).HasColumnName("EVENTTYPE").IsRequired();
        builder.Property(b => b.EingangToken).HasColumnName("EINGANGTOKEN");
        builder.Property(b => b.EventDeviceAddress).HasColumnName("EVENTDEVICEADDRESS");
        builder.Property(b => b.Details).HasColumnName("DETAILS");
    }
}
