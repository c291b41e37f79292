/*
 * Maps booking events to table TAB_EVENTS_BUCHUNG. The shared event columns come from the generic
 * base configuration, and this class then adds its own table name and the booking columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LORVENIA.Base.Service.DBContext.Events.DBModels;

namespace LORVENIA.Base.Service.EntityTypeConfigurations;

internal class EventBuchungEntityTypeConfiguration : EventEntityTypeConfiguration<EventBuchungEntity>
{
    public override void Configure(EntityTypeBuilder<EventBuchungEntity> builder)
    {
        base.Configure(builder);

        builder.ToTable("TAB_EVENTS_BUCHUNG");
        // BuchungType is the only column this class marks required; the other five are mapped
        // without IsRequired.
        builder.Property(b => b.BuchungType).HasColumnName("BUCHUNGTYPE").IsRequired();
        builder.Property(b => b.IconId).HasColumnName("ICONID");
        builder.Property(b => b.AnzeigeName).HasColumnName("ANZEIGENAME");
        builder.Property(b => b.BuchungaktionName).HasColumnName("BUCHUNGAKTIONNAME");
        builder.Property(b => b.Eingabeschritte).HasColumnName("EINGABESCHRITTE");
        builder.Property(b => b.Standort).HasColumnName("STANDORT");
    }
}
